using System;
using System.Drawing;
using System.Windows.Forms;

namespace UploadServices
{
    /// <summary>
    /// Dialog with a browser on a sign-in page (the Facebook login or the permission page). It closes
    /// itself once the browser reaches the page that tells the login succeeded; the user may close it
    /// at any time (under Mono the browser has no engine and stays blank).
    /// </summary>
    public class LoginForm : Form
    {
        public WebBrowser browser;

        public LoginForm(string url)
        {
            browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            browser.Navigated += new WebBrowserNavigatedEventHandler(browser_Navigated);
            Controls.Add(browser);

            Text = "Facebook";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;

            browser.Navigate(url);
        }

        void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (Facebook.Login.AuthenticatedSuccessfully(browser))
            {
                Close();
            }
        }
    }
}
