using System.Windows.Forms;

namespace DrareLio
{
    /// <summary>
    /// Shows the thumbnails of one EventFolder. Declared here so that the event arguments of
    /// EventManager.cs build with the gallery's data; the Organize tab fills it in.
    /// </summary>
    public partial class VideoFolderBrowser : UserControl
    {
    }
}
