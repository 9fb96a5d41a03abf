/*
 * Wraps the base sign-in panel for YouTube: the base hands the typed name and password to Login,
 * which asks a new YouTubeUploader and keeps the answer in _loginSuccessful for callers to read
 * afterwards.
 */
using System;
using UploadServices;

namespace DrareLio.Share
{
    /// <summary>
    /// Sign-in panel of the Share tab for YouTube. Next signs in with the typed account and goes
    /// on only when the service accepted it.
    /// </summary>
    public class YouTubeLoginForm : ShareLoginForm
    {
        /// <summary>
        /// Result of the latest Login call; it stays false until one runs, and any exception also
        /// leaves it false.
        /// </summary>
        private bool _loginSuccessful = false;

        public YouTubeLoginForm()
            : base("Sign in to YouTube", "User name", "The user name or the password is wrong.")
        {
        }

        public string loginUsername
        {
            get { return textBoxUsername.Text; }
            set { textBoxUsername.Text = value; }
        }

        public string loginPassword
        {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }

        public bool loginSuccessful
        {
            get { return _loginSuccessful; }
        }

        public void setFocusToTextBoxes()
        {
            // An empty user name gets the caret first; with a name already filled in, focus goes
            // straight to the password.
            if(textBoxUsername.Text == "")
                textBoxUsername.Focus();
            else
                textBoxPassword.Focus();
        }

        public void disableNextButton()
        {
            buttonNext.Enabled = false;
        }

        protected override bool Login(string user, string password)
        {
            try
            {
                // A fresh uploader is made for every attempt, and the catch below turns any
                // exception it throws into a refused sign-in, so nothing escapes to the form.
                _loginSuccessful = new YouTubeUploader().Login(user, password);
            }
            catch (Exception)
            {
                _loginSuccessful = false;
            }
            return _loginSuccessful;
        }
    }
}
