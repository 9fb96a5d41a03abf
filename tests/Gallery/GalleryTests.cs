/*
 * Exercises the gallery's data layer on a shown form. Each test writes small AVI files into its
 * own temporary folder, saves a monitor config that watches only that folder, and lets
 * VideoMonitor feed VideoManager while the UI thread is pumped until the expected state appears.
 * The constructor clears the video database and makes the thumbnails folder. Dispose stops the
 * monitor if a test started one, then disposes the form and deletes the folder. StartMonitor
 * blocks until the first scan ends, so handlers hooked after it returns see only the changes the
 * test makes afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DrareLio;
using Tests.Player;
using Xunit;

namespace Tests.Gallery
{
	/// <summary>
	/// The gallery's data as BrowseWorkspace drives it: VideoManager and VideoMonitor on a shown form,
	/// the engine stand-in making the thumbnails, on folders of small AVI files written here.
	/// </summary>
	[Collection("user folders")]
	public class GalleryTests : IDisposable
	{
		/// <summary>
		/// The folder is named with a GUID without dashes, so separate runs don't share files.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "gallery-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// VideoManager is built on this form, and the form is shown in the constructor so it has a
		/// window handle before any test uses it.
		/// </summary>
		readonly Form form = new Form();
		/// <summary>
		/// Only StartMonitor sets this, and Dispose stops it only when it was set.
		/// </summary>
		VideoMonitor monitor;

		public GalleryTests()
		{
			Directory.CreateDirectory(dir);
			// As Program creates them at start.
			Directory.CreateDirectory(VideoManager.ThumbsFolder);
			// Deleting the database starts every test with no stored videos, and File.Delete does
			// not throw when the file is absent.
			File.Delete(VideoDatabase.Location);
			form.Show();
		}

		public void Dispose()
		{
			// The monitor is stopped before its watched folder is deleted below.
			if (monitor != null)
				monitor.stop();
			form.Dispose();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Writes a clip of five frames, all in the given colour, under the test folder and returns
		/// the path that TinyAvi.Write gives back.
		/// </summary>
		string Avi(string name, int width, int height, Color color)
		{
			return TinyAvi.Write(Path.Combine(dir, name), width, height, 10, new[] { color, color, color, color, color });
		}

		/// <summary>
		/// Runs the WinForms message loop in 10 ms steps until the condition holds or ten seconds
		/// pass. A timeout returns silently, so callers assert after the wait.
		/// </summary>
		static void PumpUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Saves a config that watches only the test folder, starts the monitor and pumps until
		/// ScanningFinished fires, then asserts that the scan both ended and is no longer running.
		/// </summary>
		VideoManager StartMonitor()
		{
			MonitorConfig config = new MonitorConfig();
			config.folders.Add(dir);
			config.Save(MonitorConfig.Location);

			VideoManager manager = new VideoManager(form);
			monitor = new VideoMonitor(manager);
			bool finished = false;
			// The handler is hooked before start so a scan that ends quickly is not missed.
			monitor.ScanningFinished += delegate { finished = true; };
			monitor.start();
			PumpUntil(() => finished);
			Assert.True(finished);
			Assert.False(monitor.StillScanning);
			return manager;
		}

		/// <summary>
		/// Walks one file through creation, rename and deletion, checking both the monitor's events
		/// and the manager's entries after each step.
		/// </summary>
		[Fact]
		public void FilesAddedRenamedAndDeletedOnDiskReachTheEventsAndTheDatabase()
		{
			VideoManager manager = StartMonitor();
			List<string> changed = new List<string>();
			RenamedEventArgs renamed = null;
			string removed = null;
			monitor.VideoChanged += delegate(object s, FileSystemEventArgs e) { changed.Add(e.ChangeType + " " + e.FullPath); };
			monitor.VideoRenamed += delegate(object s, RenamedEventArgs e) { renamed = e; };
			manager.VideoRemoved += delegate(object s, FileSystemEventArgs e) { removed = e.FullPath; };

			string added = Avi("new.avi", 64, 48, Color.Lime);
			// Waits for the entry and for a non-empty thumbName, which shows that a thumbnail was
			// made for it.
			PumpUntil(() => manager.FindEntry(added) != null && manager.FindEntry(added).thumbName != "");
			Assert.Contains("Created " + added, changed);
			// The folder's event entry counts exactly one valid video when ValidVideosCount is
			// given an empty string.
			Assert.Equal(1, manager.Events.Find(dir, EventEntry.Type.Folder).ValidVideosCount(""));

			string moved = Path.Combine(dir, "renamed.avi");
			File.Move(added, moved);
			// Both lookups are needed, because the old path must be gone and the new one present
			// before the assertions run.
			PumpUntil(() => manager.FindEntry(added) == null && manager.FindEntry(moved) != null);
			// Mono's watcher reports a renamed file as created under the new name and deleted under
			// the old one.
			Assert.True(renamed != null ? renamed.OldFullPath == added : changed.Contains("Created " + moved) && changed.Contains("Deleted " + added));
			Assert.Equal(new Size(64, 48), manager.FindEntry(moved).videoSize);
			// The rename may already have raised VideoRemoved for the old path, so the field is
			// cleared and the wait below sees only the deletion.
			removed = null;

			File.Delete(moved);
			PumpUntil(() => removed != null);
			Assert.Equal(moved, removed);
			Assert.Contains("Deleted " + moved, changed);
			Assert.Empty(manager.Videos);
			// With its only video gone, the folder's event entry is dropped as well.
			Assert.Null(manager.Events.Find(dir, EventEntry.Type.Folder));
		}

		[Fact]
		public void ImportCheckRefusesFilesTheEngineCannotReadAndTooLargeVideos()
		{
			// There is no monitor here: createThumbnail and CheckVideoSize are called directly on
			// a bare manager.
			VideoManager manager = new VideoManager(form);
			string fake = Path.Combine(dir, "fake.avi");
			File.WriteAllText(fake, "not a video");
			double duration = 0;
			Size size = Size.Empty;

			// A text file named .avi yields an empty thumbnail name, and whatever size it reports
			// through the ref is judged Invalid.
			Assert.Equal("", manager.createThumbnail(fake, ref duration, ref size));
			Assert.Equal(VideoManager.CheckVideoState.Invalid, manager.CheckVideoSize(size));
			// 2048×1080 is refused and 1920×1080 accepted, both at the same height.
			Assert.Equal(VideoManager.CheckVideoState.TooLarge, manager.CheckVideoSize(new Size(2048, 1080)));
			Assert.Equal(VideoManager.CheckVideoState.OK, manager.CheckVideoSize(new Size(1920, 1080)));
		}

		/// <summary>
		/// Settings saved for a file path come back field by field from Load, and settings for a
		/// file that no longer exists reset to defaults.
		/// </summary>
		[Fact]
		public void PerVideoSettingsAreStoredAndRestored()
		{
			string file = Avi("clip.avi", 64, 48, Color.Red);
			VideoSettings settings = new VideoSettings(file);
			settings.fixConfig.sharpen = true;
			settings.selectionStart = 0.1;
			settings.selectionEnd = 0.4;
			settings.videoAspect = new SizeF(16, 9);
			// Save and Load are keyed by the file path.
			VideoSettingsManager.Save(settings);

			VideoSettings back = VideoSettingsManager.Load(file);
			Assert.True(back.fixConfig.sharpen);
			Assert.Equal(0.1, back.selectionStart);
			Assert.Equal(0.4, back.selectionEnd);
			Assert.Equal(new SizeF(16, 9), back.videoAspect);
			// Folder and fileName together name the same file, compared with a backslash separator
			// on both sides.
			Assert.Equal(dir + "\\clip.avi", back.Folder + "\\" + back.fileName);

			// A video without stored settings gets new ones; a deleted video's are dropped.
			Assert.False(VideoSettingsManager.Load(Path.Combine(dir, "other.avi")).fixConfig.sharpen);
			File.Delete(file);
			// This must run after the delete, so that the next Load on the removed path returns
			// fresh settings with sharpen off.
			VideoSettingsManager.CheckFiles(dir);
			Assert.False(VideoSettingsManager.Load(file).fixConfig.sharpen);
		}
	}
}
