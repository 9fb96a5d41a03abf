using System;
using System.Collections.Generic;
using System.IO;

namespace Tests.Shell
{
    /// <summary>
    /// A test on the user's folders as Mono and the shell stand-in both find them (XDG_*_DIR
    /// first): each is made in a temp folder of the test's own, and the variables go back at the end.
    /// </summary>
    public abstract class UserFolders : IDisposable
    {
        protected readonly string root = Path.Combine(Path.GetTempPath(), "user-folders-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        protected string UserFolder(string variable, string name)
        {
            string path = Path.Combine(root, name);
            Directory.CreateDirectory(path);
            saved[variable] = Environment.GetEnvironmentVariable(variable);
            Environment.SetEnvironmentVariable(variable, path);
            return path;
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> v in saved) { Environment.SetEnvironmentVariable(v.Key, v.Value); }
            Directory.Delete(root, true);
        }
    }
}
