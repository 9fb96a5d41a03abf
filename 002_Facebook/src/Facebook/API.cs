/*
 * Logs the user in through Login when constructed, keeps the returned session (key, secret,
 * expiry) and asks Web whether that session may upload video, storing the answer in
 * videoUploadPermission. Any failure during construction is rethrown wrapped in one exception, so
 * a constructed API always holds a session. parseXMLResponse later sorts the video server's XML
 * reply into "permission", "id" or "error".
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Web;

namespace Facebook
{
    public class API
    {
        private getSession sessionInfo;
        public string session_secret;

        public string session_key
        {
            get { return sessionInfo.session_key; }
        } 
        public bool videoUploadPermission;    

        public API(string email, string pass, bool browserVisible, System.Windows.Forms.Form owner)
        {
            try
            {
                this.sessionInfo = new getSession();
                // The getSession created on the line above is replaced by the one
                // LoginAndGetSession returns.
                this.sessionInfo = Login.LoginAndGetSession(email, pass, browserVisible, owner);
                this.session_secret = sessionInfo.secret;
               
                //Check permission For Video Upload
                if(Web.GetVideoUploadPermission(session_key, session_secret) == "0")
                {
                    videoUploadPermission = false;
                }else{
                    videoUploadPermission = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error: facebook login failed", ex);
            }
        }

        public DateTime SessionExpires
        {
            get { return this.sessionInfo.expires_DateTime; }
        }
       
        public string parseXMLResponse(string xmlResult)
        {
            // Tested before the vid tag, so a reply carrying error code 261 yields "permission"
            // even if it also contains a vid.
            if (xmlResult.Contains("<error_code>261"))
            {
                return "permission";
            }
            else if (xmlResult.Contains("<vid>"))
            {
                return "id";
            }

            return "error";
        }
       
    }

    public class getSession {
        public string session_key;
        public long uid;
        public double expires;
        public string secret;
        

        public getSession() { }

        /// <summary>
        /// The expires field holds Unix seconds; Helpers turns it into local time.
        /// </summary>
        public DateTime expires_DateTime
        {
            get { return Helpers.ConvertUnixTimestampToDotNet(this.expires); }
        }

    }
}
