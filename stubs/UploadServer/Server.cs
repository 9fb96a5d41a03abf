// Stand-in server for the YouTube and Facebook upload services (both retired), listening on 127.0.0.1
// only. It answers what 002_Facebook sends:
//   Facebook (old REST API): GET /restserver.php with facebook.auth.createToken, facebook.auth.getSession
//   and users.hasAppPermission (JSON), POST /restserver.php multipart facebook.video.upload (XML), and
//   the pages /login.php (leads to /desktopapp.php, which ends the login dialog) and /authorize.php.
//   Signatures are checked: app secret for the auth calls, session secret for the others.
//   YouTube: POST /accounts/ClientLogin (only the accounts it was given) and the multipart/related
//   POST /feeds/api/users/<user>/uploads.
// Each upload is kept in <folder>/facebook/<vid>/ or <folder>/youtube/<id>/: the file under its own
// name and the fields (fields.txt) or the Atom entry (entry.xml).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace UploadServer
{
    public class Server : IDisposable
    {
        public string AppKey = "YOUR_APP_KEY";
        public string AppSecret = "YOUR_APP_SECRET";
        public TextWriter Log = TextWriter.Null;

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;
        private readonly Dictionary<string, string> accounts;
        private readonly HashSet<string> authTokens = new HashSet<string>();
        private readonly Dictionary<string, string> sessionSecrets = new Dictionary<string, string>();
        private readonly Dictionary<string, string> loginUsers = new Dictionary<string, string>();
        private int uid = 100000;

        private class Part
        {
            public string Headers;
            public byte[] Data;
        }

        public Server(int port, string folder, IDictionary<string, string> accounts)
        {
            this.folder = folder;
            this.accounts = new Dictionary<string, string>(accounts);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
                }
                catch (Exception)
                {
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            lock (Log)
            {
                Log.WriteLine("{0} {1}", request.HttpMethod, request.Url.PathAndQuery);
            }
            try
            {
                if (path == "/restserver.php" && request.HttpMethod == "GET")
                {
                    Answer(context, 200, "application/json", RestCall(HttpUtility.ParseQueryString(request.RawUrl.Substring(request.RawUrl.IndexOf('?') + 1), Encoding.UTF8)));
                }
                else if (path == "/restserver.php" && request.HttpMethod == "POST")
                {
                    Answer(context, 200, "text/xml", VideoUpload(request));
                }
                else if (path == "/login.php")
                {
                    // Redirects at once, so no one signs in and no password is asked; Facebook's
                    // login.php showed a login form first.
                    context.Response.Redirect("/desktopapp.php?auth_token=" + request.QueryString["auth_token"]);
                    context.Response.Close();
                }
                else if (path == "/desktopapp.php" || path == "/authorize.php")
                {
                    // Plain placeholder pages; Facebook's authorize.php asked the signed-in user
                    // to grant the app its permissions.
                    Answer(context, 200, "text/html", "<html><body>Stand-in for Facebook: " + path + "</body></html>");
                }
                else if (path == "/accounts/ClientLogin" && request.HttpMethod == "POST")
                {
                    ClientLogin(context);
                }
                else if (path.StartsWith("/feeds/api/users/") && path.EndsWith("/uploads") && request.HttpMethod == "POST")
                {
                    YouTubeUpload(context, path.Substring(17, path.Length - 17 - 8));
                }
                else
                {
                    Answer(context, 404, "text/plain", "Not found");
                }
            }
            catch (Exception e)
            {
                lock (Log)
                {
                    Log.WriteLine("  failed: " + e.Message);
                }
                try
                {
                    context.Response.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        private static void Answer(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] data = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private static string NewId()
        {
            return Guid.NewGuid().ToString("N");
        }

        // MD5 hex of the k=v pairs sorted by key (sig left out) followed by the secret.
        private static string Signature(NameValueCollection parameters, string secret)
        {
            List<string> keys = new List<string>();
            foreach (string key in parameters.AllKeys)
            {
                if (key != "sig")
                {
                    keys.Add(key);
                }
            }
            keys.Sort(StringComparer.Ordinal);
            StringBuilder text = new StringBuilder();
            foreach (string key in keys)
            {
                text.Append(key).Append('=').Append(parameters[key]);
            }
            text.Append(secret);
            StringBuilder hex = new StringBuilder();
            foreach (byte b in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text.ToString())))
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }

        private static string JsonError(int code, string message)
        {
            return "{\"error_code\":" + code + ",\"error_msg\":\"" + message + "\",\"request_args\":[]}";
        }

        private static string XmlError(int code, string message)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<error_response xmlns=\"http://api.facebook.com/1.0/\"><error_code>"
                + code + "</error_code><error_msg>" + message + "</error_msg></error_response>";
        }

        private string SessionSecret(string sessionKey)
        {
            lock (sessionSecrets)
            {
                string secret;
                return sessionKey != null && sessionSecrets.TryGetValue(sessionKey, out secret) ? secret : null;
            }
        }

        private string RestCall(NameValueCollection query)
        {
            if (query["api_key"] != AppKey)
            {
                return JsonError(101, "Invalid API key");
            }
            string method = query["method"];
            if (method == "facebook.auth.createToken" || method == "facebook.auth.getSession")
            {
                if (query["sig"] != Signature(query, AppSecret))
                {
                    return JsonError(104, "Incorrect signature");
                }
                if (method == "facebook.auth.createToken")
                {
                    string token = NewId();
                    lock (authTokens)
                    {
                        authTokens.Add(token);
                    }
                    return "\"" + token + "\"";
                }
                lock (authTokens)
                {
                    if (query["auth_token"] == null || !authTokens.Remove(query["auth_token"]))
                    {
                        return JsonError(100, "Invalid parameter");
                    }
                }
                string sessionKey = NewId();
                string secret = NewId();
                lock (sessionSecrets)
                {
                    sessionSecrets[sessionKey] = secret;
                }
                // Each getSession call gets the next number as uid, 100001 for the first, with no
                // account behind it; Facebook returned the id of the user who had logged in with
                // the token.
                return "{\"session_key\":\"" + sessionKey + "\",\"uid\":" + Interlocked.Increment(ref uid) + ",\"expires\":0,\"secret\":\"" + secret + "\"}";
            }
            if (method == "users.hasAppPermission")
            {
                string secret = SessionSecret(query["session_key"]);
                if (secret == null)
                {
                    return JsonError(102, "Session key invalid or no longer valid");
                }
                if (query["sig"] != Signature(query, secret))
                {
                    return JsonError(104, "Incorrect signature");
                }
                // Always grants, whatever permission the ext_perm field names and without reading
                // it; Facebook answered 0 when the user had not granted that permission.
                return "1";
            }
            return JsonError(3, "Unknown method");
        }

        private static byte[] ReadBody(HttpListenerRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            if (request.ContentLength64 >= 0 && body.Length != request.ContentLength64)
            {
                throw new IOException("body cut short");
            }
            return body.ToArray();
        }

        private static string Boundary(string contentType)
        {
            Match match = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?");
            return match.Success ? match.Groups[1].Value : null;
        }

        private static string HeaderValue(string headers, string name)
        {
            Match match = Regex.Match(headers, name + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        // The parts of a multipart body, or null when it is not complete.
        private static List<Part> Multipart(byte[] body, string boundary)
        {
            if (boundary == null)
            {
                return null;
            }
            byte[] delimiter = Encoding.ASCII.GetBytes("\r\n--" + boundary);
            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            List<Part> parts = new List<Part>();
            int pos = IndexOf(body, Encoding.ASCII.GetBytes("--" + boundary), 0);
            if (pos < 0)
            {
                return null;
            }
            pos += boundary.Length + 2;
            while (pos + 2 <= body.Length)
            {
                if (body[pos] == '-' && body[pos + 1] == '-')
                {
                    return parts;
                }
                pos += 2;
                int end = IndexOf(body, headerEnd, pos);
                if (end < 0)
                {
                    return null;
                }
                int next = IndexOf(body, delimiter, end + 4);
                if (next < 0)
                {
                    return null;
                }
                Part part = new Part();
                part.Headers = Encoding.UTF8.GetString(body, pos, end - pos);
                part.Data = new byte[next - end - 4];
                Array.Copy(body, end + 4, part.Data, 0, part.Data.Length);
                parts.Add(part);
                pos = next + delimiter.Length;
            }
            return null;
        }

        private string Keep(string service, string id, string fileName, byte[] data, string otherName, string other)
        {
            string dir = Path.Combine(Path.Combine(folder, service), id);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(fileName)), data);
            File.WriteAllText(Path.Combine(dir, otherName), other);
            lock (Log)
            {
                Log.WriteLine("  kept {0} ({1} bytes) in {2}", fileName, data.Length, dir);
            }
            return dir;
        }

        private string VideoUpload(HttpListenerRequest request)
        {
            List<Part> parts = Multipart(ReadBody(request), Boundary(request.ContentType));
            if (parts == null)
            {
                return XmlError(100, "Invalid parameter");
            }
            NameValueCollection fields = new NameValueCollection();
            Part file = null;
            foreach (Part part in parts)
            {
                if (HeaderValue(part.Headers, "filename") != null)
                {
                    file = part;
                }
                else if (HeaderValue(part.Headers, "name") != null)
                {
                    fields[HeaderValue(part.Headers, "name")] = Encoding.UTF8.GetString(part.Data);
                }
            }
            if (fields["method"] != "facebook.video.upload" || file == null)
            {
                return XmlError(100, "Invalid parameter");
            }
            if (fields["api_key"] != AppKey)
            {
                return XmlError(101, "Invalid API key");
            }
            string secret = SessionSecret(fields["session_key"]);
            if (secret == null)
            {
                return XmlError(102, "Session key invalid or no longer valid");
            }
            if (fields["sig"] != Signature(fields, secret))
            {
                return XmlError(104, "Incorrect signature");
            }

            string vid = NewId();
            StringBuilder text = new StringBuilder();
            foreach (string key in fields.AllKeys)
            {
                text.Append(key).Append('=').Append(fields[key]).Append('\n');
            }
            Keep("facebook", vid, HeaderValue(file.Headers, "filename"), file.Data, "fields.txt", text.ToString());
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<video_upload_response xmlns=\"http://api.facebook.com/1.0/\"><vid>"
                + vid + "</vid><title>" + XmlEscape(fields["title"]) + "</title><description>"
                + XmlEscape(fields["description"]) + "</description></video_upload_response>";
        }

        private static string XmlEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }

        private void ClientLogin(HttpListenerContext context)
        {
            // Only Email and Passwd are read and fields such as service are ignored, so one token
            // serves any upload of that account; Google's ClientLogin used service to choose which
            // service the Auth token was for.
            NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(ReadBody(context.Request)));
            string email = form["Email"];
            string password;
            if (email == null || !accounts.TryGetValue(email, out password) || password != form["Passwd"])
            {
                Answer(context, 403, "text/plain", "Error=BadAuthentication\n");
                return;
            }
            string token = NewId();
            lock (loginUsers)
            {
                loginUsers[token] = email;
            }
            Answer(context, 200, "text/plain", "SID=" + NewId() + "\nLSID=" + NewId() + "\nAuth=" + token + "\n");
        }

        private void YouTubeUpload(HttpListenerContext context, string user)
        {
            HttpListenerRequest request = context.Request;
            // The X-GData-Key developer key header is not checked here, though YouTube's API
            // required a developer key for uploads.
            string authorization = request.Headers["Authorization"] ?? "";
            string owner = null;
            lock (loginUsers)
            {
                if (authorization.StartsWith("GoogleLogin auth="))
                {
                    loginUsers.TryGetValue(authorization.Substring(17), out owner);
                }
            }
            // The user in the path must equal the Email the token was issued for; YouTube also
            // took default for the signed-in user, which gets 401 here.
            if (owner == null || owner != user)
            {
                Answer(context, 401, "text/plain", "Token invalid");
                return;
            }
            List<Part> parts = Multipart(ReadBody(request), Boundary(request.ContentType));
            if (parts == null || parts.Count != 2)
            {
                Answer(context, 400, "text/plain", "Invalid request");
                return;
            }
            string entry = Encoding.UTF8.GetString(parts[0].Data);
            try
            {
                new XmlDocument().LoadXml(entry);
            }
            catch (XmlException)
            {
                Answer(context, 400, "text/plain", "Invalid entry");
                return;
            }
            // The first 11 of the 32 hex digits of a new GUID, so the id has YouTube's length but
            // only 0-9 and a-f, where YouTube ids use letters of both cases, digits, - and _.
            string id = NewId().Substring(0, 11);
            Keep("youtube", id, request.Headers["Slug"] ?? "video", parts[1].Data, "entry.xml", entry);
            // Only the id comes back; YouTube answered with the whole Atom entry of the new video.
            Answer(context, 201, "application/atom+xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<entry xmlns=\"http://www.w3.org/2005/Atom\"><id>tag:youtube.com,2008:video:"
                + id + "</id></entry>");
        }
    }
}
