using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DrareLio;
using Xunit;

namespace Tests.Shell
{
    // The folder manager as BrowseWorkspace.ShowFolderManager opens it, on the shell stand-in and folders made here.
    [Collection("user folders")]
    public class FolderManagerDialogTests : UserFolders
    {
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void TreeListsSubfoldersOfAMadeFolder_OkSavesTheCheckedFolders()
        {
            string desktop = UserFolder("XDG_DESKTOP_DIR", "Desktop");
            string videos = UserFolder("XDG_VIDEOS_DIR", "Videos");
            string trips = Path.Combine(desktop, "Trips");
            Directory.CreateDirectory(Path.Combine(trips, "Rome"));
            Directory.CreateDirectory(Path.Combine(trips, "Oslo"));
            string file = Path.Combine(root, "monitor.xml");

            FolderManagerDialog dialog = new FolderManagerDialog();
            dialog.Init(new List<string> { videos }, new List<string>());
            List<string> listed = new List<string>();
            dialog.Shown += delegate
            {
                TreeView tree = (TreeView)Field(dialog, "treeView1");
                TreeNode tripsNode = null;
                foreach (TreeNode n in tree.Nodes[0].Nodes) { if (n.Text == "Trips") { tripsNode = n; } }
                tripsNode.Expand();
                foreach (TreeNode n in tripsNode.Nodes) { listed.Add(n.Text); }
                // the user ticks Rome
                TreeNode rome = tripsNode.Nodes[1];
                rome.Checked = true;
                dialog.GetType().GetMethod("treeView1_AfterCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { tree, new TreeViewEventArgs(rome, TreeViewAction.ByMouse) });
                ((Button)Field(dialog, "button1")).PerformClick();
            };
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            // what ShowFolderManager keeps of an OK
            MonitorConfig config = new MonitorConfig();
            config.folders = dialog.folders;
            config.nmfolders = dialog.notMonitoredFolders;
            config.Save(file);

            Assert.Equal(new[] { "Oslo", "Rome" }, listed);
            Assert.Equal(new[] { videos, Path.Combine(trips, "Rome") }, MonitorConfig.Load(file).folders);
        }
    }
}
