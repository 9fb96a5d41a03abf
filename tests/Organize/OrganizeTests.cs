/*
 * Drives the Organize tab end to end through MainForm. Each test writes its AVI folders, points
 * the application's data folders into its temporary folder, saves a watch config, opens the window
 * and pumps until every thumbnail is in memory. Helpers use reflection to call the controls'
 * protected mouse and key handlers and BrowseWorkspace's private Import, and they find child
 * controls by name. A WinForms timer answers modal dialogs, which would otherwise block the test.
 * Dispose closes the window, calls DropClosedWindowsFromTheRenderQueue, and puts back
 * ApplicationData and the synchronization context before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DrareLio;
using DrareLio.Browse;
using Tests.Player;
using Xunit;
using static Tests.Ui;

namespace Tests.Organize
{
	/// <summary>
	/// The Organize tab as MainForm joins it: BrowseWorkspace and its VideoBrowser over a watched
	/// folder of small AVI files written here (Videos/Holiday: beach, sunset; Videos/Birthday:
	/// cake), the engine stand-in making the thumbnails. Clicks go through the controls' own mouse
	/// handlers.
	/// </summary>
	[Collection("user folders")]
	public class OrganizeTests : IDisposable
	{
		/// <summary>
		/// This GUID-named root holds the Videos tree, the data folders and any scratch files, and
		/// Dispose removes it whole.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "organize-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Videos is the watched folder. Holiday and Birthday are its subfolders, which the gallery
		/// shows as folders titled by their names.
		/// </summary>
		readonly string videos, holiday, birthday;
		/// <summary>
		/// The value is kept so Dispose can restore the shared ApplicationData after the
		/// constructor redirects it.
		/// </summary>
		readonly string applicationData = CustomConstants.ApplicationData;
		// WinForms puts its own context on the thread with the first control: the next tests on
		// this thread get theirs back.
		readonly SynchronizationContext context = SynchronizationContext.Current;
		/// <summary>
		/// Start or the welcome test sets this, and Dispose closes it only if it exists and is not
		/// already disposed.
		/// </summary>
		MainForm main;
		BrowseWorkspace workspace;
		VideoBrowser browser;

		public OrganizeTests()
		{
			videos = Path.Combine(dir, "Videos");
			holiday = Path.Combine(videos, "Holiday");
			birthday = Path.Combine(videos, "Birthday");
			// The files are written before any window exists, so the first scan finds all three.
			Avi(holiday, "beach.avi", Color.Red);
			Avi(holiday, "sunset.avi", Color.Lime);
			Avi(birthday, "cake.avi", Color.Yellow);
			// The data folders are the test's own, made as Program makes them at start.
			CustomConstants.ApplicationData = Path.Combine(dir, "data");
			CustomConstants.LocalApplicationData = Path.Combine(dir, "local");
			Directory.CreateDirectory(CustomConstants.LocalApplicationData);
			Directory.CreateDirectory(VideoManager.ThumbsFolder);
		}

		public void Dispose()
		{
			// A test may already have closed the window itself, and closing a shown form disposes
			// it, so the check avoids a second Close.
			if (main != null && !main.IsDisposed)
				main.Close();
			DropClosedWindowsFromTheRenderQueue();
			CustomConstants.ApplicationData = applicationData;
			SynchronizationContext.SetSynchronizationContext(context);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Creates the folder if needed and writes an 80×60 clip of ten frames, all in one colour.
		/// </summary>
		static string Avi(string folder, string name, Color color)
		{
			Directory.CreateDirectory(folder);
			return TinyAvi.Write(Path.Combine(folder, name), 80, 60, 10, Enumerable.Repeat(color, 10).ToArray());
		}

		/// <summary>
		/// Searches the whole control tree under owner and takes the first match. The indexer
		/// throws IndexOutOfRangeException when no control has that name.
		/// </summary>
		static T Find<T>(Control owner, string name) where T : Control
		{
			return (T)owner.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Looks up the protected handler on Control by name and invokes it, so the control's own
		/// override runs with a one-click event at p. One DoEvents then lets any work posted by the
		/// handler run.
		/// </summary>
		static void Mouse(Control control, string handler, MouseButtons button, Point p)
		{
			typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });
			Application.DoEvents();
		}

		/// <summary>
		/// A press followed by a release at the same point, which is the pair a control sees as a
		/// click.
		/// </summary>
		static void Click(Control control, Point p, MouseButtons button = MouseButtons.Left)
		{
			Mouse(control, "OnMouseDown", button, p);
			Mouse(control, "OnMouseUp", button, p);
		}

		/// <summary>
		/// When a form of the type shows (a modal dialog), act on it.
		/// </summary>
		static void WhenShown(string typeName, Action<Form> act)
		{
			// A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs
			// its own message loop.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The form is matched by its runtime type name, which lets tests name dialog types
				// they never reference.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
				if (form == null)
					return;
				// The timer is disposed before acting, so the action runs only once even if the
				// dialog stays open over later ticks.
				timer.Dispose();
				act(form);
			};
			timer.Start();
		}

		/// <summary>
		/// Overwrites the monitor config so that Videos is the only watched folder, with the
		/// welcome message turned off.
		/// </summary>
		void Watch()
		{
			MonitorConfig config = new MonitorConfig();
			config.folders.Add(videos);
			config.showWelcomeMessage = false;
			config.Save(MonitorConfig.Location);
		}

		/// <summary>
		/// The window as the program opens it, once the gallery shows every video of the watched
		/// folder with its thumbnail. The periodic refresh is run at once rather than waited for.
		/// </summary>
		void Start(int count = 3)
		{
			main = new MainForm();
			main.Show();
			// The workspace is taken from the open forms by its name rather than through MainForm.
			workspace = (BrowseWorkspace)Application.OpenForms["BrowseWorkspace"];
			browser = workspace.videoBrowser;
			WaitForGallery(count);
		}

		/// <summary>
		/// On each poll, once the workspace is not scanning, the browser refresh runs directly. The
		/// poll then counts the items, across all folder browsers, whose thumbnail is in memory,
		/// and stops only when the count equals count exactly. A test with extra videos must
		/// therefore pass the larger number.
		/// </summary>
		void WaitForGallery(int count)
		{
			PumpUntil(delegate
			{
				if (!workspace.StillScanning)
					workspace.BrowserRefreshElapsed();
				return browser.FolderBrowsers.Sum(vfb => vfb.listView.Items.Count(item => Thumb(vfb, item) != null)) == count;
			});
		}

		/// <summary>
		/// The thumbnail is looked up by the entry's thumbName at the folder's current ThumbSize,
		/// and null means it is not ready yet.
		/// </summary>
		static Bitmap Thumb(VideoFolderBrowser vfb, ListViewItem item)
		{
			return vfb.ThumbImages.GetMemBitmap(((VideoEntry)item.Tag).thumbName, vfb.ThumbSize);
		}

		/// <summary>
		/// Returns the first folder browser with that title, so among same-named folders the
		/// earliest in FolderBrowsers wins. It throws when there is none.
		/// </summary>
		VideoFolderBrowser Folder(string title)
		{
			return browser.FolderBrowsers.First(vfb => vfb.EventFolder.Title == title);
		}

		static string[] Names(VideoFolderBrowser vfb)
		{
			return vfb.listView.Items.Select(item => item.Text).ToArray();
		}

		string[] ValidFolders()
		{
			// Only browsers marked Valid are listed, which is how tests see the folders a search
			// leaves showing.
			return browser.FolderBrowsers.Where(vfb => vfb.Valid).Select(vfb => vfb.EventFolder.Title).ToArray();
		}

		static Point Center(VideoFolderBrowser vfb, string name)
		{
			// The index follows display order, and the bounds are in the list view's client
			// coordinates, which is where Click delivers the point.
			int index = Array.IndexOf(Names(vfb), name);
			Rectangle r = vfb.listView.GetItemBounds(index);
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// A click that selects a thumb opens its video in the player a moment later, as the
		/// user sees it before going on.
		/// </summary>
		void ClickThumb(string folder, string name, MouseButtons button = MouseButtons.Left)
		{
			VideoFolderBrowser vfb = Folder(folder);
			ListViewItem item = vfb.listView.Items.First(i => i.Text == name);
			// This is read before the click. Clicking an item that is already selected in the
			// selected folder opens nothing new, so there is nothing to wait for.
			bool selected = item.Selected && browser.SelectedFolderBrowser == vfb;
			Click(vfb.listView, Center(vfb, name), button);
			// fixPlayer is MainForm's private player field.
			FixPlayer fixPlayer = Field<FixPlayer>(main, "fixPlayer");
			if (!selected)
				PumpUntil(() => fixPlayer.player.Opened && fixPlayer.MediaInfo.Format.name == ((VideoEntry)item.Tag).sourceVideoName, 5);
		}

		/// <summary>
		/// The header item drawn at the right: Enhance, then Save at its left.
		/// </summary>
		void ClickHeaderItem(string folder, bool save)
		{
			// The header is refreshed so that it is laid out and painted before its width is used.
			VideoFolderBrowserHeader header = Folder(folder).videoFolderHeader;
			header.Refresh();
			// As a worked example, a header 400 wide puts Enhance's right edge at 392. For Save,
			// that edge moves left by Enhance's width plus 6. The click lands at the middle of the
			// chosen item, halfway down the header.
			int right = header.Width - 8;
			if (save)
				right -= browser.FHSkinEnhance.Size.Width + 6;
			Size size = (save ? browser.FHSkinSave : browser.FHSkinEnhance).Size;
			Click(header, new Point(right - size.Width / 2, header.Height / 2));
		}

		/// <summary>
		/// A right-click on the thumb opens the gallery's menu; the item is clicked in it.
		/// </summary>
		ContextMenuStrip ContextMenu(string folder, string name)
		{
			// The right click also selects the thumb and waits for the player as a left click
			// does. The returned menu belongs to the folder browser, so callers check its Visible
			// themselves.
			ClickThumb(folder, name, MouseButtons.Right);
			return Folder(folder).thumbsContextMenu;
		}

		void Import(string file)
		{
			// Import(string[]) is private, so it is found by its exact signature and invoked with
			// a one-file array.
			typeof(BrowseWorkspace).GetMethod("Import", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string[]) }, null)
				.Invoke(workspace, new object[] { new[] { file } });
		}

		/// <summary>
		/// With no monitor config, MainForm opens a StartForm. The test writes the desktop's
		/// user-dirs file so the default folders resolve into the test folder, clicks the default
		/// scan, and checks that the config now lists Videos.
		/// </summary>
		[Fact]
		public void FirstRunScansTheVideoFoldersChosenOnTheWelcome()
		{
			// The user's folders as the desktop names them (environment variables would race with
			// the other tests' threads).
			string userDirs = Path.Combine(Directory.CreateDirectory(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME")).FullName, "user-dirs.dirs");
			// The file uses KEY="path" lines for the videos, pictures and desktop folders. The
			// last two are created empty, so only Videos holds clips.
			File.WriteAllText(userDirs, "XDG_VIDEOS_DIR=\"" + videos + "\"\nXDG_PICTURES_DIR=\"" + Directory.CreateDirectory(Path.Combine(dir, "Pictures")).FullName
				+ "\"\nXDG_DESKTOP_DIR=\"" + Directory.CreateDirectory(Path.Combine(dir, "Desktop")).FullName + "\"\n");
			try
			{
				// Welcome forms left open by earlier tests are recorded so the wait picks only the
				// one this window opens.
				List<StartForm> others = Application.OpenForms.OfType<StartForm>().ToList();
				main = new MainForm();
				main.Show();
				StartForm welcome = null;
				PumpUntil(() => (welcome = Application.OpenForms.OfType<StartForm>().FirstOrDefault(f => !others.Contains(f))) != null);
				Assert.NotNull(welcome);
				// There is still no config at this point: the welcome's choice is what writes it.
				Assert.False(File.Exists(MonitorConfig.Location));

				Find<Button>(welcome, "buttonScanDefault").PerformClick();
				workspace = (BrowseWorkspace)Application.OpenForms["BrowseWorkspace"];
				browser = workspace.videoBrowser;
				WaitForGallery(3);

				Assert.Contains(videos, MonitorConfig.Load(MonitorConfig.Location).folders);
				// Both subfolders appear in the default order, Birthday before Holiday.
				Assert.Equal(new[] { "Birthday", "Holiday" }, ValidFolders());
				welcome.Close();
			}
			finally
			{
				// Closed before the folders go back: the window's scan reads them.
				main.Close();
				File.Delete(userDirs);
			}
		}

		/// <summary>
		/// The pixel check uses bounds rather than an exact colour, which allows small changes to
		/// the clip's red in the thumbnail.
		/// </summary>
		[Fact]
		public void GalleryShowsEachWatchedFolderWithItsThumbnails()
		{
			Watch();
			Start();

			Assert.Equal(MainForm.Tabs.Organize, main.ActiveTab);
			Assert.Equal(new[] { "Birthday", "Holiday" }, ValidFolders());
			VideoFolderBrowser vfb = Folder("Holiday");
			Assert.Equal(new[] { "beach.avi", "sunset.avi" }, Names(vfb));
			// Items[0] is beach.avi, which the constructor wrote in red.
			Bitmap thumb = Thumb(vfb, vfb.listView.Items[0]);
			Color middle = thumb.GetPixel(thumb.Width / 2, thumb.Height / 2);
			Assert.True(middle.R > 240 && middle.G < 16 && middle.B < 16, middle.ToString());
			// The folder is visible and lies wholly inside panelFolders' height, so it is not
			// scrolled off.
			Assert.True(vfb.Visible && vfb.Top >= 0 && vfb.Bottom <= browser.panelFolders.Height);
		}

		[Fact]
		public void VideoCopiedIntoAWatchedFolderJoinsAtTheNextRefresh()
		{
			Watch();
			Start();

			Avi(birthday, "candles.avi", Color.Blue);
			// The && stops Items[1] being read before candles.avi exists, and the wait also needs
			// that item's thumbnail.
			PumpUntil(() => Names(Folder("Birthday")).Contains("candles.avi") && Thumb(Folder("Birthday"), Folder("Birthday").listView.Items[1]) != null);

			Assert.Equal(new[] { "cake.avi", "candles.avi" }, Names(Folder("Birthday")));
		}

		[Fact]
		public void ImportedVideoIsListedUnderImportedVideosAndSelected()
		{
			Watch();
			Start();
			string clip = Avi(Path.Combine(dir, "elsewhere"), "clip.avi", Color.White);

			Import(clip);

			// Single asserts there is exactly one Imported folder, which the last assertion
			// expects at index 0, ahead of the watched folders.
			VideoFolderBrowser imported = browser.FolderBrowsers.Single(vfb => vfb.EventFolder.Entry.eventType == EventEntry.Type.Imported);
			Assert.Equal(new[] { "clip.avi" }, Names(imported));
			Assert.Equal("clip.avi", imported.SelectedItems.Single().Text);
			Assert.Equal(imported, browser.FolderBrowsers[0]);
		}

		[Fact]
		public void SearchKeepsTheVideosWhoseNameOrFolderMatches()
		{
			Watch();
			Start();
			TextBox search = Find<TextBox>(workspace, "textBoxSearch");

			// Matching ignores case, so the upper-case SUN finds sunset.avi, and "birth" below
			// matches a folder name.
			search.Text = "SUN";
			Assert.Equal(new[] { "Holiday" }, ValidFolders());
			Assert.Equal(new[] { "sunset.avi" }, Names(Folder("Holiday")));

			search.Text = "birth";
			Assert.Equal(new[] { "Birthday" }, ValidFolders());

			Find<Button>(workspace, "buttonClearSearch").PerformClick();
			Assert.Equal(new[] { "Birthday", "Holiday" }, ValidFolders());
			// Clearing brings back both Holiday items, not only the folder.
			Assert.Equal(2, Names(Folder("Holiday")).Length);
		}

		[Fact]
		public void SortPutsTheNewestFolderFirstOrOrdersByName()
		{
			// The dates are set before the window opens, with Holiday two days newer than
			// Birthday. Index 0 (newest first) and index 1 (by name) therefore give opposite
			// orders.
			Directory.SetLastWriteTime(birthday, DateTime.Now.AddDays(-3));
			Directory.SetLastWriteTime(holiday, DateTime.Now.AddDays(-1));
			Watch();
			Start();
			ComboBox sort = Find<ComboBox>(workspace, "comboBoxSortType");

			sort.SelectedIndex = 0;
			Assert.Equal(new[] { "Holiday", "Birthday" }, ValidFolders());
			// Adjacent folders touch, with no gap between one folder's Bottom and the next one's
			// Top.
			Assert.Equal(Folder("Holiday").Bottom, Folder("Birthday").Top);

			sort.SelectedIndex = 1;
			Assert.Equal(new[] { "Birthday", "Holiday" }, ValidFolders());
			Assert.Equal(Folder("Birthday").Bottom, Folder("Holiday").Top);
		}

		[Fact]
		public void SameNamedFoldersAreOrderedByTheirPathWhenSortedByName()
		{
			// A second Holiday folder, one level deeper and newer than the first, makes four
			// watched videos. The import adds a fifth in the Imported folder, whose eventPath is
			// empty.
			string oldHoliday = Path.Combine(videos, "2009", "Holiday");
			Avi(oldHoliday, "snow.avi", Color.White);
			Directory.SetLastWriteTime(oldHoliday, DateTime.Now.AddDays(-1));
			Directory.SetLastWriteTime(holiday, DateTime.Now.AddDays(-2));
			Watch();
			Start(4);
			Import(Avi(Path.Combine(dir, "elsewhere"), "clip.avi", Color.White));
			ComboBox sort = Find<ComboBox>(workspace, "comboBoxSortType");

			// from the newest first
			sort.SelectedIndex = 0;
			// Selecting 0 first makes the switch to 1 a real change, whatever sort was saved. By
			// name, Birthday precedes both Holidays, which fall back to their paths:
			// Videos/2009/Holiday comes before Videos/Holiday.
			sort.SelectedIndex = 1;

			Assert.Equal(new[] { "", birthday, oldHoliday, holiday }, browser.FolderBrowsers.Select(vfb => vfb.EventFolder.Entry.eventPath));
		}

		[Fact]
		public void ZoomKeepsTheTopmostShownFolderInPlaceWhileTheFirstMatchesNoSearch()
		{
			// Fifteen clips in a third folder, Sunday, make 18 videos in all and a folder tall
			// enough to scroll.
			for (int i = 0; i < 15; i++)
				Avi(Path.Combine(videos, "Sunday"), "clip" + i + ".avi", Color.Blue);
			Watch();
			Start(18);
			// Birthday, first by name, shows nothing; Holiday is scrolled up but for 10 pixels
			Find<TextBox>(workspace, "textBoxSearch").Text = "sun";
			// Sunday sits right below Holiday, so its Top equals the 10 pixels of Holiday still
			// shown, and that offset is the anchor the zoom must keep.
			browser.panelFolders.VerticallyScrolledPosition = Folder("Holiday").Height - 10;
			Assert.Equal(10, Folder("Sunday").Top);

			// The zoom changes every thumb size and so every folder's height. Sunday keeping Top
			// 10 shows the scroll was adjusted around the topmost shown folder, not around
			// Birthday, which is first but empty under the search.
			workspace.Zoom = 60;

			Assert.Equal(10, Folder("Sunday").Top);
		}

		[Fact]
		public void ListViewButtonFoldsEveryFolderAndThumbViewButtonUnfoldsThem()
		{
			Watch();
			Start();

			// Per the test name, buttonExpandAll is the list-view button. It folds every folder to
			// its header height, and the folders stack with no gap.
			Find<Button>(workspace, "buttonExpandAll").PerformClick();
			Assert.All(browser.FolderBrowsers, vfb => Assert.Equal(VideoFolderBrowserHeader.HeaderHeight, vfb.Height));
			Assert.Equal(Folder(ValidFolders()[0]).Bottom, Folder(ValidFolders()[1]).Top);

			Find<Button>(workspace, "buttonCollapseAll").PerformClick();
			// A folder counts as unfolded when it is Expanded and taller than a header plus one
			// row of thumbs.
			Assert.All(browser.FolderBrowsers, vfb => Assert.True(vfb.Expanded && vfb.Height > VideoFolderBrowserHeader.HeaderHeight + vfb.ThumbSize.Height));
		}

		[Fact]
		public void HeaderClickFoldsItsFolderAndTheNextMovesUp()
		{
			Watch();
			Start();
			VideoFolderBrowser first = Folder("Birthday");

			// The point (20, 10) is near the header's left edge, away from the Enhance and Save
			// items drawn at its right.
			Click(first.videoFolderHeader, new Point(20, 10));

			Assert.False(first.Expanded);
			Assert.Equal(first.Bottom, Folder("Holiday").Top);
			Assert.Equal(VideoFolderBrowserHeader.HeaderHeight, first.Height);
		}

		[Fact]
		public void ZoomSetsTheThumbSizeOfEveryFolder()
		{
			Watch();
			Start();

			// Zoom 0 gives 100×75 thumbs. Each item's bounds add the padding on both sides, and
			// the caption height below the thumb.
			workspace.Zoom = 0;

			Assert.Equal(new Size(100, 75), browser.ThumbSize);
			Assert.All(browser.FolderBrowsers, vfb => Assert.Equal(new Size(100, 75), vfb.ThumbSize));
			VideoFolderBrowser holidayFolder = Folder("Holiday");
			Assert.Equal(new Size(100 + 2 * VideoListView.ItemPadding, 75 + VideoListView.TextHeight + 2 * VideoListView.ItemPadding),
				holidayFolder.listView.GetItemBounds(0).Size);
			Assert.Equal(Folder("Birthday").Bottom, holidayFolder.Top);

			// kept for the next start
			main.Close();
			// A second MainForm reads the saved zoom back, and the default count of three videos
			// still applies.
			Start();
			Assert.Equal(0, workspace.Zoom);
			Assert.Equal(new Size(100, 75), browser.ThumbSize);
		}

		[Fact]
		public void ClickedThumbPlaysInThePlayer()
		{
			Watch();
			Start();
			FixPlayer fixPlayer = Field<FixPlayer>(main, "fixPlayer");

			ClickThumb("Holiday", "sunset.avi");
			// ClickThumb has already waited for the player, so this wait returns at once unless
			// that wait timed out.
			PumpUntil(() => fixPlayer.player.Opened, 5);

			Assert.Equal(Path.Combine(holiday, "sunset.avi"), fixPlayer.MediaInfo.Format.name);
			Assert.Equal("sunset.avi", browser.SelectedFolderBrowser.SelectedItems.Single().Text);
			Assert.True(Folder("Holiday").Selected);
		}

		[Fact]
		public void RotatedVideoIsMarkedModifiedInTheGalleryAndTheDatabase()
		{
			// half a second: opening it moves the timeline's selection end
			TinyAvi.Write(Path.Combine(holiday, "beach.avi"), 80, 60, 10, Enumerable.Repeat(Color.Red, 5).ToArray());
			Watch();
			Start();
			FixPlayer fixPlayer = Field<FixPlayer>(main, "fixPlayer");
			// Both clips are opened in turn, which leaves beach.avi in the player when the rotate
			// button is clicked.
			ClickThumb("Holiday", "sunset.avi");
			ClickThumb("Holiday", "beach.avi");
			VideoEntry beach = (VideoEntry)Folder("Holiday").listView.Items.First(item => item.Text == "beach.avi").Tag;
			VideoEntry sunset = (VideoEntry)Folder("Holiday").listView.Items.First(item => item.Text == "sunset.avi").Tag;
			// only opened: nothing changed
			Assert.Equal((VideoEntry.Flags)0, beach.flags | sunset.flags);

			// buttonRotate is a private FixPlayer field, and its click applies to the video open
			// in the player.
			Field<Button>(fixPlayer, "buttonRotate").PerformClick();

			Assert.Equal(VideoEntry.Flags.Modified, beach.flags);
			Assert.Equal((VideoEntry.Flags)0, sunset.flags);
			// Closing saves the database, and the regex must find exactly one video stored with
			// the Modified flag.
			main.Close();
			Assert.Single(Regex.Matches(File.ReadAllText(VideoDatabase.Location), "<flags>Modified</flags>"));
		}

		[Fact]
		public void DoubleClickedThumbOpensTheEnhanceTab()
		{
			Watch();
			Start();
			VideoFolderBrowser vfb = Folder("Birthday");

			ClickThumb("Birthday", "cake.avi");
			// The double click comes after a click that selects the thumb, as the first click of
			// the pair would in use.
			Mouse(vfb.listView, "OnMouseDoubleClick", MouseButtons.Left, Center(vfb, "cake.avi"));

			Assert.Equal(MainForm.Tabs.Enhance, main.ActiveTab);
			// The Enhance tab takes over and the workspace form is hidden.
			Assert.False(workspace.Visible);
		}

		[Fact]
		public void OneClickEnhanceSetsUpTheSelectedVideoAndResetUndoesIt()
		{
			Watch();
			Start();
			FixPlayer fixPlayer = Field<FixPlayer>(main, "fixPlayer");
			string beach = Path.Combine(holiday, "beach.avi");
			ClickThumb("Holiday", "beach.avi");
			PumpUntil(() => fixPlayer.player.Opened, 5);

			// Passing false picks Enhance, the rightmost item in the header.
			ClickHeaderItem("Holiday", false);

			// Auto-enhance is stored in the clip's own settings and applied to the player's live
			// config. sunset.avi keeps the default sharpen value, so only the selected video
			// changed.
			Assert.True(VideoSettingsManager.Load(beach).fixConfig.autoEnhance);
			Assert.True(fixPlayer._fixConfig.stabilization && fixPlayer._fixConfig.contrast);
			VideoEntry entry = (VideoEntry)Folder("Holiday").listView.Items[0].Tag;
			Assert.NotEqual((VideoEntry.Flags)0, entry.flags & VideoEntry.Flags.Modified);
			Assert.Equal(new FixConfig().sharpen, VideoSettingsManager.Load(Path.Combine(holiday, "sunset.avi")).fixConfig.sharpen);

			// ResetEnhMenuItem, from beach's own context menu, turns stabilization and contrast
			// off again.
			ContextMenu("Holiday", "beach.avi").Items["ResetEnhMenuItem"].PerformClick();
			Assert.False(fixPlayer._fixConfig.stabilization || fixPlayer._fixConfig.contrast);
		}

		[Fact]
		public void HeaderSaveRendersTheSelectedVideoIntoItsFolder()
		{
			Watch();
			Start();
			ClickThumb("Holiday", "beach.avi");
			// The handler is armed before the click because the save popup is modal: the timer
			// presses its Save button from inside the popup's message loop.
			WhenShown("ShareSavePopup", popup => Find<Button>(popup, "buttonSave").PerformClick());

			ClickHeaderItem("Holiday", true);
			// Rendering runs in the background, so the wait ends only when exactly one
			// beach_enhanced file exists and ProcessVideoEx is no longer busy.
			PumpUntil(() => Directory.GetFiles(holiday, "beach_enhanced.*").Length == 1 && !ProcessVideoEx.Instance.Busy(), 60);

			string output = Directory.GetFiles(holiday, "beach_enhanced.*").Single();
			// The output lands in the watched Holiday folder, so the gallery picks it up as a
			// fourth video.
			WaitForGallery(4);
			Assert.Contains(Path.GetFileName(output), Names(Folder("Holiday")));
		}

		[Fact]
		public void ContextMenuOpensForOneSelectedThumbAndOffersRemovalForImportedOnly()
		{
			Watch();
			Start();

			ContextMenuStrip menu = ContextMenu("Holiday", "beach.avi");
			Assert.True(menu.Visible);
			// For a watched video, the remove-from-gallery item is hidden and rename is enabled.
			Assert.False(menu.Items["RemoveGalleryMenuItem"].Visible);
			Assert.True(menu.Items["renameMenuItem"].Enabled);
			menu.Close();

			// With a second item added to the selection, the right click must leave the menu
			// closed.
			Folder("Holiday").listView.AddSelection(1);
			ContextMenu("Holiday", "beach.avi");
			Assert.False(menu.Visible);

			Import(Avi(Path.Combine(dir, "elsewhere"), "clip.avi", Color.White));
			// The imported folder's title is the localized strImportedVideos string, so it is
			// looked up rather than written out.
			ContextMenu(Localization.useString("strImportedVideos"), "clip.avi");
			Assert.True(menu.Visible && menu.Items["RemoveGalleryMenuItem"].Visible);
			menu.Close();
		}

		[Fact]
		public void RenameFromTheMenuRenamesTheFileInPlace()
		{
			Watch();
			Start();

			ContextMenu("Holiday", "beach.avi").Items["renameMenuItem"].PerformClick();
			// Rename places a TextBox inside the list view, filled with the name without its
			// extension.
			TextBox box = Folder("Holiday").listView.Controls.OfType<TextBox>().Single();
			Assert.Equal("beach", box.Text);
			box.Text = "shore";
			// Enter is sent through the protected OnKeyDown by reflection to commit the edit.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });

			Assert.True(File.Exists(Path.Combine(holiday, "shore.avi")));
			Assert.False(File.Exists(Path.Combine(holiday, "beach.avi")));
			// The condition never holds, so this only pumps for the given limit and lets the
			// rename reach the gallery.
			PumpUntil(() => false, 1);
			Assert.Equal(new[] { "shore.avi", "sunset.avi" }, Names(Folder("Holiday")));
			// The entry's sourceVideoName follows the rename, not only the item's label.
			Assert.Equal(Path.Combine(holiday, "shore.avi"), ((VideoEntry)Folder("Holiday").listView.Items[0].Tag).sourceVideoName);
		}

		[Fact]
		public void LocateAndOpenWithHandTheVideoToTheDesktop()
		{
			Watch();
			Start();
			// PATH is saved to restore in finally. StubFolder("explorer") and the test folder are
			// put in front so the programs started from the menu resolve to these scripts.
			string path = Environment.GetEnvironmentVariable("PATH");
			string record = Path.Combine(dir, "explorer.txt"), opened = Path.Combine(dir, "xdg-open.txt");
			// The desktop's opener, as the shell stand-in starts it for "openas".
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + opened + "'\n");
			// chmod is waited for, so the script is executable before the menu item starts it.
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", StubFolder("explorer") + ":" + dir + ":" + path);
			// This names the file the explorer script is expected to write, which is checked below
			// for a select line with the clip's path.
			Environment.SetEnvironmentVariable("EXPLORER_RECORD", record);
			try
			{
				ContextMenu("Holiday", "beach.avi").Items["locateMenuItem"].PerformClick();
				ContextMenu("Holiday", "beach.avi").Items["OpenWithMenuItem"].PerformClick();
				// Both programs run as separate processes, so the test pumps until both files
				// exist and the opener has seen beach.
				PumpUntil(() => File.Exists(record) && File.Exists(opened) && File.ReadAllText(opened).Contains("beach"), 5);

				Assert.Equal("select: " + Path.Combine(holiday, "beach.avi"), File.ReadAllText(record).Trim());
				Assert.Contains(Path.Combine(holiday, "beach.avi"), File.ReadAllLines(opened));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("EXPLORER_RECORD", null);
			}
		}

		[Fact]
		public void DeleteFromTheMenuMovesTheFileToTheTrashOnceConfirmed()
		{
			Watch();
			Start();
			// Setting DialogResult on a modal form closes it, which answers the confirmation with
			// Yes.
			WhenShown("MessageBoxForm", box => box.DialogResult = DialogResult.Yes);

			ContextMenu("Holiday", "sunset.avi").Items["deleteMenuItem"].PerformClick();
			PumpUntil(() => Names(Folder("Holiday")).Length == 1, 5);

			Assert.False(File.Exists(Path.Combine(holiday, "sunset.avi")));
			// The trash is looked for under XDG_DATA_HOME, and the moved file keeps its name as a
			// prefix.
			string trash = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Trash", "files");
			Assert.Contains(Directory.GetFiles(trash), f => Path.GetFileName(f).StartsWith("sunset"));
			Assert.Equal(new[] { "beach.avi" }, Names(Folder("Holiday")));
		}

		[Fact]
		public void RemoveFromGalleryDropsAnImportedVideoAndKeepsTheFile()
		{
			Watch();
			Start();
			string clip = Avi(Path.Combine(dir, "elsewhere"), "clip.avi", Color.White);
			Import(clip);

			// Removing the only imported video drops the Imported folder altogether. The file
			// itself stays on disk, and the database no longer names it.
			ContextMenu(Localization.useString("strImportedVideos"), "clip.avi").Items["RemoveGalleryMenuItem"].PerformClick();

			Assert.DoesNotContain(browser.FolderBrowsers, vfb => vfb.EventFolder.Entry.eventType == EventEntry.Type.Imported);
			Assert.True(File.Exists(clip));
			Assert.DoesNotContain(File.ReadAllText(VideoDatabase.Location), "clip.avi");
		}

		/// <summary>
		/// Closing the window alone writes the database, and videos from both watched folders are
		/// stored by their full paths.
		/// </summary>
		[Fact]
		public void ClosingTheWindowSavesTheDatabase()
		{
			Watch();
			Start();

			main.Close();

			string database = File.ReadAllText(VideoDatabase.Location);
			Assert.Contains(Path.Combine(holiday, "beach.avi"), database);
			Assert.Contains(Path.Combine(birthday, "cake.avi"), database);
		}
	}
}
