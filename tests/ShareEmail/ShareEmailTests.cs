/*
 * Runs the e-mail sharing flow end to end inside the real main window. The constructor writes a
 * green clip, opens it the way the command line would, switches to the Share tab and opens the
 * e-mail popup with an address filled in. PATH is rewritten so that the recording mail program is
 * found first, and XDG_EMAIL_RECORD names the file it writes. Dispose restores both, closes the
 * player and window, clears closed windows from the render queue and deletes the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrareLio;
using DrareLio.Share;
using Tests.Player;
using Xunit;
using static Tests.Ui;

namespace Tests.ShareEmail
{
    /// <summary>
    /// The Share tab's E-mail as MainForm hosts it: a small AVI is opened, Send renders the small
    /// copy through the render queue (engine stand-in) and hands it to the mail program, here the
    /// stand-in stubs/xdg-email put first on PATH, which records what it was given.
    /// </summary>
    public class ShareEmailTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "email-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can put PATH back exactly as it was.
        /// </summary>
        readonly string path = Environment.GetEnvironmentVariable("PATH");
        readonly string record;
        readonly MainForm mainForm;
        readonly FixPlayer fixPlayer;
        readonly ShareWorkspace share;
        readonly ShareEmailPopup emailPopup;

        public ShareEmailTests()
        {
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            // the gallery's database, which an opened file joins
            Directory.CreateDirectory(VideoManager.ThumbsFolder);
            // With the colon separator and the stub folder placed first, the stub shadows any
            // installed xdg-email.
            Environment.SetEnvironmentVariable("PATH", StubFolder("xdg-email") + ":" + path);
            record = Path.Combine(dir, "mail.txt");
            Environment.SetEnvironmentVariable("XDG_EMAIL_RECORD", record);

            string video = TinyAvi.Write(Path.Combine(dir, "clip.avi"), 32, 24, 10, Enumerable.Repeat(Color.Green, 10).ToArray());
            mainForm = new MainForm();
            mainForm.Show();
            // OpenFiles is private and takes the argument list with the program name first, as
            // command-line arguments arrive.
            typeof(MainForm).GetMethod("OpenFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { new[] { "DrareLio.exe", video } });
            fixPlayer = Field<FixPlayer>(mainForm, "fixPlayer");
            // The gallery opens it a moment later.
            PumpUntil(() => fixPlayer.player.Opened);
            mainForm.ShowTab(MainForm.Tabs.Share);
            share = Field<ShareWorkspace>(mainForm, "shareWorkspace");
            emailPopup = Field<ShareEmailPopup>(share, "shareEmail");

            Field<Button>(Field<ShareMain>(share, "shareMain"), "buttonEmail").PerformClick();
            // Child index 0 is the front of the z-order, so the popup is the panel showing.
            Assert.Equal(0, share.Controls.GetChildIndex(emailPopup));
            Field<TextBox>(emailPopup, "textBoxEmail").Text = "friend@example.org";
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            // Setting a variable to null removes it from the environment.
            Environment.SetEnvironmentVariable("XDG_EMAIL_RECORD", null);
            fixPlayer.Close();
            mainForm.Dispose();
            DropClosedWindowsFromTheRenderQueue();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SendRendersTheSmallCopy_AndHandsItWithTheAddressToTheMailProgramOnlyAfterTheRender()
        {
            // a video saved before, under the Save panel's name
            string saved = Path.Combine(dir, "clip_enhanced.wmv");
            // Its content is checked after the send, to show that the e-mail copy goes to its own
            // _email name instead of overwriting this file.
            File.WriteAllText(saved, "saved");
            Field<Button>(emailPopup, "buttonSend").PerformClick();

            // rendering: nothing handed on yet
            Assert.True(ProcessVideoEx.Instance.Busy());
            // Half a second into the render the record must still be absent, so the mail program
            // is not started before rendering ends.
            Thread.Sleep(500);
            Assert.False(File.Exists(record));

            // The record ends in a blank line once fully written, so waiting for that avoids
            // reading a half-written file.
            PumpUntil(() => File.Exists(record) && File.ReadAllText(record).EndsWith("\n\n"), 60);
            string copy = Path.Combine(dir, "clip_enhanced_email.wmv");
            Assert.Equal("attach: " + copy + " (" + new FileInfo(copy).Length + " bytes)\nto: friend@example.org\n\n", File.ReadAllText(record));
            // The copy has a .wmv name, yet its content is a RIFF file.
            Assert.StartsWith("RIFF", File.ReadAllText(copy));
            Assert.Equal("saved", File.ReadAllText(saved));
            ProcessVideoItem job = ProcessVideoItem.Load(Path.Combine(CustomConstants.LocalApplicationData, "process.xml"));
            // The job the queue saved asks for 160 × 120 frames.
            Assert.Equal(new Size(160, 120), job.toolConfig.frameSize);
        }

        [Fact]
        public void CancelClosesThePopupAndSendsNothing()
        {
            Field<Button>(emailPopup, "buttonCancel").PerformClick();

            // The main share panel is back in front.
            Assert.Equal(0, share.Controls.GetChildIndex(Field<ShareMain>(share, "shareMain")));
            Assert.False(ProcessVideoEx.Instance.Busy());
            // Waits briefly in case a late send would still write the record.
            PumpUntil(() => File.Exists(record), 2);
            Assert.False(File.Exists(record));
        }
    }
}
