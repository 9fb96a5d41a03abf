/*
 * Drives the video player control, docked full-size on a shown 320×240 form, through clips that
 * TinyAvi writes into a per-test temporary folder. Each test opens a clip and calls the player. It
 * then pumps the Windows Forms message loop with PumpUntil so the player's timer and events can
 * fire on this thread. Dispose closes the player before the form and then removes the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Core;
using Xunit;

namespace Tests.Player
{
	/// <summary>
	/// The player (DraneNia.Player.Player on a shown form) with the engine stand-in libmdspproc.so,
	/// on small AVI files written by the tests.
	/// </summary>
	public class PlayerTests : IDisposable
	{
		/// <summary>
		/// Five single-colour frames at the 10 fps the tests use make a half-second clip, which is
		/// why the end position is checked against 0.5.
		/// </summary>
		static readonly Color[] Colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.White };

		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder and the
		/// fixed file name clip.avi never clashes.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid().ToString("N"));
		readonly Form form = new Form();
		readonly DraneNia.Player.Player player = new DraneNia.Player.Player();

		public PlayerTests()
		{
			Directory.CreateDirectory(dir);
			player.Dock = DockStyle.Fill;
			form.ClientSize = new Size(320, 240);
			form.Controls.Add(player);
			form.Show();
		}

		public void Dispose()
		{
			player.Close(true);
			form.Dispose();
			Directory.Delete(dir, true);
		}

		string Avi(int width, int height, int fps, Color[] frames)
		{
			return TinyAvi.Write(Path.Combine(dir, "clip.avi"), width, height, fps, frames);
		}

		void Open(string file)
		{
			player.Open(file, Path.Combine(dir, "pchain_p.ini"), new Common.QualitySettings());
		}

		/// <summary>
		/// Waits at most five seconds and returns quietly on timeout, so the assertions that follow
		/// are what report a hang. DoEvents lets queued messages, timer ticks and events run in the
		/// meantime.
		/// </summary>
		static void PumpUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		[Fact]
		public void PlayRunsFromTheSeekPositionToTheEndOfStream()
		{
			Open(Avi(32, 24, 10, Colors));
			bool ended = false;
			player.EndOfStream += delegate { ended = true; };

			// Positions are in the same unit as the 0.5 end, so 0.3 is frame 3 of 5 at 10 fps;
			// they are compared to six decimal places.
			player.Seek(0.3);
			Assert.Equal(0.3, player.Position, 6);
			player.Play();
			PumpUntil(() => ended);

			Assert.True(ended);
			Assert.True(player.EOS);
			Assert.False(player.Playing);
			Assert.Equal(0.5, player.Position, 6);

			// Play after the end starts again at the section start.
			player.Play();
			Assert.True(player.Position < 0.2);
			Assert.False(player.EOS);
		}

		[Fact]
		public void DisposingAnOpenPlayerStopsItsTimer()
		{
			Open(Avi(32, 24, 10, Colors));
			int changes = 0;
			player.PositionChanged += delegate { changes++; };
			player.Seek(0.3);
			PumpUntil(() => changes > 0);

			// The window closes with the video still open: the wrapper goes with the handle.
			form.Dispose();
			// Reset after the dispose so that only ticks arriving afterwards count. The 600 ms
			// window ends the pump well before PumpUntil's own five-second limit.
			changes = 0;
			DateTime end = DateTime.Now.AddMilliseconds(600);
			PumpUntil(() => changes > 0 || DateTime.Now > end);

			Assert.Equal(0, changes);
		}

		[Fact]
		public void OpeningAMissingOrUnreadableFileThrowsAndLeavesThePlayerClosed()
		{
			string text = Path.Combine(dir, "notes.avi");
			File.WriteAllText(text, "not a video");

			// Assert.Throws needs exactly System.Exception, not a subclass, and the message has to
			// name the missing file.
			Exception missing = Assert.Throws<Exception>(() => Open(Path.Combine(dir, "missing.avi")));
			Assert.False(player.Opened);
			Assert.Contains("missing.avi", missing.Message);
			Assert.Throws<Exception>(() => Open(text));
			Assert.False(player.Opened);
		}
	}
}
