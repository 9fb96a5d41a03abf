/*
 * Uploads one video file to YouTube through the GData client and reports its start, progress and
 * completion through the Uploader base class. Callers set credentials, file path and metadata
 * through the properties or the two setter methods, then call Upload. Upload builds a fresh
 * service, wires its async events to the handlers here, assembles a YouTubeEntry and starts
 * InsertAsync with a UserState token kept in a field. Cancel passes that same token back to the
 * service. Login checks credentials on its own service instance by requesting a ClientLogin token.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Threading;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.GData.Extensions.MediaRss;
using Google.GData.Extensions.AppControl;
using Google.GData.YouTube;

namespace UploadServices
{
    public class YouTubeUploader : Uploader
    {
        /// <summary>
        /// Passed, together with developerKey, to every YouTubeService that Login and Upload
        /// create.
        /// </summary>
        public String appName = "TestaccountforGD";
        public String developerKey = "YOUR_DEVELOPER_KEY";

        private YouTubeService service;

        /// <summary>
        /// Token object handed to InsertAsync and CancelAsync so that both calls refer to the same
        /// operation; Upload sets only opType.
        /// </summary>
        public class UserState 
        {  
            public int counter;
            public string filename;
            public string foldername;
            public OperationType opType;
            public YouTubeFeed feed;
            public enum OperationType { upload, wait };
        }

        private string _username;
        private string _password;
        private string _fileToUpload;

        private string _title;
        private string _description;
        private string _category;
        private string _tags;

        private string _language;
        /// <summary>
        /// Inverted when the entry is built, so false marks the video private.
        /// </summary>
        public bool public_check;

        private UserState ut;

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string File
        {
            get { return _fileToUpload; }
            set { _fileToUpload = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Turns the raw tag text into a comma-separated list. TrimStart strips the listed
        /// characters only from the front. For example, "\"cats dogs,fun" loses its leading quote,
        /// splits into cats, dogs and fun, and becomes "cats, dogs, fun, " with a trailing
        /// separator. Empty or separator-only input yields "". A null tags argument throws at
        /// TrimStart.
        /// </summary>
        public void setVideoParameters(string title, string description, string category, string tags)
        {
            _title = title;
            _description = description;
            _category = category;
            char[] trimchars = { '\\', '/', '*', '\"', '\'', '<', '>', '|' };
            tags = tags.TrimStart(trimchars);
            String result = "";
            char[] sepchar = {' ','.',',',';'};
            String[] input = tags.Split(sepchar,StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in input)
            {
                result += str + ", ";
            }
            _tags = result;
        }

        public void setAdditionalParameters(string language, bool public_check)
        {
            _language = language;
            this.public_check = public_check;
        }

        /// <summary>
        /// Returns false only when the service hands back a null token. This service has no async
        /// handlers attached, so Upload still builds its own.
        /// </summary>
        public bool Login(string username, string password)
        {
            string token = null;
            service = new YouTubeService(appName, developerKey);
            service.Credentials = new GDataCredentials(username, password);
            GDataRequestFactory requestFactory =
                service.RequestFactory as GDataRequestFactory;
            requestFactory.Timeout = 1000000;
            token = service.QueryClientLoginToken();
            service.SetAuthenticationToken(token);
            if (token == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Repackages the GData result as RunWorkerCompletedEventArgs with a null result, passing
        /// on the error and cancelled flags for the base class's completion event.
        /// </summary>
        void service_AsyncOperationCompleted(object sender, AsyncOperationCompletedEventArgs e)
        {
            OnCompleted(new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
        }

        void service_AsyncOperationProgress(object sender, AsyncOperationProgressEventArgs e)
        {
            if (service != null)
                OnProgressChanged(e.ProgressPercentage);
        }

        /// <summary>
        /// The timeout is raised to Int32.MaxValue so that long uploads are not cut off by the
        /// request timeout.
        /// </summary>
        public override void Upload()
        {
            service = new YouTubeService(appName, developerKey);
            service.AsyncOperationProgress += new AsyncOperationProgressEventHandler(service_AsyncOperationProgress);
            service.AsyncOperationCompleted += new AsyncOperationCompletedEventHandler(service_AsyncOperationCompleted);

            service.Credentials = new GDataCredentials(_username, _password);

            GDataRequestFactory requestFactory =
                service.RequestFactory as GDataRequestFactory;
            requestFactory.Timeout = Int32.MaxValue;

            YouTubeEntry newEntry = new YouTubeEntry();
           
            // Set the title and description of the video
            newEntry.Media = new Google.GData.YouTube.MediaGroup();

            newEntry.Media.Description = new MediaDescription(Description);
            newEntry.Media.Title = new MediaTitle(Title);
            
            MediaCategory category = new MediaCategory(Category);
            // Tags the category with YouTube's category scheme so the service can interpret the
            // category value.
            category.Attributes["scheme"] = "http://gdata.youtube.com/schemas/2007/categories.cat";
            newEntry.Media.Categories.Add(category);

            newEntry.Media.Keywords = new MediaKeywords(Tags);
            newEntry.Language = _language;
            newEntry.Private = !public_check;

            // Set the video file
            newEntry.MediaSource = new MediaFileSource(_fileToUpload, "video/avi");

            // Upload the video to YouTube. This may take a while...
            ut = new UserState();
            // ut is stored in a field rather than a local because Cancel must pass the same object
            // to CancelAsync.
            ut.opType = UserState.OperationType.upload;

            // OnStarted is raised before the async insert begins, so listeners see the start
            // before any progress events. The user's name and "/uploads" are appended to the
            // address returned by ServiceAddress.Of.
            OnStarted();
            service.InsertAsync(new Uri(ServiceAddress.Of("http://uploads.gdata.youtube.com/feeds/api/users/") + _username + "/uploads"), newEntry, ut);
        }

        /// <summary>
        /// Does nothing before Login or Upload has created a service. After only Login has run, ut
        /// is still null when it is passed to CancelAsync.
        /// </summary>
        public override void Cancel()
        {
            if (service != null)
            {
                service.CancelAsync(ut);
            }
        }
    }
}
