// VideoBrowser.cs imports the namespace CarmelPluginAPI and uses nothing from it; it is declared
// here so that the import resolves.
namespace CarmelPluginAPI
{
}
