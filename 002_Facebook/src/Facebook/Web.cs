/*
 * Sends Facebook REST API calls and the multipart video upload. SendCallToFacebook signs with the
 * application secret and GetVideoUploadPermission with a session secret; both send the signed
 * parameters as a URL-encoded query string in a GET to ApiUrl and throw when the JSON reply
 * mentions error_code. UploadTheVideo signs its parameters with the session secret and passes them
 * to GetFileQueryResponse, which streams a multipart POST to ApiUrlVideo in 4 KB chunks, raising
 * ProgressChanged and honouring the BackgroundWorker's cancellation. Because the event is static,
 * every subscriber hears the progress of every upload.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using System.Web;

namespace Facebook
{
    public class Web
    {
        public static string ApplicationKey = "YOUR_APP_KEY";
        public static string Secret = "YOUR_APP_SECRET";
        public static string ApiVersion = "1.0";
        /// <summary>
        /// Login fills {0}, {1} and {2} with the application key, the auth token and the API
        /// version.
        /// </summary>
        public static string LoginUrl = UploadServices.ServiceAddress.Of(@"https://login.facebook.com/login.php?api_key={0}&auth_token={1}&v={2}&popup");
        /// <summary>
        /// {0} receives the query string built by BuildFacebookPostString.
        /// </summary>
        public static string ApiUrl = UploadServices.ServiceAddress.Of(@"https://api.facebook.com/restserver.php?{0}");
        public static string ApiUrlVideo = UploadServices.ServiceAddress.Of(@"http://api-video.facebook.com/restserver.php");
        /// <summary>
        /// Built once, from ApplicationKey's value at type initialisation, so assigning
        /// ApplicationKey later does not change this link.
        /// </summary>
        public static string AllowExtendedPermissionLink = UploadServices.ServiceAddress.Of(@"http://www.facebook.com/authorize.php?api_key=") + ApplicationKey + "&v=1.0&ext_perm=video_upload";

        /*Public events*/
        public static event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Joins key=value pairs with &amp;, URL-encoding only the values, then removes the
        /// trailing &amp;; callers always pass at least one entry, and an empty dictionary would
        /// make the Remove call throw.
        /// </summary>
        internal static string BuildFacebookPostString(SortedDictionary<string, string> parameters)
        {
            var parameterString = new StringBuilder();

            foreach (var key in parameters.Keys)
            {
                parameterString.Append(key + "=" + HttpUtility.UrlEncode(parameters[key]) + "&");
            }

            return parameterString.Remove(parameterString.Length - 1, 1).ToString();
        }

        public static string SendCallToFacebook(SortedDictionary<string, string> parameters)
        {
            // Adds to the caller's dictionary, so Add throws if any of these keys is already
            // present, and the same dictionary cannot be sent twice.
            parameters.Add("api_key", ApplicationKey);
            parameters.Add("v", ApiVersion);
            // The current tick count gives each request an increasing call_id.
            parameters.Add("call_id", DateTime.Now.Ticks.ToString());
            parameters.Add("format", "JSON");
            // sig is added after every other key, so the hash covers all the other parameters but
            // not itself.
            parameters.Add("sig", Security.GenerateFacebookParametersMD5Hash(parameters, Secret));

            using (var webClient = new WebClient())
            {
                string apiCall = string.Format(ApiUrl, BuildFacebookPostString(parameters));
                string jsonResult = webClient.DownloadString(new Uri(apiCall));

                // Failure is detected by a substring search of the raw JSON, and the exception
                // carries both the reply and the full call URL.
                if (jsonResult.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", jsonResult, apiCall));
                }

                return jsonResult;
            }

        }

        /// <summary>
        /// Works like SendCallToFacebook, but includes session_key and signs with the session
        /// secret; it returns the raw JSON body, which API compares with "0".
        /// </summary>
        public static string GetVideoUploadPermission(string session_key, string session_secret)
        {
            var parameters = new SortedDictionary<string, string>();
            parameters.Add("method", "users.hasAppPermission");
            parameters.Add("ext_perm", "video_upload");
            parameters.Add("session_key", session_key);
            parameters.Add("api_key", ApplicationKey);
            parameters.Add("v", ApiVersion);
            parameters.Add("call_id", DateTime.Now.Ticks.ToString());
            parameters.Add("format", "JSON");
            parameters.Add("sig", Security.GenerateSignature(parameters, session_secret));

            using (var webClient = new WebClient())
            {
                string apiCall = string.Format(ApiUrl, BuildFacebookPostString(parameters));
                string jsonResult = webClient.DownloadString(new Uri(apiCall));
                if (jsonResult.Contains("\"error_code\""))
                {
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", jsonResult, apiCall));
                }

                return jsonResult;
            }
        }

        public static string UploadTheVideo(string session_key, string session_secret, string filename, string title, string description, BackgroundWorker bw)
        {
            // A plain Dictionary, so GenerateSignature sorts the keys itself; no format key is
            // added, and the video server's reply is handled as XML.
            var parameters = new Dictionary<string, string>();

            parameters.Add("method", "facebook.video.upload");
            parameters.Add("session_key", session_key);
            parameters.Add("api_key", ApplicationKey);
            parameters.Add("v", ApiVersion);
            parameters.Add("call_id", DateTime.Now.Ticks.ToString());
            parameters.Add("title", title);
            parameters.Add("description", description);

            // sig is added after signing, and GetFileQueryResponse writes it as one more form
            // field.
            parameters.Add("sig", Security.GenerateSignature(parameters, session_secret));

            
            return GetFileQueryResponse(parameters, filename, bw);
        }

        /// <summary>
        /// Builds the body in three parts: UTF-8 text holding one form-data part per parameter plus
        /// the file part's headers, then the raw file bytes, then the ASCII closing boundary.
        /// Because write buffering is off, ContentLength is set up front to the exact sum of the
        /// three lengths, and the bytes written must match it.
        /// </summary>
        internal static string GetFileQueryResponse(IEnumerable<KeyValuePair<string, string>> parameterDictionary, string filename, BackgroundWorker bw)
        {
            FileInfo fileInfo = new FileInfo(filename);
            string xmlResult;
            // The boundary is the current tick count written in hex.
            string boundaryString = DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);

            var formBuilder = new StringBuilder();

            foreach (var data in parameterDictionary)
            {
                formBuilder.Append("--").Append(boundaryString).Append("\r\n");
                formBuilder.Append("Content-Disposition: form-data; name=\"").Append(data.Key).Append("\"");
                formBuilder.Append("\r\n");
                formBuilder.Append("\r\n");
                formBuilder.Append(data.Value);
                formBuilder.Append("\r\n");
            }

            formBuilder.Append("--").Append(boundaryString).Append("\r\n");
            formBuilder.Append("Content-Disposition: form-data; filename=\"").Append(fileInfo.Name).Append("\"").Append("\r\n");
            // The content type is fixed whatever the file's extension.
            formBuilder.Append("Content-Type: video/x-ms-wmv").Append("\r\n").Append("\r\n");

            var postDataBeforeFile = System.Text.Encoding.UTF8.GetBytes(formBuilder.ToString());

            // The whole file is read into memory before any of it is sent.
            var fileBytes = File.ReadAllBytes(fileInfo.FullName);

            var postDataAfterFile = System.Text.Encoding.ASCII.GetBytes("\r\n" + "--" + boundaryString + "--" + "\r\n");

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(ApiUrlVideo);
            httpWebRequest.ContentLength = postDataBeforeFile.Length + fileBytes.Length + postDataAfterFile.Length;
            httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundaryString;
            httpWebRequest.Method = "POST";

            httpWebRequest.KeepAlive = false;
            // A timeout of Int32.MaxValue milliseconds sets practically no time limit on the
            // request.
            httpWebRequest.Timeout = System.Int32.MaxValue;
            httpWebRequest.AllowWriteStreamBuffering = false;
          
                using (var reqStream = httpWebRequest.GetRequestStream())
                {
                    reqStream.Write(postDataBeforeFile, 0, postDataBeforeFile.Length);

                    // For example, a 10000-byte file sends 4096 bytes at offsets 0 and 4096,
                    // reporting 0 and 40 percent. At 8192 the remaining 1808 bytes go through the
                    // else branch, which breaks out without a cancellation check or a progress
                    // report.
                    int buffSize = 1024 * 4;

                    int i = 0;
                    while (i < fileBytes.Length)
                    {
                        if (i + buffSize <= fileBytes.Length)
                        {
                            try
                            {
                                // A failed write, such as after a dropped connection, shows a
                                // message box and returns "canceled" instead of throwing.
                                reqStream.Write(fileBytes, i, buffSize);
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                                return "canceled";
                            }
                        }
                        else
                        {
                            reqStream.Write(fileBytes, i, (fileBytes.Length - i));
                            break;
                        }

                        // Cancellation is checked only after each full chunk.
                        if (bw.CancellationPending)
                        {
                            try
                            {
                                // Aborts the request, then sets the stream's non-public
                                // m_IgnoreSocketErrors field through reflection before closing it.
                                // Any exception in this block, including a missing field, is
                                // ignored, and the method returns "canceled" either way.
                                httpWebRequest.Abort();
                                Type type = reqStream.GetType();
                                FieldInfo f = type.GetField("m_IgnoreSocketErrors",BindingFlags.NonPublic | BindingFlags.Instance);
                                f.SetValue(reqStream, true);
                                reqStream.Close();             
                            }
                            catch (Exception)
                            {
                            }
                            return "canceled";
                        }

                        if (ProgressChanged != null)
                        {
                            // The long cast keeps i * 100 from overflowing: for i = 30,000,000 the
                            // product exceeds Int32.MaxValue. The percentage uses the offset
                            // before the current chunk, so it never reaches 100.
                            ProgressChanged(null, new ProgressChangedEventArgs((int)(((long)i * 100) / fileBytes.Length), null));
                        }

                        i += buffSize;
                    }

                    // The closing boundary is written only when the loop ends normally; the early
                    // "canceled" returns skip it.
                    reqStream.Write(postDataAfterFile, 0, postDataAfterFile.Length);
                }

                // An HTTP error status makes GetResponse throw a WebException, which propagates to
                // the caller.
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    xmlResult = sr.ReadToEnd();
                }

                // the video server answers in XML
                if (xmlResult.Contains("<error_code>"))
                {
                    // The message rebuilds the parameters as a query string, and the cast requires
                    // the argument to implement IDictionary, as the Dictionary from UploadTheVideo
                    // does.
                    throw new Exception(string.Format("Error calling facebook API!\nJSON: {0} \nAPI CALL: {1}", xmlResult, string.Format(ApiUrlVideo, BuildFacebookPostString(new SortedDictionary<string, string>((IDictionary<string, string>)parameterDictionary)))));
                }
                return xmlResult;
    
        }
    }
}
