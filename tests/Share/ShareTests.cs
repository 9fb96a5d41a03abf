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

namespace Tests.Share
{
    /// <summary>
    /// The Share tab's save as MainForm hosts it: a small AVI is opened, the Share tab's Save
    /// panel renders it through the render queue (engine stand-in). Modal dialogs are answered
    /// from a timer.
    /// </summary>
    public class ShareTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "share-tests-" + Guid.NewGuid().ToString("N"));
        readonly MainForm mainForm;
        readonly FixPlayer fixPlayer;
        readonly ShareWorkspace share;
        readonly ShareSavePopup savePopup;

        public ShareTests()
        {
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(CustomConstants.LocalApplicationData);
            // the gallery's database, which an opened file joins
            Directory.CreateDirectory(VideoManager.ThumbsFolder);
            string video = TinyAvi.Write(Path.Combine(dir, "clip.avi"), 32, 24, 10, Enumerable.Repeat(Color.Green, 10).ToArray());
            mainForm = new MainForm();
            mainForm.Show();
            typeof(MainForm).GetMethod("OpenFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { new[] { "DrareLio.exe", video } });
            fixPlayer = Field<FixPlayer>(mainForm, "fixPlayer");
            // The gallery opens it a moment later.
            PumpUntil(() => fixPlayer.player.Opened);
            mainForm.ShowTab(MainForm.Tabs.Share);
            share = Field<ShareWorkspace>(mainForm, "shareWorkspace");
            savePopup = Field<ShareSavePopup>(share, "shareSave");
        }

        public void Dispose()
        {
            fixPlayer.Close();
            mainForm.Dispose();
            DropClosedWindowsFromTheRenderQueue();
            Directory.Delete(dir, true);
        }

        static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
        }

        /// <summary>
        /// Share tab: Save, then the Save panel's options and its Save button. A modal dialog shown
        /// meanwhile is handed to answer (from a timer) and its text is returned.
        /// </summary>
        string Save(int format, int frameSize, Action<Form> answer)
        {
            Click(Field<ShareMain>(share, "shareMain"), "buttonSave");
            Field<ComboBox>(savePopup, "comboBoxFormat").SelectedIndex = format;
            Field<ComboBox>(savePopup, "comboBoxFrameSize").SelectedIndex = frameSize;
            savePopup.FileNameShort = "saved";
            string shown = null;
            System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || !answered.Add(dialog))
                    return;
                shown = shown ?? dialog.GetType().Name + ": " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text));
                // answered after this tick returns, so that a dialog it opens is answered too
                dialog.BeginInvoke((Action)delegate { answer(dialog); });
            };
            timer.Start();
            Click(savePopup, "buttonSave");
            timer.Dispose();
            return shown;
        }

        static void Press(Form dialog, string text)
        {
            dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                .OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        string Saved(string ext)
        {
            return Path.Combine(dir, "saved." + ext);
        }

        void WaitForRender(string file)
        {
            PumpUntil(() => !ProcessVideoEx.Instance.Busy() && File.Exists(file), 60);
            PumpUntil(() => Application.OpenForms.OfType<SaveCompleteForm>().Any(f => f.Visible), 5);
        }

        [Fact]
        public void SaveWritesTheFileInEachOfferedFormat_AndTheCompletionWindowShows()
        {
            // a trimmed section, which each save keeps (a save start reopens the preview)
            fixPlayer.SelectionEnd = 0.7;
            fixPlayer.SelectionStart = 0.2;
            ExportFormats formats = new ExportFormats(false);
            Assert.False(formats.Get(ExportFileFormat.DIVX).available);   // no DivX codec: greyed
            foreach (ExportFileFormat format in new[] { ExportFileFormat.WMV, ExportFileFormat.RAW, ExportFileFormat.MJPG })
            {
                string file = Saved(formats.Get(format).ext);
                File.Delete(file);

                Assert.Null(Save(formats.IndexOf(formats.Get(format)), 0, null));
                WaitForRender(file);

                Assert.True(new FileInfo(file).Length > 0, format + " was not saved");
                ProcessVideoItem job = ProcessVideoItem.Load(Path.Combine(CustomConstants.LocalApplicationData, "process.xml"));
                Assert.Equal(new[] { 0.2, 0.7 }, new[] { job.toolConfig.startTimestamp, job.toolConfig.endTimestamp });
                Assert.Contains(Application.OpenForms.OfType<SaveCompleteForm>(), f => f.Visible);
                foreach (SaveCompleteForm complete in Application.OpenForms.OfType<SaveCompleteForm>().ToList())
                    complete.Hide();
            }
        }

        [Fact]
        public void TheDivXHelpLinkGivesUpQuietlyWhereNoBrowserIsFound()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // no xdg-open, and no Internet Explorer for the fallback
            Environment.SetEnvironmentVariable("PATH", dir);
            try
            {
                Click(Field<ShareMain>(share, "shareMain"), "buttonSave");
                LinkLabel link = Field<LinkLabel>(savePopup, "linkLabelDIVXhelp");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void AnExistingNameIsReplacedOnlyWhenTheUserSaysYes()
        {
            File.WriteAllText(Saved("wmv"), "older");

            string question = Save(0, 0, dialog => Press(dialog, "No"));
            PumpUntil(() => ProcessVideoEx.Instance.Busy(), 2);

            Assert.StartsWith("MessageBoxForm", question);
            Assert.Equal("older", File.ReadAllText(Saved("wmv")));

            Assert.NotNull(Save(0, 0, dialog => Press(dialog, "Yes")));
            PumpUntil(() => !ProcessVideoEx.Instance.Busy() && new FileInfo(Saved("wmv")).Length > 5, 60);
            Assert.StartsWith("RIFF", File.ReadAllText(Saved("wmv")));
        }

        [Fact]
        public void UnregisteredPremiumSavesAskForTheUpgradeAndQueueNothing_PlainSavesRenderWithoutPremiumFilters()
        {
            // Clean filter: the upgrade dialog names it; Cancel.
            fixPlayer._fixConfig.clean = true;
            string dialog = Save(0, 0, form => Press(form, "Cancel"));
            Assert.StartsWith("SaveUpgradeForm", dialog);
            Assert.Contains(Localization.useString("strUpgrade_Clean"), dialog);
            fixPlayer._fixConfig.clean = false;

            // HD frame size: Upgrade, then Buy in the upgrade offer; the licence stays unregistered.
            dialog = Save(0, 3, form => Press(form, form is SaveUpgradeForm ? "Upgrade" : "Buy now"));
            Assert.Contains(Localization.useString("strUpgrade_HDSave"), dialog);
            Assert.True(mainForm.Visible);   // not closed for a restart
            PumpUntil(() => ProcessVideoEx.Instance.Busy(), 2);
            Assert.False(File.Exists(Saved("wmv")));

            // A plain save renders, and the job handed to the renderer has the premium filters off.
            fixPlayer._fixConfig.stabilization = true;
            Assert.Null(Save(0, 1, null));
            WaitForRender(Saved("wmv"));
            ProcessVideoItem job = ProcessVideoItem.Load(Path.Combine(CustomConstants.LocalApplicationData, "process.xml"));
            Assert.Equal(Saved("wmv"), job.toolConfig.outputFile);
            Assert.Equal(new Size(0, 240), job.toolConfig.frameSize);
            Assert.True(job.fixConfig.stabilization);
            Assert.False(job.fixConfig.clean || job.fixConfig.vintage || job.fixConfig.clean2xSuperRes);
        }
    }
}
