using System.ComponentModel;
using System.IO;
using UploadServices;
using Xunit;

namespace Tests.Upload
{
    [Collection("Upload")]
    public class YouTubeTests
    {
        private readonly UploadServerFixture server;

        public YouTubeTests(UploadServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void Login_is_refused_with_a_wrong_password_and_accepted_with_the_right_one()
        {
            server.Run(LoginJob);
        }

        static void LoginJob(string folder)
        {
            Assert.False(new YouTubeUploader().Login("alice", "wrong"));
            Assert.True(new YouTubeUploader().Login("alice", "secret"));
        }

        private static YouTubeUploader Uploader(string file)
        {
            YouTubeUploader uploader = new YouTubeUploader();
            uploader.Username = "alice";
            uploader.Password = "secret";
            uploader.File = file;
            uploader.setVideoParameters("Birthday", "Cake time", "People", "/family party");
            uploader.setAdditionalParameters("en", false);
            return uploader;
        }

        [Fact]
        public void Upload_completes_with_the_file_and_its_entry_on_the_server()
        {
            server.Run(UploadJob);
        }

        static void UploadJob(string folder)
        {
            string file = UploadServerFixture.MakeFile(folder, "yt-clip.wmv", 300 * 1024);
            YouTubeUploader uploader = Uploader(file);
            int progress = -1;
            RunWorkerCompletedEventArgs completed = null;
            uploader.ProgressChanged += delegate(object s, ProgressChangedEventArgs e) { progress = e.ProgressPercentage; };
            uploader.Completed += delegate(object s, RunWorkerCompletedEventArgs e) { completed = e; };

            UploadServerFixture.OnUiThread(uploader.Upload, () => completed != null);

            Assert.Null(completed.Error);
            Assert.False(completed.Cancelled);
            Assert.Equal(100, progress);
            string kept = Assert.Single(UploadServerFixture.Kept(folder, "youtube", "yt-clip.wmv"));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(kept));
            string entry = File.ReadAllText(Path.Combine(Path.GetDirectoryName(kept), "entry.xml"));
            Assert.Contains(">Birthday</media:title>", entry);
            Assert.Contains(">Cake time</media:description>", entry);
            Assert.Contains(">family, party, </media:keywords>", entry);
            Assert.Contains("<yt:private", entry);
        }

        [Fact]
        public void Cancelled_upload_completes_as_cancelled_and_leaves_nothing()
        {
            server.Run(CancelJob);
        }

        static void CancelJob(string folder)
        {
            YouTubeUploader uploader = Uploader(UploadServerFixture.MakeFile(folder, "yt-cancelled.wmv", 300 * 1024));
            RunWorkerCompletedEventArgs completed = null;
            uploader.Completed += delegate(object s, RunWorkerCompletedEventArgs e) { completed = e; };

            UploadServerFixture.OnUiThread(delegate { uploader.Upload(); uploader.Cancel(); }, () => completed != null);

            Assert.True(completed.Cancelled);
            Assert.Empty(UploadServerFixture.Kept(folder, "youtube", "yt-cancelled.wmv"));
        }
    }
}
