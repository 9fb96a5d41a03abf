/*
 * Drives MainForm's Share tab through YouTube and Facebook uploads against the upload server
 * fixture. Each test hands a static job to server.Run, which gets only a folder. The job builds a
 * Tab (MainForm with a generated AVI open and the Share tab shown), clicks through login and the
 * service popup, then calls Tab.Upload. Upload waits for the render and the upload while Answering
 * closes every modal dialog and records its text. The job then compares what the server kept with
 * the file rendered next to the AVI. HeldServerLog lets one test cancel while a POST is stalled
 * inside the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DrareLio;
using DrareLio.Share;
using Tests.Player;
using Tests.Upload;
using Xunit;
using static Tests.Ui;

namespace Tests.ShareUpload
{
    /// <summary>
    /// The Share tab's YouTube and Facebook jobs as MainForm hosts them, against the stand-in server
    /// (in the fixture's domain, whose .config points the services at it). A small AVI is opened,
    /// rendered through the render queue (engine stand-in) and uploaded. Modal dialogs are answered
    /// from a timer and their texts kept.
    /// </summary>
    [Collection("Upload")]
    public class ShareUploadTests
    {
        /// <summary>
        /// Injected by xUnit for the "Upload" collection, so every test in that collection shares
        /// one server and its Folder.
        /// </summary>
        private readonly UploadServerFixture server;

        public ShareUploadTests(UploadServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void YouTube_refused_login_keeps_the_login_form_accepted_reaches_the_popup()
        {
            server.Run(YouTubeLoginJob);
        }

        [Fact]
        public void YouTube_upload_of_the_rendered_file_arrives_with_its_fields()
        {
            server.Run(YouTubeUploadJob);
        }

        [Fact]
        public void YouTube_cancelled_upload_gives_the_cancelled_message()
        {
            server.Run(YouTubeCancelJob);
        }

        [Fact]
        public void Facebook_session_from_the_server_reaches_the_popup_and_the_upload_arrives()
        {
            server.Run(FacebookUploadJob);
        }

        [Fact]
        public void Facebook_after_a_YouTube_upload_renders_its_own_file_instead_of_uploading_an_old_one()
        {
            server.Run(FacebookAfterYouTubeJob);
        }

        [Fact]
        public void Facebook_upload_cancelled_in_flight_gives_the_cancelled_message_and_stores_nothing()
        {
            // Only this test installs the holding log, because it stalls every POST; the finally
            // puts back TextWriter.Null so later tests in the collection are not held even if this
            // one fails.
            server.Server.Log = new HeldServerLog(Path.Combine(server.Folder, "reached"));
            try
            {
                server.Run(FacebookCancelJob);
            }
            finally
            {
                server.Server.Log = TextWriter.Null;
            }
        }

        /// <summary>
        /// The server's log, which holds each POST before its body is read, as a slow network would:
        /// it leaves a mark that the request has reached the server and waits until the mark is
        /// taken away (at most 20 s).
        /// </summary>
        sealed class HeldServerLog : TextWriter
        {
            /// <summary>
            /// Path of the file whose presence says "a POST is being held"; the test deletes it to
            /// release the request.
            /// </summary>
            readonly string mark;

            public HeldServerLog(string mark)
            {
                this.mark = mark;
            }

            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }

            /// <summary>
            /// Only this overload is overridden; any other log write falls through to TextWriter's
            /// base methods, which write nothing. The hold therefore works only when the server
            /// logs the request method as arg0 of this overload.
            /// </summary>
            public override void WriteLine(string format, object arg0, object arg1)
            {
                if ((string)arg0 == "POST")
                {
                    File.WriteAllText(mark, "");
                    // 200 waits of 100 ms: if nobody deletes the mark, the request goes on after
                    // about 20 s.
                    for (int i = 0; i < 200 && File.Exists(mark); i++)
                        Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// A wrong password must raise exactly one dialog and leave the login form in front; the
        /// right password raises none and brings the YouTube popup to the front.
        /// </summary>
        static void YouTubeLoginJob(string folder)
        {
            using (Tab tab = new Tab(folder, "login"))
            {
                YouTubeLoginForm login = Field<YouTubeLoginForm>(tab.share, "youTubeLoginForm");
                tab.Click(Field<ShareMain>(tab.share, "shareMain"), "buttonYouTube");
                Assert.Same(login, tab.Front);

                List<string> shown = tab.LogIn("alice", "wrong");
                Assert.Single(shown);
                Assert.Same(login, tab.Front);

                Assert.Empty(tab.LogIn("alice", "secret"));
                Assert.IsType<ShareYouTubePopup>(tab.Front);
            }
        }

        /// <summary>
        /// Fills the popup with known values so YouTubeUploadJob can find them in the entry the
        /// server stored. Category index 3 shows up there as "Music", and the tags "family party"
        /// as "family, party, ".
        /// </summary>
        static List<string> YouTubeUpload(Tab tab, bool cancel)
        {
            tab.Click(Field<ShareMain>(tab.share, "shareMain"), "buttonYouTube");
            // The login's dialog texts are ignored here; a refused login would show up as a failed
            // cast on the next line.
            tab.LogIn("alice", "secret");
            ShareYouTubePopup popup = (ShareYouTubePopup)tab.Front;
            Field<TextBox>(popup, "textBoxTitle").Text = "Birthday";
            Field<TextBox>(popup, "textBoxDescription").Text = "Cake time";
            Field<TextBox>(popup, "textBoxTags").Text = "family party";
            Field<ComboBox>(popup, "comboBoxCategory").SelectedIndex = 3;
            Field<CheckBox>(popup, "checkBoxPublic").Checked = false;
            return tab.Upload(popup, cancel);
        }

        static void YouTubeUploadJob(string folder)
        {
            using (Tab tab = new Tab(folder, "clip"))
            {
                // UploadDialogBox has no msgbox_text field, so Answering records it by its type
                // name.
                Assert.Equal(new[] { "UploadDialogBox" }, YouTubeUpload(tab, false));

                // The rendered file is named after the AVI plus "_enhanced_youtube.wmv" in the
                // same folder. Single also proves that exactly one upload arrived.
                string kept = Assert.Single(UploadServerFixture.Kept(folder, "youtube", "clip_enhanced_youtube.wmv"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "clip_enhanced_youtube.wmv")), File.ReadAllBytes(kept));
                string entry = File.ReadAllText(Path.Combine(Path.GetDirectoryName(kept), "entry.xml"));
                Assert.Contains(">Birthday</media:title>", entry);
                Assert.Contains(">Cake time</media:description>", entry);
                Assert.Contains(">Music</media:category>", entry);
                Assert.Contains(">family, party, </media:keywords>", entry);
                Assert.Contains("<yt:private", entry);
            }
        }

        static void YouTubeCancelJob(string folder)
        {
            using (Tab tab = new Tab(folder, "cancelled"))
            {
                // A cancelled upload shows only the localized cancelled message, and the server
                // keeps no copy.
                Assert.Equal(new[] { Localization.useString("strUploadCanceled") }, YouTubeUpload(tab, true));
                Assert.Empty(UploadServerFixture.Kept(folder, "youtube", "cancelled_enhanced_youtube.wmv"));
            }
        }

        static List<string> FacebookUpload(Tab tab, bool cancel, string mark = null)
        {
            // The login dialog (blank under Mono) is closed as a user would close it.
            tab.Answering(() => tab.Click(Field<ShareMain>(tab.share, "shareMain"), "buttonFacebook"));
            ShareFacebookPopup popup = Assert.IsType<ShareFacebookPopup>(tab.Front);
            // The title defaults to the video's name without extension, e.g. "clip" for clip.avi,
            // which is why FacebookUploadJob expects "title=clip".
            Assert.Equal(Path.GetFileNameWithoutExtension(tab.video), popup.Title);
            Field<TextBox>(popup, "textBoxDescription").Text = "At the sea";
            if (mark != null)
                // 640x480: about 18 MB, more than the sockets hold while the server is held
                Field<ComboBox>(popup, "comboBoxFrameSize").SelectedIndex = 2;
            return tab.Upload(popup, cancel, mark);
        }

        static void FacebookUploadJob(string folder)
        {
            using (Tab tab = new Tab(folder, "clip"))
            {
                Assert.Empty(FacebookUpload(tab, false));

                string kept = Assert.Single(UploadServerFixture.Kept(folder, "facebook", "clip_enhanced_facebook.wmv"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "clip_enhanced_facebook.wmv")), File.ReadAllBytes(kept));
                string fields = File.ReadAllText(Path.Combine(Path.GetDirectoryName(kept), "fields.txt"));
                Assert.Contains("title=clip\n", fields);
                Assert.Contains("description=At the sea\n", fields);
            }
        }

        static void FacebookAfterYouTubeJob(string folder)
        {
            using (Tab tab = new Tab(folder, "both"))
            {
                // left by an earlier Facebook upload, with other fixes
                File.WriteAllText(Path.Combine(folder, "both_enhanced_facebook.wmv"), "older");
                // The YouTube upload comes first, and the "older" file must not be reused. The
                // kept Facebook file starting with the AVI-style "RIFF" header shows that a new
                // render replaced it.
                YouTubeUpload(tab, false);

                Assert.Empty(FacebookUpload(tab, false));
                string kept = Assert.Single(UploadServerFixture.Kept(folder, "facebook", "both_enhanced_facebook.wmv"));
                Assert.StartsWith("RIFF", File.ReadAllText(kept));
            }
        }

        static void FacebookCancelJob(string folder)
        {
            using (Tab tab = new Tab(folder, "cancelled"))
            {
                // The mark path is the same "reached" file that the test method handed to
                // HeldServerLog, so the cancel is pressed while the POST is held.
                Assert.Equal(new[] { Localization.useString("strUploadCanceled") }, FacebookUpload(tab, true, Path.Combine(folder, "reached")));
                Assert.Empty(UploadServerFixture.Kept(folder, "facebook", "cancelled_enhanced_facebook.wmv"));
            }
        }

        /// <summary>MainForm with a video open and the Share tab shown.</summary>
        sealed class Tab : IDisposable
        {
            readonly MainForm mainForm;
            readonly FixPlayer fixPlayer;
            public readonly ShareWorkspace share;
            public readonly string video;

            public Tab(string folder, string name)
            {
                // Created before MainForm starts, since the application writes under this folder
                // (e.g. the render job).
                Directory.CreateDirectory(CustomConstants.LocalApplicationData);
                // the gallery's database, which an opened file joins
                Directory.CreateDirectory(VideoManager.ThumbsFolder);
                // large enough (about 4 MB) for a cancel to come before the end of the upload
                video = TinyAvi.Write(Path.Combine(folder, name + ".avi"), 320, 240, 10, Enumerable.Repeat(Color.Green, 20).ToArray());
                mainForm = new MainForm();
                mainForm.Show();
                // OpenFiles is private and takes a command-line style array whose first element is
                // the executable name.
                typeof(MainForm).GetMethod("OpenFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { new[] { "DrareLio.exe", video } });
                fixPlayer = Field<FixPlayer>(mainForm, "fixPlayer");
                // The gallery opens it a moment later.
                PumpUntil(() => fixPlayer.player.Opened);
                mainForm.ShowTab(MainForm.Tabs.Share);
                share = Field<ShareWorkspace>(mainForm, "shareWorkspace");
            }

            public void Dispose()
            {
                // Upload windows left open are disposed first. ToList copies OpenForms, because
                // disposing forms changes that collection during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is UploadDialogBox || f is UploadProgressForm).ToList())
                    form.Dispose();
                fixPlayer.Close();
                mainForm.Dispose();
                DropClosedWindowsFromTheRenderQueue();
            }

            public void Click(object owner, string button)
            {
                Field<Button>(owner, button).PerformClick();
            }

            public Control Front
            {
                // The Share workspace shows one page at a time; the control at index 0 is taken as
                // the one in front.
                get { return share.Controls[0]; }
            }

            /// <summary>Runs action while every modal dialog it shows is closed; returns their texts.</summary>
            public List<string> Answering(Action action)
            {
                // The timer only ticks while action pumps messages, inside a modal loop or through
                // DoEvents.
                List<string> shown = new List<string>();
                HashSet<Form> answered = new HashSet<Form>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    // The newest visible modal form is the one answered. The set stops a dialog
                    // that is still closing from being recorded twice on later ticks.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (dialog == null || !answered.Add(dialog))
                        return;
                    // Message boxes keep their text in a private msgbox_text field; other dialogs
                    // are recorded by type name.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(text != null ? (string)text.GetValue(dialog) : dialog.GetType().Name);
                    // Closed after the tick returns, so the timer can go on to a dialog that the
                    // closing one opens.
                    dialog.BeginInvoke((Action)dialog.Close);
                };
                timer.Start();
                action();
                // Disposed right after action, so dialogs shown after Answering returns stay open.
                timer.Dispose();
                return shown;
            }

            public List<string> LogIn(string user, string password)
            {
                YouTubeLoginForm login = Field<YouTubeLoginForm>(share, "youTubeLoginForm");
                // The credentials are set on the form's fields directly instead of typed into it.
                login.loginUsername = user;
                login.loginPassword = password;
                return Answering(() => Click(login, "buttonNext"));
            }

            /// <summary>
            /// Upload on the popup: renders the file, then uploads it (cancelled from the progress
            /// window when cancel: as soon as it starts, or with a mark, once the mark shows that the
            /// upload has reached the held server, which the mark's removal then lets go on). Returns
            /// the message shown at the end.
            /// </summary>
            public List<string> Upload(Form popup, bool cancel, string mark = null)
            {
                UploadProgressForm progress = Field<UploadProgressForm>(share, "uploadPopup");
                bool done = false;
                // after the Share tab's own handler, which starts the upload
                EventHandler started = delegate
                {
                    // The uploader is read here, not earlier, because the Share tab's handler that
                    // ran first has only just created it.
                    UploadServices.Uploader uploader = Field<UploadServices.Uploader>(progress, "uploader");
                    uploader.Completed += delegate { done = true; };
                    // Without a mark the upload is cancelled the moment it starts.
                    if (cancel && mark == null)
                        Click(progress, "buttonCancel");
                };
                ProcessVideoEx.Instance.ProcessingBatchFinished += started;
                List<string> shown = Answering(delegate
                {
                    Click(popup, "buttonUpload");
                    // The loop keeps pumping messages for up to 60 s, so upload events and the
                    // answering timer can run.
                    DateTime end = DateTime.Now.AddSeconds(60);
                    while (!done && DateTime.Now < end)
                    {
                        if (cancel && mark != null && File.Exists(mark))
                        {
                            // Cancel is pressed before the mark is deleted, so it is registered
                            // while the server still holds the POST. Clearing cancel makes this
                            // happen only once.
                            Click(progress, "buttonCancel");
                            File.Delete(mark);
                            cancel = false;
                        }
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    // the dialogs that follow the end
                    for (int i = 0; i < 20; i++)
                    {
                        // 20 × 20 ms, about 400 ms, gives the 100 ms answering timer several ticks
                        // to catch the closing messages.
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                });
                // Unsubscribed so later batches, in this Tab or the next, do not attach to a stale
                // uploader.
                ProcessVideoEx.Instance.ProcessingBatchFinished -= started;
                // Completed must fire in every case, including a cancel, as the cancel jobs rely
                // on.
                Assert.True(done);
                // The popup's Upload button must be enabled again once the job has ended.
                Assert.True(Field<Control>(popup, "buttonUpload").Enabled);
                return shown;
            }
        }
    }
}
