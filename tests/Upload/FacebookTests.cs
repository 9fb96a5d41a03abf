/*
 * Runs the Facebook client against the upload server that the Upload collection fixture provides;
 * each test hands a static job to server.Run, which supplies a folder. The jobs change the Web
 * class's static secret, address or application key to provoke a refusal. They restore those
 * values in finally blocks, because every later call shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Facebook;
using UploadServices;
using Xunit;
using static Tests.Ui;

namespace Tests.Upload
{
    /// <summary>
    /// xUnit injects the collection's shared UploadServerFixture through the constructor.
    /// </summary>
    [Collection("Upload")]
    public class FacebookTests
    {
        private readonly UploadServerFixture server;

        public FacebookTests(UploadServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void Calls_are_signed_over_raw_values_with_the_app_secret()
        {
            server.Run(SignatureJob);
        }

        static void SignatureJob(string folder)
        {
            // A value that needs URL encoding is signed as it is: the server's check passes.
            string token = Login.StripSingleResult(Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" }, { "note", "a b&c=é+" } }));
            Assert.NotEmpty(token);

            // Signed with another secret: refused, and the error answer throws.
            string secret = Web.Secret;
            Web.Secret = "not the secret";
            try
            {
                // Exactly System.Exception is expected, not a subclass.
                Assert.Throws<Exception>(() => Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" } }));
            }
            finally
            {
                Web.Secret = secret;
            }
        }

        [Fact]
        public void Login_that_gets_no_session_throws_with_the_reason()
        {
            server.Run(FailedLoginJob);
        }

        static void FailedLoginJob(string folder)
        {
            // The service's address answers with an HTTP error, as the Share tab's catch expects.
            string apiUrl = Web.ApiUrl;
            Web.ApiUrl = apiUrl.Replace("restserver.php", "missing.php");
            try
            {
                // ThrowsAny accepts any exception type, but its inner exception must be exactly a
                // WebException.
                Exception e = Assert.ThrowsAny<Exception>(() => new FacebookUploader().Login(null, null, true, null));
                Assert.IsType<WebException>(e.InnerException);
            }
            finally
            {
                Web.ApiUrl = apiUrl;
            }
        }

        [Fact]
        public void Upload_keeps_an_accented_title_and_completes_with_an_error_answer()
        {
            server.Run(UploadJob);
        }

        static void UploadJob(string folder)
        {
            // The Share tab's login, with the blank login dialog closed as a user would close it.
            FacebookUploader uploader = new FacebookUploader();
            // While Login's dialog runs, a Windows Forms timer ticks on this thread every 100 ms
            // and closes any open LoginForm. ToList copies the list first, because closing a form
            // changes OpenForms.
            using (Timer closer = new Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (LoginForm form in Application.OpenForms.OfType<LoginForm>().ToList())
                        form.Close();
                };
                closer.Start();
                Assert.True(uploader.Login(null, null, true, null));
            }
            // Must run before Upload. Completed is subscribed before the first Upload so that its
            // result is caught.
            uploader.setupBackgroundWorker();
            uploader.fileName = Path.Combine(folder, "café_enhanced_facebook.wmv");
            File.WriteAllBytes(uploader.fileName, new byte[10000]);
            uploader.title = "café";
            RunWorkerCompletedEventArgs completed = null;
            uploader.Completed += delegate(object s, RunWorkerCompletedEventArgs e) { completed = e; };

            uploader.Upload();
            PumpUntil(() => completed != null);
            Assert.Null(completed.Error);
            // Exactly one file is kept under that name, and the fields recorded beside it carry
            // the accented title unchanged.
            string kept = Assert.Single(UploadServerFixture.Kept(folder, "facebook", "café_enhanced_facebook.wmv"));
            Assert.Contains("title=café\n", File.ReadAllText(Path.Combine(Path.GetDirectoryName(kept), "fields.txt")));

            // The service answers with an error (here the app key is refused).
            completed = null;
            string key = Web.ApplicationKey;
            Web.ApplicationKey = "not the key";
            try
            {
                // With the refused key the upload still completes, and the error arrives through
                // Completed instead of being thrown.
                uploader.Upload();
                PumpUntil(() => completed != null);
            }
            finally
            {
                Web.ApplicationKey = key;
            }
            Assert.Contains("Invalid API key", completed.Error.Message);
        }
    }
}
