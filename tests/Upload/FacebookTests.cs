using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Facebook;
using UploadServices;
using Xunit;

namespace Tests.Upload
{
    [Collection("Upload")]
    public class FacebookTests
    {
        private readonly UploadServerFixture server;

        public FacebookTests(UploadServerFixture server)
        {
            this.server = server;
        }

        // The Share tab's login (createToken, login dialog, getSession, permission), with the blank
        // login dialog closed by a timer as a user would close it.
        private static FacebookUploader LogIn(out bool loggedIn)
        {
            FacebookUploader uploader = new FacebookUploader();
            using (Timer closer = new Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (LoginForm form in Application.OpenForms.OfType<LoginForm>().ToList())
                    {
                        form.Close();
                    }
                };
                closer.Start();
                loggedIn = uploader.Login(null, null, true, null);
            }
            return uploader;
        }

        [Fact]
        public void Login_gets_a_session_with_upload_permission()
        {
            server.Run(LoginJob);
        }

        static void LoginJob(string folder)
        {
            bool loggedIn;
            FacebookUploader uploader = LogIn(out loggedIn);

            Assert.True(loggedIn);
            Assert.False(uploader.permissionsNeeded());
        }

        [Fact]
        public void Upload_reaches_the_server_with_title_description_and_progress()
        {
            server.Run(UploadJob);
        }

        static void UploadJob(string folder)
        {
            bool loggedIn;
            FacebookUploader uploader = LogIn(out loggedIn);
            string file = UploadServerFixture.MakeFile(folder, "fb-clip.wmv", 100 * 1024);
            uploader.setupBackgroundWorker();
            uploader.fileName = file;
            uploader.title = "Holiday";
            uploader.description = "At the sea";
            List<int> progress = new List<int>();
            RunWorkerCompletedEventArgs completed = null;
            uploader.ProgressChanged += delegate(object s, ProgressChangedEventArgs e) { progress.Add(e.ProgressPercentage); };
            uploader.Completed += delegate(object s, RunWorkerCompletedEventArgs e) { completed = e; };

            UploadServerFixture.OnUiThread(uploader.Upload, () => completed != null);

            Assert.Null(completed.Error);
            Assert.False(completed.Cancelled);
            Assert.Contains("<vid>", uploader.Response);
            string kept = Assert.Single(UploadServerFixture.Kept(folder, "facebook", "fb-clip.wmv"));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(kept));
            string fields = File.ReadAllText(Path.Combine(Path.GetDirectoryName(kept), "fields.txt"));
            Assert.Contains("title=Holiday\n", fields);
            Assert.Contains("description=At the sea\n", fields);
            Assert.NotEmpty(progress);
            Assert.Equal(progress.OrderBy(p => p), progress);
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
                Assert.Throws<Exception>(() => Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" } }));
            }
            finally
            {
                Web.Secret = secret;
            }
        }
    }
}
