/*
 * Obtains a session through the desktop auth-token flow. It creates a token with the REST API, has
 * the user or an automated browser log in on the login page bound to that token, then exchanges
 * the token for a session. The steps must run in that order, because the session request needs a
 * token the login has already authorised. GetVideoUploadPermission separately opens the
 * extended-permission page and, when the browser is hidden, submits its grant form automatically.
 */
using System;
using System.Collections.Generic;
using UploadServices;
using System.Windows.Forms;
using System.Drawing;


namespace Facebook
{
    public class Login {

        /// <summary>
        /// The same token passes through all three steps, and any exception from Web or from the
        /// login check propagates to the caller.
        /// </summary>
        internal static getSession LoginAndGetSession(string email, string pass, bool browserVisible, Form owner)
        {
            string facebookAuthToken = CreateAuthToken();
            LoginToFacebook(facebookAuthToken, email, pass, browserVisible, owner);

            return GetSession(facebookAuthToken);
        }

        private static string CreateAuthToken()
        {
            // SendCallToFacebook adds the api key, version, call id, format and signature to this
            // dictionary before sending it.
            string result = Web.SendCallToFacebook(new SortedDictionary<string, string> {{"method", "facebook.auth.createToken" }});
            // The reply is a single quoted JSON string, and StripSingleResult removes the quotes
            // to leave the bare token.
            return StripSingleResult(result);
        }

        private static void LoginToFacebook(string facebookAuthToken, string email, string pass, bool browserVisible, Form owner)
        {
            UploadServices.LoginForm loginForm = new LoginForm(GetFacebookLoginPage(facebookAuthToken));
            // In the visible path the user completes the login in the dialog, and no success check
            // is made here. In the hidden path WebAutomation fills the form's browser without ever
            // showing the form.
            if (browserVisible)
            {
                loginForm.ShowDialog();
            }
            else
            {
                WebAutomation ieAutomation = new WebAutomation(loginForm.browser);
                loginForm.browser.Navigate(GetFacebookLoginPage(facebookAuthToken));
                // The first wait lets the login page load before its fields are filled; the second
                // waits for the page reached after submitting.
                ieAutomation.waitLoadFinished();
                ieAutomation.Login(email, pass);

                ieAutomation.waitLoadFinished();

                // Success is judged only from the URL the browser ended on.
                if (!AuthenticatedSuccessfully(loginForm.browser))
                {
                    throw new Exception("Error: facebook login failure");
                }
            }
        }

        public static bool AuthenticatedSuccessfully(WebBrowser webBrowser)
        {
            // An "&error" marker takes priority over the desktopapp.php page; a null Url or any
            // other page counts as failure.
            if (webBrowser.Url != null && webBrowser.Url.ToString().Contains("&error"))
            {
                return false;
            }else if(webBrowser.Url != null && webBrowser.Url.ToString().Contains("desktopapp.php")){
                return true;
            }
            return false;
        }

        private static getSession GetSession(string facebookAuthToken)
        {
            // generate_session_secret requests a session-specific secret, which later calls use
            // for signing in place of the application secret.
            string jsonResult = Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.getSession" }, { "auth_token", facebookAuthToken }, { "generate_session_secret", "true" } });
            return JSONDeserialize(jsonResult);
        }

        public static void GetVideoUploadPermission(bool browserVisible, Form owner)
        {
            // The hidden path only waits for the two page loads around the automatic submit and
            // never checks whether the permission was granted.
            UploadServices.LoginForm loginForm = new LoginForm(Web.AllowExtendedPermissionLink);

            if (browserVisible)
            {
                loginForm.Size = new Size(1080, 768);
                loginForm.ShowDialog();
            }
            else
            {
                WebAutomation ieAutomation = new WebAutomation(loginForm.browser);
                loginForm.browser.Navigate(Web.AllowExtendedPermissionLink);

                ieAutomation.waitLoadFinished();
                ieAutomation.Permissions();

                ieAutomation.waitLoadFinished(); 

            }

        }

        /// <summary>
        /// Parses the reply by position, not by key name. It splits on commas and takes the text
        /// after the first colon in each piece, expecting the session key, uid, expiry and secret
        /// in that order. For example, a last piece "secret":"xyz"} yields "xyz"} after the split;
        /// removing the first character and the last two leaves xyz. Any reply containing the word
        /// error is rejected before parsing.
        /// </summary>
        private static getSession JSONDeserialize(string jsonResult)
        {
            if (jsonResult.Contains("error"))
            {
                throw new Exception("Errror in JSON response: " + jsonResult);
            }
            getSession fbSession = new getSession();
            string[] jsonArray = jsonResult.Split(','); //splitted by comma at every entry.

            string key;
            string uid;
            string expires;
            string secret;

            key = jsonArray[0].Split(':')[1];
            key = key.Remove(0, 1);
            key = key.Remove(key.Length - 1, 1); //removes the beginning and ending '"' character
            fbSession.session_key = key;

            uid = jsonArray[1].Split(':')[1];
            fbSession.uid = Convert.ToInt64(uid);


            expires = jsonArray[2].Split(':')[1];
            fbSession.expires = Convert.ToDouble(expires);

            secret = jsonArray[3].Split(':')[1];
            secret = secret.Remove(0, 1);
            secret = secret.Remove(secret.Length - 2, 2); //removes the beginning '"' character and the last two characters
            fbSession.secret = secret;


            return fbSession;
        }



        private static string GetFacebookLoginPage(string auth_token)
        {
            // LoginUrl is a format string whose {0}, {1} and {2} take the application key, the
            // token and the API version.
            return string.Format(Web.LoginUrl, Web.ApplicationKey, auth_token, Web.ApiVersion);
        }

        public static string StripSingleResult(string jsonIn)
        {
            // Input must both start and end with a quote, and then every quote is removed,
            // including any inside. Otherwise it throws with the raw input in the message.
            if (jsonIn.StartsWith("\"") && jsonIn.EndsWith("\""))
            {
                return jsonIn.Replace("\"", "");
            }

            throw new Exception("Error, string not in correct format for StripSingleResult: " + jsonIn);
        }


        
    }
}
