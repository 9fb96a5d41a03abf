/*
 * Runs the whole main window in-process and drives the Enhance tab through reflection on private
 * fields and methods. The tests check that buttons, menus and settings reach the player's filter
 * configuration, and that closing saves the desktop and per-video settings. Each test gets its own
 * temporary folder, into which CustomConstants sends the program's data files, and a 2-second AVI
 * of 20 gray frames at 10 frames a second. No Application.Run loop is running, so timers, the
 * gallery's delayed open and the filter refresh only happen while Pump or PumpUntil handle
 * messages; every action is therefore followed by a pump.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Core;
using DrareLio;
using TalvaTia;
using Tests.Player;
using Xunit;
using static Tests.Ui;

namespace Tests.Enhance
{
	/// <summary>
	/// The Enhance tab as MainForm joins it: FixPlayer and FixSettings over the engine stand-in,
	/// with a small AVI file handed over as a second copy of the program hands its arguments.
	/// </summary>
	[Collection("user folders")]
	public class EnhanceTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "enhance-tests-" + Guid.NewGuid().ToString("N"));
		readonly string clip;
		readonly MainForm main;
		readonly FixPlayer fixPlayer;
		readonly FixSettings fixSettings;

		public EnhanceTests()
		{
			Directory.CreateDirectory(dir);
			// The program's data files (desktop.xml, args.xml, the player's filter chain) go to the
			// test's folder.
			CustomConstants.LocalApplicationData = Path.Combine(dir, "local");
			// Both are set before MainForm is built, so everything the window writes goes under
			// the test folder.
			CustomConstants.argsFileName = Path.Combine(dir, "args.xml");
			// As Program creates them at start (with MONO_IOMAP=all the '\' paths need the folders);
			// the gallery in the window saves its database there.
			Directory.CreateDirectory(CustomConstants.LocalApplicationData);
			Directory.CreateDirectory(VideoManager.ThumbsFolder);
			// 64×48 pixels at 10 frames a second for 20 frames, giving the 2-second clip within
			// which the section tests seek.
			clip = TinyAvi.Write(Path.Combine(dir, "clip.avi"), 64, 48, 10,
				Enumerable.Repeat(Color.Gray, 20).ToArray());

			main = new MainForm();
			main.Show();
			fixPlayer = Field<FixPlayer>(main, "fixPlayer");
			fixSettings = Field<FixSettings>(main, "fixSettings");
			// Lets the new window handle its startup messages before a test acts.
			Pump(100);
		}

		public void Dispose()
		{
			// Closing first lets the window write its settings while the folder still exists; the
			// folder is deleted last.
			main.Close();
			main.Dispose();
			DropClosedWindowsFromTheRenderQueue();
			Directory.Delete(dir, true);
		}

		static void Pump(int milliseconds)
		{
			// A wall-clock loop in which DoEvents handles queued messages and timer ticks, while
			// the 10 ms sleep keeps it from spinning.
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		void OpenClip()
		{
			HandOver(clip);
		}

		/// <summary>
		/// As a second copy does: the arguments are saved, then message 1025 reaches the window.
		/// </summary>
		void HandOver(params string[] files)
		{
			// The saved list starts with the program's file name, like the argument list a second
			// copy would pass on.
			new Arguments { files = new[] { "DrareLio.exe" }.Concat(files).ToArray() }.Save();
			Message m = Message.Create(main.Handle, 1025, IntPtr.Zero, IntPtr.Zero);
			// WndProc is called directly, so the window handles the message at once instead of it
			// waiting in the queue.
			typeof(MainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { m });
			// The gallery opens it a moment later.
			PumpUntil(() => fixPlayer.player.Opened);
		}

		void Click(Control owner, string name)
		{
			Field<Button>(owner, name).PerformClick();
			Pump(50);
		}

		void ClickMenu(string name)
		{
			Field<ToolStripMenuItem>(fixPlayer, name).PerformClick();
			Pump(50);
		}

		string Param(string filter, string param)
		{
			// GetFilterConfig is non-public on the player and is invoked by reflection. Parameters
			// come back as strings, which is why the tests compare against strings.
			FilterConfig config = (FilterConfig)typeof(DraneNia.Player.Player).GetMethod("GetFilterConfig", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fixPlayer.player, null);
			return config.GetParam(filter, param);
		}

		[Fact]
		public void HandedOverVideoOpensWholeInTheEnhanceTab()
		{
			Assert.False(Field<Control>(fixSettings, "panelScroller").Enabled);

			OpenClip();

			Assert.True(fixPlayer.player.Opened);
			Assert.Equal(clip, fixPlayer.MediaInfo.Format.name);
			Assert.Equal(MainForm.Tabs.Enhance, main.ActiveTab);
			Assert.True(fixSettings.Visible);
			Assert.True(Field<Control>(fixSettings, "panelScroller").Enabled);
			// A start and an end of 0 both mean no section: the clip is whole and no trim counts
			// as a filter.
			Assert.Equal(0.0, fixPlayer.SelectionStart);
			Assert.Equal(0.0, fixPlayer.SelectionEnd);
			Assert.False(fixPlayer.HasFilters);

			// A longer clip opened next is whole too, before the gallery brings its stored settings.
			string longer = TinyAvi.Write(Path.Combine(dir, "longer.avi"), 64, 48, 10, Enumerable.Repeat(Color.Gray, 50).ToArray());
			// Open is private, so reflection opens the 50-frame clip directly without the gallery.
			// At 10 frames a second it lasts 5 seconds, and the first clip's selection must not
			// carry over to it.
			typeof(FixPlayer).GetMethod("Open", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fixPlayer, new object[] { longer });
			Assert.Equal(5.0, fixPlayer.MediaInfo.Format.duration, 3);
			Assert.Equal(0.0, fixPlayer.SelectionEnd);
		}

		[Fact]
		public void HandedOverVideoIsTheGallerysWithItsStoredSettingsAndTheirChangesAreKept()
		{
			VideoSettings stored = new VideoSettings(clip);
			stored.fixConfig.sharpen = true;
			stored.selectionStart = 0.5;
			stored.selectionEnd = 1.5;
			// Saved before the hand-over, so the values checked next must come from the store and
			// not from defaults.
			VideoSettingsManager.Save(stored);

			// The missing file comes before the real clip, and the player must still end up on the
			// clip.
			HandOver("/launch", Path.Combine(dir, "missing.avi"), clip);

			Assert.Equal(clip, fixPlayer.MediaInfo.Format.name);
			Assert.True(Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxSharpen").Checked);
			Assert.Equal(0.5, fixPlayer.SelectionStart, 3);
			Assert.Equal(1.5, fixPlayer.SelectionEnd, 3);
			Click(fixPlayer, "buttonRotate");
			// A double-click on the player finds the video in the gallery and goes full screen.
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0);
			// A real double-click delivers a down with a click count of 2 before DoubleClick, so
			// both are invoked in that order.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fixPlayer.player, new object[] { click });
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fixPlayer.player, new object[] { click });
			Assert.True(main.FullScreen);

			main.Close();

			// Loaded after Close, so it shows that closing wrote the sharpen flag, the quarter
			// turn stored as 270, and the section start.
			VideoSettings kept = VideoSettingsManager.Load(clip);
			Assert.True(kept.fixConfig.sharpen);
			Assert.Equal(270, kept.fixConfig.rotateAngle);
			Assert.Equal(0.5, kept.selectionStart, 3);
		}

		[Fact]
		public void EscLeavesFullScreenOnceItsHintShows()
		{
			OpenClip();
			// A click on Play gives it the keyboard; full screen hides it.
			Field<Button>(fixPlayer, "buttonPlay").Focus();
			Click(fixPlayer, "buttonPlay");
			// Taken before full screen, so the test can check that leaving it restores the
			// window's exact bounds.
			Rectangle before = main.Bounds;
			ClickMenu("fullScreenToolStripMenuItem");
			Pump(300);
			Assert.True(main.FullScreen);

			// Esc goes where the keyboard is.
			IntPtr focus = (IntPtr)typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
			Message esc = Message.Create(focus, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
			typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control.FromHandle(focus), new object[] { esc });
			Pump(50);

			Assert.False(main.FullScreen);
			Assert.Equal(before, main.Bounds);
		}

		[Fact]
		public void ClosingSavesTheDesktopSettings()
		{
			OpenClip();

			main.Close();

			DesktopConfig saved = DesktopConfig.Load();
			Assert.Equal(clip, saved.recentFiles.File(0));
			// The saved size must equal the window's size at closing, and the player is closed
			// together with the window.
			Assert.Equal(main.Size, saved.size);
			Assert.False(fixPlayer.player.Opened);
		}

		[Fact]
		public void PlayButtonPlaysAndPauses()
		{
			OpenClip();

			Click(fixPlayer, "buttonPlay");
			Assert.True(fixPlayer.player.Playing);
			Pump(400);
			Assert.True(fixPlayer.player.Position > 0.2);

			Click(fixPlayer, "buttonPlay");
			Assert.False(fixPlayer.player.Playing);
		}

		[Fact]
		public void SectionFromTheEditMenuTrimsThePlayer()
		{
			OpenClip();
			int modified = 0;
			fixPlayer.TrimRotateModified += delegate { modified++; };

			// Both seeks lie inside the 2-second clip, and each menu item takes the current
			// position as a section edge.
			fixPlayer.player.Seek(0.5);
			ClickMenu("editStartSectionMenuItem");
			fixPlayer.player.Seek(1.5);
			ClickMenu("editEndSectionMenuItem");

			Assert.Equal(0.5, fixPlayer.player.SelectionStart, 3);
			Assert.Equal(1.5, fixPlayer.player.SelectionEnd, 3);
			Assert.True(fixPlayer.HasFilters);
			// At least two events, one or more for each menu item.
			Assert.True(modified >= 2);

			ClickMenu("editResetSectionMenuItem");
			Assert.Equal(0.0, fixPlayer.player.SelectionStart);
			Assert.Equal(0.0, fixPlayer.player.SelectionEnd);
		}

		[Fact]
		public void RotateButtonTurnsTheVideoAQuarter()
		{
			OpenClip();

			Click(fixPlayer, "buttonRotate");

			Assert.Equal(270, fixPlayer._fixConfig.rotateAngle);
			Assert.Equal("true", Param("null_filter", "enabled"));
			Assert.Equal("270", Param("null_filter", "rotate_angle"));
			// A quarter turn swaps the 64×48 frame to 48×64.
			Assert.Equal(new Size(48, 64), fixPlayer.player.VideoSize);
		}

		[Fact]
		public void SnapshotButtonSavesTheFrameWhereChosen()
		{
			OpenClip();
			string file = Path.Combine(dir, "snap.bmp");
			// The save dialog is answered as a user would: the name typed, then Save.
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
			answer.Interval = 200;
			answer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				answer.Stop();
				ComboBox name = Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				name.Text = file;
				Descendants(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
			};
			answer.Start();

			Click(fixPlayer, "buttonSnapshot");

			// Disposed when the check ends, so the file is released before Dispose deletes the
			// folder. The expected width is 1024×64/48 = 1365.33, rounded up to 1368.
			using (Bitmap snapshot = new Bitmap(file))
			{
				// 1024 high, the width keeping the 4:3 frame and rounded up to a multiple of 4.
				Assert.Equal(new Size(1368, 1024), snapshot.Size);
			}
		}

		static Control[] Descendants(Control control)
		{
			// Depth first, with each control listed before its own children, so controls nested
			// deep in the dialog are found too.
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
		}

		[Fact]
		public void CompareNeedsAFilterAndSwitchesThePlayer()
		{
			OpenClip();
			Button compare = Field<Button>(fixPlayer, "buttonCompare");
			// Compare stays disabled while no filter is on, and turning sharpen on enables it.
			Assert.False(compare.Enabled);

			Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxSharpen").PerformClick();
			Pump(50);
			Assert.True(compare.Enabled);

			Click(fixPlayer, "buttonCompare");
			Assert.True(fixPlayer.player.CompareMode);
			Click(fixPlayer, "buttonCompare");
			Assert.False(fixPlayer.player.CompareMode);
		}

		[Fact]
		public void SettingsReachThePlayersFilters()
		{
			OpenClip();
			Click(fixPlayer, "buttonRotate");

			Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxSharpen").PerformClick();
			Pump(50);
			Assert.True(Field<Control>(fixSettings, "panelSharpen").Visible);
			Assert.Equal("true", Param("sharpen", "enabled"));

			// A slider is applied on the refresh tick: 50 of 100 is an alpha of 6.
			Field<CarmelTrackBar>(fixSettings, "trackBarSharpenLevel").Value = 50;
			Pump(300);
			Assert.Equal("6", Param("sharpen", "alpha"));
			// Each value box shows its own slider.
			Assert.Equal("50", Field<CarmelTextBox>(fixSettings, "textBoxSharpenLevel").Text);
			// The fusion box is compared with its slider's current value rather than a fixed
			// number.
			Assert.Equal(Field<CarmelTrackBar>(fixSettings, "trackBarFusionLevel").Value.ToString(), Field<CarmelTextBox>(fixSettings, "textBoxFusionLevel").Text);
			Assert.Equal(50, fixPlayer._fixConfig.sharpenLevel);
			// The rotation made in the player stays.
			Assert.Equal("270", Param("null_filter", "rotate_angle"));

			// Vintage is a plain CheckBox set through Checked rather than clicked; turning it on
			// must make HasRegFilters true.
			Field<CheckBox>(fixSettings, "checkBoxVintage").Checked = true;
			Pump(50);
			Assert.Equal("true", Param("vintage_effect", "enabled"));
			Assert.True(fixPlayer._fixConfig.HasRegFilters);
		}

		[Fact]
		public void CleanAndVintageCarryThePremiumBadgeOnAnUnregisteredCopy()
		{
			// Checked on a fresh window with no clip open, so the badge does not depend on an open
			// video.
			Assert.True(Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxSuperResolution").SpecialFeature);
			Assert.True(Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxVintageOpen").SpecialFeature);
			Assert.False(Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxSharpen").SpecialFeature);
		}

		[Fact]
		public void ResetSettingsFromTheEditMenuGivesTheDefaults()
		{
			OpenClip();
			Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxGlow").PerformClick();
			Field<CarmelTrackBar>(fixSettings, "trackBarGlowIntensity").Value = 80;
			Pump(300);
			// The slider's 80 out of 100 reaches the filter as an intensity of 0.8.
			Assert.Equal("0.8", Param("glow_effect", "intensity"));
			Click(fixPlayer, "buttonRotate");

			// The menu text is compared in English, so a change of wording or default language
			// fails here.
			Assert.Equal("Reset settings", main.GetResetSettingsLocalizedText());
			Field<ToolStripMenuItem>(main, "editResetSettingsMenuItem").PerformClick();
			Pump(50);

			// Equal compares against a fresh FixConfig, so every field, the rotation included,
			// must be back at its default.
			Assert.True(fixPlayer._fixConfig.Equal(new FixConfig()));
			Assert.Equal("false", Param("glow_effect", "enabled"));
			Assert.False(Field<CarmelAnimatedSpeedButton>(fixSettings, "checkBoxGlow").Checked);
			Assert.Equal(0, Field<CarmelTrackBar>(fixSettings, "trackBarGlowIntensity").Value);
		}
	}
}
