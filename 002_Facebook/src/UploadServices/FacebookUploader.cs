/*
 * Adapts Facebook.API to the Uploader base. Login creates the API session, and
 * setupBackgroundWorker must run before Upload or Cancel because both use the worker; Upload
 * raises Started and runs the transfer on the worker. During the transfer, progress from the
 * static Facebook.Web event is relayed to the base ProgressChanged event. The worker's completion
 * goes to Completed, with Cancelled set when the upload returned "canceled".
 */
using Google.GData.Client;
using Google.GData.Extensions.MediaRss;
using Google.GData.YouTube;
using System.ComponentModel;
using System.Windows.Forms;

namespace UploadServices
{
    /// <summary>
    /// Facebook Uploader class
    /// </summary>
    public class FacebookUploader : Uploader
    {
        #region Private Members

        Facebook.API fbi;

        public string fileName;
        public string Response;
        public string title;
        public string description;
        
        public bool loginSuccessful;
        // Background worker
        private BackgroundWorker backgroundWorker;

        #endregion

        public bool Login(string email, string pass, bool browserVisible, Form owner)
        {

             // The API constructor throws when login fails, so the false branch runs only if a
             // session came back with a null secret.
             fbi = new Facebook.API(email, pass, browserVisible, owner);

            if (fbi.session_secret != null)
            {
                loginSuccessful = true;
                return true;
            }
            else
            {
                loginSuccessful = false;
                return false;
            }
        }

        public void setupBackgroundWorker()
        {
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            // Cancellation support has to be enabled, or the CancelAsync call in Cancel throws.
            backgroundWorker.WorkerSupportsCancellation = true;
        }

        #region Upload

        public override void Upload()
        {
            OnStarted();
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnCompleted(e);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Subscribed only for the duration of this upload; the finally block removes it even
            // when UploadTheVideo throws, and a new delegate removes it because delegates compare
            // by target and method.
            Facebook.Web.ProgressChanged += new ProgressChangedEventHandler(Web_ProgressChanged);
            try
            {
                Response = Facebook.Web.UploadTheVideo(fbi.session_key, fbi.session_secret, fileName, title, description, backgroundWorker);
            }
            finally
            {
                Facebook.Web.ProgressChanged -= new ProgressChangedEventHandler(Web_ProgressChanged);
            }

            // "canceled" covers both a user cancellation and a failed chunk write; both set
            // e.Cancel, so Completed reports Cancelled, while an exception from UploadTheVideo
            // reaches it as e.Error.
            if (Response == "canceled")
            {
                e.Cancel = true;
                return;
            }else{
                e.Cancel = false;
            }
        }

        void Web_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e.ProgressPercentage);
        }

        #endregion

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the upload loop checks after its next
        /// full chunk.
        /// </summary>
        public override void Cancel()
        {
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Response has to be set by a finished upload before this call, because parseXMLResponse
        /// calls Contains on it.
        /// </summary>
        internal string ParseResponse()
        {
            return fbi.parseXMLResponse(Response);
        }

        /// <summary>
        /// Simply the inverse of the flag computed at login.
        /// </summary>
        public bool permissionsNeeded()
        {
            if (fbi.videoUploadPermission)
                return false;
            else
                return true;
        }
    }
}
