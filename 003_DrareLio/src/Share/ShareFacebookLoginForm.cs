using System;
using UploadServices;

namespace DrareLio.Share
{
    /// <summary>
    /// Sign-in panel for Facebook with e-mail and password. The Share tab signs in through the
    /// browser instead and never brings this panel to the front.
    /// </summary>
    public class ShareFacebookLoginForm : ShareLoginForm
    {
        public FacebookUploader uploader;

        public ShareFacebookLoginForm()
            : base("Sign in to Facebook", "E-mail", "The e-mail or the password is wrong.")
        {
        }

        protected override bool Login(string user, string password)
        {
            return uploader.Login(user, password, false, this);
        }
    }
}
