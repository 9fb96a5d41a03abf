/*
 * Hosts the share screens as stacked child panels and switches between them by bringing one panel
 * to the front of the z-order. Saves, emails and uploads that need a new file go through
 * SaveToDisk. SaveToDisk either queues a render of the player's current selection and fix settings
 * on the shared ProcessVideoEx queue, or shows an upgrade dialog when the unregistered state does
 * not allow that output. For uploads, the settings of the queued render are remembered, so a later
 * click can reuse an identical file on disk. The fields process2upload and upType let the
 * batch-finished event start the matching YouTube or Facebook upload. fixPlayer, uploadPopup and
 * SetupDesktop must be supplied from outside before the flows that read them run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Microsoft.Win32;
using DraneNia.Tools;
using DraneNia.Core;
using static DraneNia.Core.Common;

using UploadServices;
using Facebook;

using DrareLio.Properties;
using DrareLio.Share;
using DrareLio.Tools;

namespace DrareLio
{
    /// <summary>
    /// Borderless form whose share panels all stay in Controls at once; only the panel at child
    /// index 0 is on top, so each handler switches screens by calling SetChildIndex(panel, 0).
    /// </summary>
    public class ShareWorkspace : System.Windows.Forms.Form
    {
        public new event SplitterEventHandler ResizeSplitter;
        public enum UploadType { Facebook, YouTube };

        #region private declarations

        /// <summary>
        /// Assigned from outside after construction; nearly every handler reads its MediaInfo,
        /// selection or player, so it must be set before any share button is used.
        /// </summary>
        public FixPlayer fixPlayer = null;
        /// <summary>
        /// Process-wide render queue; this form only adds items, starts rendering and listens to
        /// the batch-finished and terminated events it subscribes to in the constructor.
        /// </summary>
        private ProcessVideoEx processVideoEx = ProcessVideoEx.Instance;
        /// <summary>
        /// Null until SetupDesktop runs; SaveToDisk, CheckIfVideoIsAlreadyProcessed and the YouTube
        /// username helpers dereference it.
        /// </summary>
        private DesktopConfig desktopConfig = null;

        private ShareMain shareMain;
        private ShareSavePopup shareSave;
        private ShareYouTubePopup shareYouTube;
        private ShareEmailPopup shareEmail;
        // YouTube specific
        private YouTubeLoginForm youTubeLoginForm;
        /// <summary>
        /// Progress window shared by both upload services; assigned from outside and must be set
        /// before StartYouTubeUpload or StartFacebookUpload runs.
        /// </summary>
        public UploadProgressForm uploadPopup = null;
        //Facebook specific
        private ShareFacebookPopup shareFacebook = null;
        private ShareFacebookLoginForm facebookLoginForm = null;

        /// <summary>
        /// True only between queueing an upload render and that render's batch-finished or
        /// terminated event; it tells processVideo_ProcessingBatchFinished that the finished batch
        /// should be uploaded.
        /// </summary>
        private bool process2upload = false;
        /// <summary>
        /// Service the pending render is meant for; it is read only while process2upload is true.
        /// </summary>
        private UploadType upType;
        /// <summary>
        /// Config of the last render queued for an upload, kept so CheckIfVideoIsAlreadyProcessed
        /// can decide whether the file on disk still matches; save and email renders never update
        /// it.
        /// </summary>
        private ProcessVideo.ToolConfig toolConfig;
        /// <summary>
        /// Copy of the player's fix settings taken when that upload render was queued, so later
        /// edits in the player make the reuse comparison fail instead of changing the snapshot.
        /// </summary>
        private FixConfig fixConfig = new FixConfig();

        /// <summary>
        /// A single Facebook uploader that is reused for login and for every Facebook upload,
        /// whereas YouTube gets a fresh uploader per upload.
        /// </summary>
        private UploadServices.FacebookUploader FBuploader = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

        #endregion

        public ShareWorkspace ()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            // Create the layout of the data entry form, and add it to the form
            shareMain = new ShareMain();
            shareMain.Dock = DockStyle.Fill;
            shareMain.ButtonSaveClicked += new EventHandler(shareMain_ButtonSaveClicked);
            shareMain.ButtonEmailClicked += new EventHandler(shareMain_ButtonEmailClicked);
            shareMain.ButtonYouTubeClicked += new EventHandler(shareMain_ButtonYouTubeClicked);
            this.Controls.Add(shareMain);

            shareSave = new ShareSavePopup();
            shareSave.ButtonCancelClicked += new EventHandler(shareSave_ButtonCancelClicked);
            shareSave.ButtonSaveClicked += new EventHandler(shareSave_ButtonSaveClicked);
            shareSave.SetEmbedded(this);
            shareMain.ButtonFacebookClicked += new EventHandler(shareMain_ButtonFacebookClicked);
            this.Controls.Add(shareSave);

            shareYouTube = new ShareYouTubePopup();
            shareYouTube.fixPlayer = this.fixPlayer;
            shareYouTube.ButtonCancelClicked += new EventHandler(shareYouTube_ButtonCancelClicked);
            shareYouTube.ButtonUploadClicked += new EventHandler(shareYouTube_ButtonUploadClicked);
            shareYouTube.LinkChangeUserClicked += new EventHandler(shareYouTube_LinkChangeUserClicked);
            shareYouTube.LinkUsernameClicked += new EventHandler(shareYouTube_LinkUsernameClicked);
            shareYouTube.SetEmbedded(this);
            this.Controls.Add(shareYouTube);
            // Subscribed once for the form's lifetime; these two events drive the pending-upload
            // state held in process2upload and upType.
            processVideoEx.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
            processVideoEx.ProcessingTerminated += new ProcessVideoEventHandler(processVideo_ProcessingTerminated);

            // form for the YouTube login
            youTubeLoginForm = new YouTubeLoginForm();
            youTubeLoginForm.ButtonCancelClicked += new EventHandler(youTubeLoginForm_ButtonCancelClicked);
            youTubeLoginForm.ButtonNextClicked += new EventHandler(youTubeLoginForm_ButtonNextClicked);
            youTubeLoginForm.SetEmbedded(this);
            this.Controls.Add(youTubeLoginForm);

            // form for the email address
            shareEmail = new ShareEmailPopup();
            shareEmail.ButtonCancelClicked += new EventHandler(shareEmail_ButtonCancelClicked);
            shareEmail.ButtonSendClicked += new EventHandler(shareEmail_ButtonSendClicked);
            shareEmail.SetEmbedded(this);
            this.Controls.Add(shareEmail);

            shareFacebook = new ShareFacebookPopup();
            shareFacebook.ButtonUploadClicked += new EventHandler(shareFacebook_ButtonUploadClicked);
            shareFacebook.ButtonCancelClicked += new EventHandler(shareFacebook_ButtonCancelClicked);
            shareFacebook.LinkChangeUserClicked += new EventHandler(shareFacebook_LinkChangeUserClicked);
            shareFacebook.LinkUsernameClicked += new EventHandler(shareFacebook_LinkUsernameClicked);
            shareFacebook.SetEmbedded(this);
            this.Controls.Add(shareFacebook);

            facebookLoginForm = new ShareFacebookLoginForm();
            facebookLoginForm.ButtonNextClicked += new EventHandler(facebookLoginForm_ButtonNextClicked);
            facebookLoginForm.ButtonCancelClicked += new EventHandler(facebookLoginForm_ButtonCancelClicked);
            facebookLoginForm.SetEmbedded(this);
            this.Controls.Add(facebookLoginForm);

            // The same uploader object is handed to the Facebook login form, so a login there and
            // the uploads started here act on one instance.
            FBuploader = new UploadServices.FacebookUploader();
            FBuploader.ControlTarget = this;
            facebookLoginForm.uploader = FBuploader;
            FBuploader.setupBackgroundWorker();

            // Use this call to get the window to look correctly the first time
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void shareMain_ButtonYouTubeClicked (object sender, EventArgs e) 
        {
            // Login state lives on the login form and survives between visits; until it reports
            // success, the login panel is shown prefilled with the persisted username, or an empty
            // string when none is stored.
            if (!youTubeLoginForm.loginSuccessful) 
            {
                // reset default login info
                youTubeLoginForm.loginUsername = getYouTubeUserFromDesktopConfig();
                youTubeLoginForm.setFocusToTextBoxes();

                this.Controls.SetChildIndex(youTubeLoginForm, 0);
            } 
            else 
            {
                // The upload target is the source path with its extension replaced by
                // "_enhanced_youtube.wmv", e.g. D:\v\clip.mov gives
                // D:\v\clip_enhanced_youtube.wmv; the next two handlers build the same name, and
                // the reuse check compares against it.
                string srcFileName = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
                shareYouTube.ResetForm();
                shareYouTube.VideoFile = srcFileName;
                shareYouTube.InputFrameSize = fixPlayer.player.VideoSize;
                this.Controls.SetChildIndex(shareYouTube, 0);
            }
        }

        void youTubeLoginForm_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// Copies the credentials into the upload popup, where SetUploadParamsYouTube later reads
        /// them, shows the popup, and saves only the username to the desktop config.
        /// </summary>
        void youTubeLoginForm_ButtonNextClicked(object sender, EventArgs e)
        {
            // copy data over to the next form
            shareYouTube.User = youTubeLoginForm.loginUsername;
            shareYouTube.SetUserLabel();
            shareYouTube.Password = youTubeLoginForm.loginPassword;

            // set default values
            string srcFileName = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
            shareYouTube.VideoFile = srcFileName;
            shareYouTube.InputFrameSize = fixPlayer.player.VideoSize;
            shareYouTube.setFocusToTextBoxes();

            this.Controls.SetChildIndex(shareYouTube, 0);

            //persist login username to desktop config
            setYouTubeUserToDesktopConfig(youTubeLoginForm.loginUsername);
        }

        void shareYouTube_ButtonUploadClicked (object sender, EventArgs e) 
        {
            // Refused while the shared render queue is busy; the user is told to wait for the
            // current save to finish.
            if (processVideoEx.Busy())
            {
                MessageBox.Show(Localization.useString("strWaitSaving"), Application.ProductName);
                return;
            }

            string outputFileName = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_youtube.wmv";
            shareYouTube.VideoFile = outputFileName;
            Size frameSize = shareYouTube.SelectedFrameSize;

            // just upload if an enhanced file has already been created
            if (File.Exists(outputFileName) && CheckIfVideoIsAlreadyProcessed(this.toolConfig, fixConfig, frameSize, outputFileName))
            {
                StartYouTubeUpload();
                process2upload = false;
                return;
            }

            // Only a new render is limited: a selection range above 10 * 60 = 600 is rejected,
            // while an already rendered file is uploaded above regardless of length.
            if (fixPlayer.SelectionRange > 10 * 60)
            {
                MessageBox.Show(Localization.useString("strShareVideoLengthLimit_YT"));
                return;
            }

            // otherwise process a temp file first and then upload it to YouTube
            QualitySettings qualitySettings = setBestAvailableCompressor();
            ProcessVideo.ToolConfig toolConfig = SaveToDisk(outputFileName, frameSize, qualitySettings, false, false);
            // A null result means SaveToDisk showed the upgrade dialog or queued nothing; in that
            // case no state changes and the upload buttons stay enabled.
            if (toolConfig != null) {
                // Both upload buttons stay disabled while the render runs;
                // processVideo_ProcessingTerminated re-enables them.
                shareYouTube.disableUploadButton();
                shareFacebook.disableUploadButton();

                this.toolConfig = toolConfig;
                // This snapshot is taken after queueing and is used by the next reuse check.
                this.fixConfig = fixPlayer._fixConfig.Copy();
                this.upType = UploadType.YouTube;
                // From here on, processVideo_ProcessingBatchFinished calls StartYouTubeUpload once
                // the render batch completes.
                process2upload = true;
            }
        }        

        /// <summary>
        /// Clears the credentials and disables Next, so new credentials must be entered before the
        /// upload popup can be reached again through the login panel.
        /// </summary>
        void shareYouTube_LinkChangeUserClicked(object sender, EventArgs e)
        {
            // 1. reset the form with new values
            youTubeLoginForm.loginUsername = "";
            youTubeLoginForm.loginPassword = "";
            youTubeLoginForm.setFocusToTextBoxes();
            youTubeLoginForm.disableNextButton();

            // 2. show logon form
            this.Controls.SetChildIndex(youTubeLoginForm, 0);
        }

        void shareYouTube_LinkUsernameClicked(object sender, EventArgs e)
        {
            // Opens the page for the logged-in YouTube username in the default browser.
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.youtube.com/" + youTubeLoginForm.loginUsername);
        }

        void shareYouTube_ButtonCancelClicked (object sender, EventArgs e) 
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void shareMain_ButtonEmailClicked (object sender, EventArgs e) 
        {
            this.Controls.SetChildIndex(shareEmail, 0);
        }

        void shareEmail_ButtonSendClicked (object sender, EventArgs e) 
        {
            // The email copy always goes to the same "_enhanced_email.wmv" name beside the source,
            // so each send overwrites the previous one (and not the "_enhanced" file of a save).
            string srcFileName = Path.Combine(Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name), Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_email.wmv");

            // always save Email to WMV (Windows) at HighQuality and a 160x120 frame size
            Size frameSize = new Size(160, 120);
            QualitySettings qualitySettings = new QualitySettings(videoQuality.High); //must be before checking protection state!

            // The returned config serves only as a success signal: null means the upgrade dialog
            // was shown or nothing was queued, and then no email is sent.
            ProcessVideo.ToolConfig toolConfig = SaveToDisk(srcFileName, frameSize, qualitySettings, false, false);

            if (toolConfig != null)
                shareEmail.SendEmail(srcFileName, shareEmail.Email);
        }

        void shareEmail_ButtonCancelClicked (object sender, EventArgs e) 
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void shareFacebook_LinkUsernameClicked(object sender, EventArgs e)
        {
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.facebook.com/home.php?");
        }

        void shareFacebook_LinkChangeUserClicked(object sender, EventArgs e)
        {
        }

        void shareFacebook_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        /// <summary>
        /// Same flow as the YouTube upload, but with its own "_enhanced_facebook.wmv" name and a 20
        /// * 60 = 1200 selection limit, and only the Facebook button is disabled.
        /// </summary>
        void shareFacebook_ButtonUploadClicked(object sender, EventArgs e)
        {
            if (processVideoEx.Busy())
            {
                MessageBox.Show(Localization.useString("strWaitSaving"), Application.ProductName);
                return;
            }

            string outputFileName = Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name) + "\\" + Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name) + "_enhanced_facebook.wmv";

            Size frameSize = shareFacebook.SelectedFrameSize;
            
            // just upload if an enhanced file has already been created
            if (File.Exists(outputFileName) && CheckIfVideoIsAlreadyProcessed(this.toolConfig, fixConfig, frameSize, outputFileName))
            {
                // filename must be set before StartFacebookUpload, because SetUploadParamsFacebook
                // copies it into the uploader.
                shareFacebook.filename = outputFileName;
                StartFacebookUpload();
                process2upload = false;
                return;
            }

            if (fixPlayer.SelectionRange > 20 * 60)
            {
                MessageBox.Show(Localization.useString("strShareVideoLengthLimit_FB"));
                return;
            }
            // otherwise process a temp file first and then upload it to Facebook
            shareFacebook.filename = outputFileName;

            QualitySettings qualitySettings = new QualitySettings(videoQuality.High); //must be before checking protection state!

            ProcessVideo.ToolConfig toolConfig = SaveToDisk(outputFileName, frameSize, qualitySettings, false, false);
            if (toolConfig != null) {
                shareFacebook.disableUploadButton();

                this.toolConfig = toolConfig;
                this.fixConfig = fixPlayer._fixConfig.Copy();
                this.upType = UploadType.Facebook;
                process2upload = true;
            }
        }

        /// <summary>
        /// The shared uploader's loginSuccessful gates the login; when Login returns true, the
        /// upload popup is shown directly and facebookLoginForm is skipped.
        /// </summary>
        void shareMain_ButtonFacebookClicked (object sender, EventArgs e) 
        {
            if (FBuploader.loginSuccessful == false)
            {
                try
                {
                    // When Login returns false, nothing is shown and the main panel stays in
                    // front.
                    if (FBuploader.Login(null, null, true, null))
                    {
                        FBuploader.loginSuccessful = true;

                        // The extra video-upload permission is requested only when the uploader
                        // reports that it is needed.
                        if (FBuploader.permissionsNeeded())
                        {
                            Login.GetVideoUploadPermission(true, null);
                        }

                        // skip the next screen since the user has already logged in

                        //show upload screen - fill in defaults
                        shareFacebook.ResetForm();
                        shareFacebook.InputFrameSize = fixPlayer.player.VideoSize;
                        shareFacebook.Title = Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name);

                        this.Controls.SetChildIndex(shareFacebook, 0);
                        // RemoveLinks runs only on this fresh-login path; the already-logged-in
                        // branch below shows the popup without calling it.
                        shareFacebook.RemoveLinks();
                    }
                }
                catch (Exception ee)
                {
                    // Any failure during login or the permission request is shown, with the inner
                    // exception's message appended when there is one, and the main panel stays in
                    // front.
                    if (ee.InnerException != null)
                    {
                        MessageBox.Show(ee.Message + "\n" + ee.InnerException.Message);
                    }
                    else
                    {
                        MessageBox.Show(ee.Message);
                    }
                    return;
                }
            }
            else // user has already logged in
            {
                //show upload screen - fill in defaults
                shareFacebook.ResetForm();
                shareFacebook.InputFrameSize = fixPlayer.player.VideoSize;
                shareFacebook.Title = Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name);

                this.Controls.SetChildIndex(shareFacebook, 0);
            }
        }

        void facebookLoginForm_ButtonCancelClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        void facebookLoginForm_ButtonNextClicked(object sender, EventArgs e)
        {
            this.Controls.SetChildIndex(shareFacebook, 0);
        }

        void shareMain_ButtonSaveClicked (object sender, EventArgs e) 
        {
            shareSave.InputFrameSize = fixPlayer.player.VideoSize;
            shareSave.ResetForm(); // otherwise codec may be remain unlocked and you cannot reach higher quality levels

            // The suggested file name is built from the source folder, the source base name and
            // the popup's Format as it stands after the reset.
            shareSave.FileName = ProcessVideo.GetOutputFileName(Path.GetDirectoryName(fixPlayer.MediaInfo.Format.name), Path.GetFileNameWithoutExtension(fixPlayer.MediaInfo.Format.name), shareSave.Format);

            this.Controls.SetChildIndex(shareSave, 0);
        }

        void shareSave_ButtonSaveClicked (object sender, EventArgs e) 
        {
            // check for file existance
            string outputFileName = shareSave.FileName;
            // Declining the overwrite prompt returns before anything is queued; accepting lets the
            // render replace the existing file.
            if (File.Exists(outputFileName)) 
            {
                // Show an alert if the file we want to save too already exists
                string strSureReplace1 = Localization.useString("strSureReplace1");
                string strSureReplace2 = Localization.useString("strSureReplace2");
                string strSureReplace3 = Localization.useString("strSureReplace3");
                if (MessageBox.Show(strSureReplace1+" "+outputFileName+" "+strSureReplace2+"\n"+strSureReplace3, 
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) 
                    return;
            }

            // The returned config is ignored: a plain save never touches the pending-upload
            // fields, so it never triggers an upload.
            SaveToDisk(outputFileName, shareSave.SelectedFrameSize, shareSave.QualitySettings, shareSave.CompareMode, shareSave.Clean2xSuperRes);
        }
        void shareSave_ButtonCancelClicked (object sender, EventArgs e) 
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }
        /// <summary>
        /// Clears the pending upload so that a stopped render is not uploaded later, and re-enables
        /// both upload buttons that the upload handlers disabled.
        /// </summary>
        private void processVideo_ProcessingTerminated (object sender, ProcessVideoEventArgs eventArgs) 
        {
            process2upload = false;
            shareFacebook.enableUploadButton();
            shareYouTube.enableUploadButton();
        }

        /// <summary>
        /// Runs after every batch, including save and email renders; it starts an upload for upType
        /// only when process2upload is set, then clears the flag so the next batch does not upload
        /// again.
        /// </summary>
        private void processVideo_ProcessingBatchFinished (object sender, EventArgs e) 
        {
            if (process2upload) {
                if (upType == UploadType.YouTube)
                    StartYouTubeUpload();

                if (upType == UploadType.Facebook)
                    StartFacebookUpload();

                process2upload = false;
            }
        }

        private void StartYouTubeUpload () 
        {
            // A fresh uploader per upload, so Completed is attached to each instance exactly once.
            YouTubeUploader uploader = new YouTubeUploader();
            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();
            // SetUploadParamsYouTube is called outside the try below, so its login error
            // propagates to the caller, e.g. the batch-finished handler.
            SetUploadParamsYouTube(uploader);
            uploader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(uploader_Completed);

            try
            {
                FileInfo fileInfo = new FileInfo(uploader.File);
                // 1073741824 is 1024 * 1024 * 1024 bytes; any exception from FileInfo, such as one
                // for a missing or locked file, is swallowed and the upload goes ahead.
                if (fileInfo.Length > 1073741824) //larger than 1GB
                {
                    MessageBox.Show(Localization.useString("strShareVideoSizeLimit"));
                    shareYouTube.enableUploadButton();
                    return;
                }
            }
            catch (Exception)
            {
                //ignore error locking file, file could be locked by saving, it is ok to ignore here
            }

            // The progress form is wired to the uploader's events before Upload starts, then it is
            // restored and shown with the service image.
            uploadPopup.SetUploadEvents(uploader);
            uploadPopup.Minimized = false;
            uploader.Upload();
            uploadPopup.setImage(UploadProgressForm.UploadType.YouTube);
            uploadPopup.Show();
        }

        private void StartFacebookUpload()
        {
            // The shared uploader keeps its login state from shareMain_ButtonFacebookClicked.
            UploadServices.FacebookUploader uploader = FBuploader;

            shareFacebook.setUploadNotifications();
            shareYouTube.setUploadNotifications();

            SetUploadParamsFacebook(uploader);

            // Because the same uploader object serves every Facebook upload, Completed is attached
            // only while HasEvents is false.
            if (!uploader.HasEvents)
            {
                uploader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(uploader_Completed);
            }

            try
            {
                FileInfo fileInfo = new FileInfo(uploader.fileName);
                if (fileInfo.Length > 1073741824) //larger than 1GB
                {
                    MessageBox.Show(Localization.useString("strShareVideoSizeLimit"));
                    shareFacebook.enableUploadButton();
                    return;
                }
            }
            catch (Exception)
            {
                //ignore error locking file, file could be locked by saving, it is ok to ignore here
            }

            uploadPopup.SetUploadEvents(uploader);
            uploadPopup.Minimized = false;
            uploader.Upload();
            uploadPopup.setImage(UploadProgressForm.UploadType.Facebook);
            uploadPopup.Show();
        }

        /// <summary>
        /// Shared by both services: it clears the upload notifications on both popups, resets both
        /// forms only when there was no error, and reports a cancel with a warning box.
        /// </summary>
        private void uploader_Completed (object sender, RunWorkerCompletedEventArgs e) 
        {
            shareYouTube.removeUploadNotifications();
            shareFacebook.removeUploadNotifications();

            if (e.Error == null) 
            {
                shareYouTube.ResetForm();
                shareFacebook.ResetForm();
            }

            if (e.Cancelled) 
            {
                MessageBox.Show(Localization.useString("strUploadCanceled"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

		/// <summary>
		/// Throws a plain Exception unless both the user and the password are non-null; otherwise
		/// it copies the file, metadata, language and public flag from the popup.
		/// </summary>
		internal void SetUploadParamsYouTube (YouTubeUploader uploader) 
        {
            if (shareYouTube.User != null && shareYouTube.Password != null) 
            {
                uploader.Username = shareYouTube.User;
                uploader.Password = shareYouTube.Password;
            } 
            else 
            {
                throw new Exception("login error");
            }
            uploader.File = shareYouTube.VideoFile;
            uploader.setVideoParameters(shareYouTube.Title, shareYouTube.Description, shareYouTube.CategoryProperty, shareYouTube.Tags);
            uploader.setAdditionalParameters(shareYouTube.Language, shareYouTube.CheckedPublic);
        }

        /// <summary>
        /// Copies only the file name, title and description; the login state stays on the shared
        /// uploader.
        /// </summary>
        internal void SetUploadParamsFacebook(FacebookUploader uploader)
        {
            uploader.fileName = shareFacebook.filename;
            uploader.title = shareFacebook.Title;
            uploader.description = shareFacebook.Description;
        }

        /// <summary>
        /// Queues one render of the player's current selection and returns its config, or returns
        /// null when the unregistered state requires an upgrade or the queue ends up empty.
        /// </summary>
        ProcessVideo.ToolConfig SaveToDisk (string outputFileName,
                                            Size frameSize,
                                            QualitySettings qualitySettings,
                                            bool compareMode,
                                            bool clean2xSuperRes)
        {
            // is this is only a preview of the encoder then don't lock it
            if (Protection.State != Protection.Type.MDSP_REGISTERED)
            {
                // A frame height of 0 keeps the source size, so the player's height is used
                // instead; e.g. 0 with a 1080-high source gives canUseHD true, while a 480 height
                // gives false.
                int intHeight = (frameSize.Height == 0) ? fixPlayer.player.VideoSize.Height : frameSize.Height;
                bool canUseHD = (intHeight > 576);
                bool priorityToSize = false;
                // priorityToSize is always false here, so in the unregistered state the upgrade
                // dialog appears when registered-only filters are active, the height exceeds 576,
                // or clean2xSuperRes was requested, and nothing is queued.
                bool outputSizeRequiresUpgrade = ((fixPlayer._fixConfig.HasRegFilters == true) || canUseHD || priorityToSize || clean2xSuperRes);

                if (outputSizeRequiresUpgrade)
                {
                    bool clean = (fixPlayer._fixConfig.clean == true);
                    bool vintage = (fixPlayer._fixConfig.vintage == true);
                    SaveUpgradeForm saveFormat = new SaveUpgradeForm(priorityToSize, canUseHD, clean, vintage, clean2xSuperRes);
                    saveFormat.ShowDialog();
                    return null;
                }
            }

            ProcessVideo.ToolConfig toolConfig = new ProcessVideo.ToolConfig();
            toolConfig.inputFile = fixPlayer.MediaInfo.Format.name;
            toolConfig.useGPU = desktopConfig.useGPU;
            // Start and end come from the player's current selection, so the render covers only
            // the selected range.
            toolConfig.startTimestamp = fixPlayer.SelectionStart;
            toolConfig.endTimestamp = fixPlayer.SelectionEnd;
            toolConfig.duration = fixPlayer.MediaInfo.Format.duration;
            toolConfig.outputFile = outputFileName;
            toolConfig.frameSize = frameSize;
            toolConfig.qualitySettings = qualitySettings;
            // The desktop mediaLooksPriority is written into the qualitySettings object after that
            // object is attached to the config.
            toolConfig.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
            toolConfig.compareMode = compareMode;
            toolConfig.videoAspect = new SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight);
            toolConfig.CUDADeviceId = desktopConfig.CUDADeviceId;

            // The fix settings are copied so the queued item is unaffected by later edits in the
            // player.
            FixConfig fixConfig = fixPlayer._fixConfig.Copy();
            fixConfig.clean2xSuperRes = clean2xSuperRes;

            // Unregistered renders that pass the dialog check still get clean, vintage and
            // super-resolution forced off.
            if (Protection.State != Protection.Type.MDSP_REGISTERED)
            {
                fixConfig.clean = false;
                fixConfig.vintage = false;
                fixConfig.clean2xSuperRes = false;
            }

            processVideoEx.AddItem(new ProcessVideoItem(toolConfig, fixConfig));

            // The config is returned only when the queue holds at least one item; the player is
            // paused, and Render is called only when the queue is idle.
            if (processVideoEx.ItemCount > 0)
            {
                fixPlayer.Pause();
                if (!processVideoEx.Busy())
                    processVideoEx.Render();

                return toolConfig;
            }

            return null;
        }

        /// <summary>
        /// Reports whether the last upload render matches the current input file, GPU choice,
        /// selection bounds, requested frame size, output file (one per upload type) and fix
        /// settings. It returns false while no upload render has been queued yet, because the
        /// toolConfig field is still null then.
        /// </summary>
        private bool CheckIfVideoIsAlreadyProcessed(ProcessVideo.ToolConfig toolConfig, FixConfig fixConfig, Size frameSize, string outputFile)
        {
            if (toolConfig == null) return false;
            if (fixConfig == null) return false;

            bool isSameVideoSettings = (toolConfig.inputFile == fixPlayer.MediaInfo.Format.name &&
                             toolConfig.useGPU == desktopConfig.useGPU &&
                             toolConfig.startTimestamp == fixPlayer.SelectionStart &&
                             toolConfig.endTimestamp == fixPlayer.SelectionEnd &&
                             toolConfig.frameSize == frameSize &&
                             toolConfig.outputFile == outputFile);

            // Any change to the player's fix settings since the snapshot makes Equal fail and
            // forces a new render.
            bool isSameFixSettings = fixConfig.Equal(fixPlayer._fixConfig);

            if (isSameVideoSettings && isSameFixSettings) return true;

            return false;
        }

        /// <summary>
        /// Returns plain High quality settings, which the YouTube upload render uses.
        /// </summary>
        private static QualitySettings setBestAvailableCompressor()
        {
            QualitySettings qsDIVX, qsXVID, qsMJPG;
            qsDIVX = new QualitySettings(videoQuality.High, videoCompression.DIVX, audioCompression.MP3);
            qsXVID = new QualitySettings(videoQuality.High, videoCompression.XVID, audioCompression.MP3);
            qsMJPG = new QualitySettings(videoQuality.High, videoCompression.MJPG, audioCompression.PCM);

            return new QualitySettings(videoQuality.High);
        }

        /// <summary>
        /// Must be called before any save, upload or YouTube login, since those flows read
        /// desktopConfig.
        /// </summary>
        public void SetupDesktop (DesktopConfig desktopConfig) {
            this.desktopConfig = desktopConfig;
        }

        public void ShowMain()
        {
            this.Controls.SetChildIndex(shareMain, 0);
        }

        public string getYouTubeUserFromDesktopConfig()
        {
            return desktopConfig.youTubeUser ?? "";
        }

        /// <summary>
        /// Stores the username in the desktop config object and always returns true.
        /// </summary>
        public bool setYouTubeUserToDesktopConfig(string username)
        {
            desktopConfig.youTubeUser = username;
            return true;
        }

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release the
        /// controls it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup of a borderless 355x266 form; the constructor adds the share panels after
        /// this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // ShareWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShareWorkspace";
            this.Text = "ShareWorkspace";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
