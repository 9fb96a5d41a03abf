/*
 * Drives the folder-manager dialog through its private tree view, image list and handlers, reached
 * by reflection, over folder trees built under the UserFolders root. One test shows the dialog
 * modally and does its clicking from the Shown event, since ShowDialog blocks until the dialog
 * closes. The others call Init and inspect the tree directly. Results are read from the dialog's
 * folders and notMonitoredFolders lists after it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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
            // GetField returns null for an unknown name, so a renamed field fails here with a
            // NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Tick(FolderManagerDialog dialog, TreeNode node)
        {
            // Sets the check mark, then calls the AfterCheck handler directly with a ByMouse
            // action, the way a user's click would report it.
            node.Checked = true;
            dialog.GetType().GetMethod("treeView1_AfterCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { node.TreeView, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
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
                // Nodes[0] is the root of the tree, and Trips is looked up by its text among the
                // root's children.
                foreach (TreeNode n in tree.Nodes[0].Nodes) { if (n.Text == "Trips") { tripsNode = n; } }
                // Expanding fills in the subfolders, which are then read in displayed order.
                tripsNode.Expand();
                foreach (TreeNode n in tripsNode.Nodes) { listed.Add(n.Text); }
                // the user ticks Rome
                Tick(dialog, tripsNode.Nodes[1]);
                ((Button)Field(dialog, "button1")).PerformClick();
            };
            // ShowDialog returns only after the Shown handler has clicked button1, which must
            // close the dialog with OK.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            // what ShowFolderManager keeps of an OK
            MonitorConfig config = new MonitorConfig();
            config.folders = dialog.folders;
            config.nmfolders = dialog.notMonitoredFolders;
            config.Save(file);

            // Subfolders are listed alphabetically, which is why Nodes[1] above is Rome.
            Assert.Equal(new[] { "Oslo", "Rome" }, listed);
            // After a save and reload, the folder given to Init stays first and the ticked folder
            // follows it.
            Assert.Equal(new[] { videos, Path.Combine(trips, "Rome") }, MonitorConfig.Load(file).folders);
        }

        private static int[] Pixels(FolderManagerDialog dialog, TreeNode node)
        {
            Bitmap icon = (Bitmap)((ImageList)Field(dialog, "imageList1")).Images[node.ImageIndex];
            // Flattens the node's icon row by row into ARGB values; in a 16-pixel-wide icon, i =
            // 17 is x 1, y 1. Comparing pixels rather than image indexes counts two entries with
            // the same picture as equal.
            return Enumerable.Range(0, icon.Width * icon.Height).Select(i => icon.GetPixel(i % icon.Width, i / icon.Width).ToArgb()).ToArray();
        }

        [Fact]
        public void ComputerAndItsDriveShowTheDriveIcon()
        {
            UserFolder("XDG_DESKTOP_DIR", "Desktop");
            FolderManagerDialog dialog = new FolderManagerDialog();
            dialog.Init(new List<string>(), new List<string>());
            TreeNode desktop = ((TreeView)Field(dialog, "treeView1")).Nodes[0];
            TreeNode computer = desktop.Nodes.Cast<TreeNode>().Single(n => n.Text == "Computer");

            // The first child of Computer is its drive, whose icon must match Computer's and
            // differ from the desktop's.
            Assert.Equal(Pixels(dialog, computer), Pixels(dialog, computer.Nodes[0]));
            Assert.NotEqual(Pixels(dialog, desktop), Pixels(dialog, computer.Nodes[0]));
            dialog.Close();
        }

        [Fact]
        public void TickWorksWhileAWatchedFolderLiesBelowAHiddenOne()
        {
            string desktop = UserFolder("XDG_DESKTOP_DIR", "Desktop");
            string trips = Path.Combine(desktop, "Trips");
            // The watched folder lies below a dot-named, hidden folder.
            string hidden = Path.Combine(desktop, ".private", "clips", "2010");
            Directory.CreateDirectory(trips);
            Directory.CreateDirectory(hidden);

            FolderManagerDialog dialog = new FolderManagerDialog();
            dialog.Init(new List<string> { hidden }, new List<string>());
            dialog.Show();
            TreeView tree = (TreeView)Field(dialog, "treeView1");
            // Ticking Trips must succeed even though Init was given a watched folder below the
            // hidden one.
            Tick(dialog, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Trips"));
            dialog.Close();

            // The folders list is still read after Close.
            Assert.Contains(trips, dialog.folders);
        }
    }
}
