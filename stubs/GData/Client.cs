// Stand-in for the outside library Google GData (.NET client), namespace Google.GData.Client: the
// credentials, request settings, media source, entry base and the service with ClientLogin and the
// asynchronous upload, doing the real work over HTTP. Only the members the uploaders call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace Google.GData.Client
{
    public class GDataCredentials
    {
        public string Username;
        public string Password;

        public GDataCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }
    }

    /// <summary>Settings of the service's HTTP requests.</summary>
    public class GDataRequestFactory
    {
        /// <summary>Request timeout in milliseconds.</summary>
        public int Timeout = 100000;
    }

    /// <summary>A file sent with an entry, with its content type.</summary>
    public class MediaFileSource
    {
        public string Name;
        public string ContentType;

        public MediaFileSource(string fileName, string contentType)
        {
            Name = fileName;
            ContentType = contentType;
        }

        public Stream GetDataStream()
        {
            return File.OpenRead(Name);
        }
    }

    /// <summary>An Atom entry as it is posted to a feed.</summary>
    public abstract class AtomEntry
    {
        public const string AtomNamespace = "http://www.w3.org/2005/Atom";

        /// <summary>xml:lang of the entry; null leaves it out.</summary>
        public string Language;
        /// <summary>The file posted with the entry (multipart/related), or null.</summary>
        public MediaFileSource MediaSource;

        public void SaveToXml(XmlWriter writer)
        {
            writer.WriteStartElement("entry", AtomNamespace);
            if (Language != null)
            {
                writer.WriteAttributeString("xml", "lang", null, Language);
            }
            SaveContent(writer);
            writer.WriteEndElement();
        }

        protected abstract void SaveContent(XmlWriter writer);
    }

    public class AsyncOperationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AsyncOperationCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }

    public delegate void AsyncOperationCompletedEventHandler(object sender, AsyncOperationCompletedEventArgs e);

    public class AsyncOperationProgressEventArgs : ProgressChangedEventArgs
    {
        public AsyncOperationProgressEventArgs(int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
        }
    }

    public delegate void AsyncOperationProgressEventHandler(object sender, AsyncOperationProgressEventArgs e);

    /// <summary>
    /// A GData service: signs in with ClientLogin and posts entries with their file. Without a token
    /// InsertAsync signs in with the Credentials first. The events reach the thread that called
    /// InsertAsync (its synchronization context).
    /// </summary>
    public class Service
    {
        /// <summary>ClientLogin address; the appSettings key "UploadServer" of the program's .config
        /// points it at another server (scheme, host and port replaced, path kept).</summary>
        public const string ClientLoginUrl = "https://www.google.com/accounts/ClientLogin";

        private const int ChunkSize = 16 * 1024;

        private readonly string serviceName;
        private readonly string applicationName;
        private string authToken;
        private readonly Dictionary<object, Insertion> running = new Dictionary<object, Insertion>();

        public GDataCredentials Credentials;
        public GDataRequestFactory RequestFactory = new GDataRequestFactory();
        /// <summary>Extra headers sent with every upload (e.g. the developer key).</summary>
        protected readonly Dictionary<string, string> Headers = new Dictionary<string, string>();

        public event AsyncOperationProgressEventHandler AsyncOperationProgress;
        public event AsyncOperationCompletedEventHandler AsyncOperationCompleted;

        private class Insertion
        {
            public AsyncOperation operation;
            public HttpWebRequest request;
            public volatile bool cancelled;
        }

        public Service(string serviceName, string applicationName)
        {
            this.serviceName = serviceName;
            this.applicationName = applicationName;
        }

        internal static string ServerAddress(string address)
        {
            string server = ConfigurationManager.AppSettings["UploadServer"];
            if (string.IsNullOrEmpty(server))
            {
                return address;
            }
            return server.TrimEnd('/') + address.Substring(address.IndexOf('/', address.IndexOf("://") + 3));
        }

        /// <summary>Posts the Credentials to ClientLogin and returns the Auth token, or null when
        /// the server refuses them (403).</summary>
        public string QueryClientLoginToken()
        {
            string form = "accountType=HOSTED_OR_GOOGLE"
                + "&Email=" + HttpUtility.UrlEncode(Credentials.Username)
                + "&Passwd=" + HttpUtility.UrlEncode(Credentials.Password)
                + "&service=" + HttpUtility.UrlEncode(serviceName)
                + "&source=" + HttpUtility.UrlEncode(applicationName);
            byte[] body = Encoding.UTF8.GetBytes(form);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServerAddress(ClientLoginUrl));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = RequestFactory.Timeout;
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.StartsWith("Auth="))
                        {
                            return line.Substring(5);
                        }
                    }
                }
            }
            catch (WebException e)
            {
                HttpWebResponse answer = e.Response as HttpWebResponse;
                if (answer == null || answer.StatusCode != HttpStatusCode.Forbidden)
                {
                    throw;
                }
            }
            return null;
        }

        public void SetAuthenticationToken(string token)
        {
            authToken = token;
        }

        /// <summary>Posts the entry and its MediaSource to feedUri on a background thread, raising
        /// AsyncOperationProgress and then AsyncOperationCompleted. userData names the operation for
        /// CancelAsync.</summary>
        public void InsertAsync(Uri feedUri, AtomEntry entry, object userData)
        {
            Insertion insertion = new Insertion();
            insertion.operation = AsyncOperationManager.CreateOperation(userData);
            lock (running)
            {
                running[userData] = insertion;
            }
            Thread thread = new Thread(delegate() { Insert(feedUri, entry, insertion); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops the operation started with userData; it completes with Cancelled.</summary>
        public void CancelAsync(object userData)
        {
            Insertion insertion;
            lock (running)
            {
                if (!running.TryGetValue(userData, out insertion))
                {
                    return;
                }
                insertion.cancelled = true;
            }
            if (insertion.request != null)
            {
                insertion.request.Abort();
            }
        }

        private void Insert(Uri feedUri, AtomEntry entry, Insertion insertion)
        {
            Exception error = null;
            try
            {
                if (authToken == null)
                {
                    SetAuthenticationToken(QueryClientLoginToken());
                    if (authToken == null)
                    {
                        throw new Exception("Invalid credentials");
                    }
                }

                string boundary = "END_OF_PART_" + DateTime.Now.Ticks.ToString("x");
                StringBuilder head = new StringBuilder();
                head.Append("--").Append(boundary).Append("\r\n");
                head.Append("Content-Type: application/atom+xml; charset=UTF-8\r\n\r\n");
                StringWriter xml = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    entry.SaveToXml(writer);
                }
                head.Append(xml.ToString()).Append("\r\n");
                head.Append("--").Append(boundary).Append("\r\n");
                head.Append("Content-Type: ").Append(entry.MediaSource.ContentType).Append("\r\n");
                head.Append("Content-Transfer-Encoding: binary\r\n\r\n");
                byte[] before = Encoding.UTF8.GetBytes(head.ToString());
                byte[] after = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                using (Stream file = entry.MediaSource.GetDataStream())
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(feedUri);
                    request.Method = "POST";
                    request.ContentType = "multipart/related; boundary=\"" + boundary + "\"";
                    request.Headers["Authorization"] = "GoogleLogin auth=" + authToken;
                    request.Headers["GData-Version"] = "2";
                    request.Headers["Slug"] = Path.GetFileName(entry.MediaSource.Name);
                    foreach (KeyValuePair<string, string> header in Headers)
                    {
                        request.Headers[header.Key] = header.Value;
                    }
                    request.Timeout = RequestFactory.Timeout;
                    request.ReadWriteTimeout = RequestFactory.Timeout;
                    request.KeepAlive = false;
                    request.AllowWriteStreamBuffering = false;
                    request.ContentLength = before.Length + file.Length + after.Length;
                    insertion.request = request;
                    if (insertion.cancelled)
                    {
                        return;
                    }

                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(before, 0, before.Length);
                        byte[] buffer = new byte[ChunkSize];
                        long sent = 0;
                        int percent = -1;
                        int read;
                        while (!insertion.cancelled && (read = file.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            stream.Write(buffer, 0, read);
                            sent += read;
                            if ((int)(sent * 100 / file.Length) != percent)
                            {
                                percent = (int)(sent * 100 / file.Length);
                                insertion.operation.Post(delegate(object p) { OnProgress((AsyncOperationProgressEventArgs)p); },
                                    new AsyncOperationProgressEventArgs(percent, insertion.operation.UserSuppliedState));
                            }
                        }
                        if (insertion.cancelled)
                        {
                            return;
                        }
                        stream.Write(after, 0, after.Length);
                    }
                    using (request.GetResponse())
                    {
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                lock (running)
                {
                    Insertion current;
                    if (running.TryGetValue(insertion.operation.UserSuppliedState, out current) && current == insertion)
                    {
                        running.Remove(insertion.operation.UserSuppliedState);
                    }
                }
                if (insertion.cancelled && insertion.request != null)
                {
                    insertion.request.Abort();
                }
                insertion.operation.PostOperationCompleted(delegate(object c) { OnCompleted((AsyncOperationCompletedEventArgs)c); },
                    new AsyncOperationCompletedEventArgs(insertion.cancelled ? null : error, insertion.cancelled, insertion.operation.UserSuppliedState));
            }
        }

        private void OnProgress(AsyncOperationProgressEventArgs e)
        {
            if (AsyncOperationProgress != null)
            {
                AsyncOperationProgress(this, e);
            }
        }

        private void OnCompleted(AsyncOperationCompletedEventArgs e)
        {
            if (AsyncOperationCompleted != null)
            {
                AsyncOperationCompleted(this, e);
            }
        }
    }
}
