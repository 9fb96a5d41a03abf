using System.Configuration;

namespace UploadServices
{
    /// <summary>
    /// The appSettings key "UploadServer" of the program's .config (e.g. http://127.0.0.1:8080/, the
    /// stand-in server of stubs/UploadServer) points the services' addresses at another server: its
    /// scheme, host and port replace those of the address, the path and query stay. Without the key
    /// the addresses stay as they are.
    /// </summary>
    public static class ServiceAddress
    {
        public static string Of(string address)
        {
            string server = ConfigurationManager.AppSettings["UploadServer"];
            if (string.IsNullOrEmpty(server))
            {
                return address;
            }
            return server.TrimEnd('/') + address.Substring(address.IndexOf('/', address.IndexOf("://") + 3));
        }
    }
}
