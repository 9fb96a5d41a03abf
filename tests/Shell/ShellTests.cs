/*
 * Checks which folders MonitorConfig watches in two ways: the defaults that Init picks from the
 * user's folders, and the private isMonitored check that combines the watched and left-out lists.
 * Folders, and one symbolic link made through libc, are created under the UserFolders root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DrareLio;
using Xunit;

namespace Tests.Shell
{
    // Watched folders through MonitorConfig, on the shell stand-in (libshell32.so) and folders made here.
    [Collection("user folders")]
    public class ShellTests : UserFolders
    {
        [DllImport("libc")]
        private static extern int symlink(string target, string linkPath);

        private static bool IsMonitored(MonitorConfig config, string folder)
        {
            // Picks the private instance overload that takes a single string.
            MethodInfo m = typeof(MonitorConfig).GetMethod("isMonitored", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null);
            return (bool)m.Invoke(config, new object[] { folder });
        }

        [Fact]
        public void NewConfigWatchesVideoPictureAndDesktopFolders_LeavesOutDesktopLinks()
        {
            string videos = UserFolder("XDG_VIDEOS_DIR", "Videos");
            string pictures = UserFolder("XDG_PICTURES_DIR", "Pictures");
            string desktop = UserFolder("XDG_DESKTOP_DIR", "Desktop");
            Directory.CreateDirectory(Path.Combine(desktop, "holiday"));
            string link = Path.Combine(desktop, "elsewhere");
            symlink(videos, link);

            MonitorConfig config = new MonitorConfig();
            config.Init();

            // Init lists Videos, Pictures and Desktop, in that order.
            Assert.Equal(new[] { videos, pictures, desktop }, config.folders);
            // A symbolic link on the desktop goes on the left-out list, while an ordinary
            // subfolder does not.
            Assert.Contains(link, config.nmfolders);
            Assert.DoesNotContain(Path.Combine(desktop, "holiday"), config.nmfolders);
        }

        [Fact]
        public void FolderUnderWatchedOneIsMonitored_UnderLeftOutOneIsNot()
        {
            string watched = Path.Combine(root, "watched");
            string leftOut = Path.Combine(watched, "private");
            Directory.CreateDirectory(Path.Combine(watched, "trip", "day1"));
            Directory.CreateDirectory(Path.Combine(leftOut, "old"));
            Directory.CreateDirectory(Path.Combine(root, "other"));
            MonitorConfig config = new MonitorConfig();
            config.folders.Add(watched);
            config.nmfolders.Add(leftOut);

            // A folder inside a watched folder counts even two levels down. One inside the
            // left-out folder does not, although it also lies under the watched one. A folder
            // outside both does not.
            Assert.True(IsMonitored(config, Path.Combine(watched, "trip", "day1")));
            Assert.False(IsMonitored(config, Path.Combine(leftOut, "old")));
            Assert.False(IsMonitored(config, Path.Combine(root, "other")));
        }
    }
}
