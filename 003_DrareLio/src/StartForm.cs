using System;
using System.Windows.Forms;

namespace DrareLio
{
    /// <summary>
    /// The first-run welcome. On a first run it asks where to look for videos (scanAll: the user
    /// chooses the folders), then, while the folders are scanned, shows the getting-started page
    /// if asked for; later runs show only that page. The page offers not to be shown again.
    /// </summary>
    public partial class StartForm : Form
    {
        /// <summary>
        /// Raised when the user has chosen how to scan; scanAll tells which choice.
        /// </summary>
        public event EventHandler StartScanning;

        /// <summary>
        /// Raised when the user changes whether the welcome screen is shown at startup.
        /// </summary>
        public event EventHandler ShowWelcomeChanged;

        /// <summary>
        /// True when the user chose the folders to scan, false for the default folders.
        /// </summary>
        public bool scanAll;

        private bool _showGettingStarted;

        public StartForm(bool showConfig, bool showGettingStarted)
        {
            InitializeComponent();

            _showGettingStarted = showGettingStarted;
            ShowPage(showConfig ? panelChoose : panelWelcome);
        }

        /// <summary>
        /// True while the scan choice or the getting-started page is shown; the form then stays
        /// open when a scan finishes (one that ends before the choice is not the chosen scan).
        /// </summary>
        public bool WelcomeScreenVisible
        {
            get { return panelChoose.Visible || panelWelcome.Visible; }
        }

        /// <summary>
        /// Shows the scan choice again, when the folder choice was cancelled.
        /// </summary>
        public void ReturnToChoose()
        {
            ShowPage(panelChoose);
        }

        private void ShowPage(Panel page)
        {
            panelChoose.Visible = (page == panelChoose);
            panelScanning.Visible = (page == panelScanning);
            panelWelcome.Visible = (page == panelWelcome);
        }

        private void Scan(bool all)
        {
            scanAll = all;
            ShowPage(_showGettingStarted ? panelWelcome : panelScanning);
            if (StartScanning != null)
                StartScanning(this, EventArgs.Empty);
        }

        private void buttonScanDefault_Click(object sender, EventArgs e)
        {
            Scan(false);
        }

        private void buttonChooseFolders_Click(object sender, EventArgs e)
        {
            Scan(true);
        }

        private void radioButtonDontShowWelcomeScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowWelcomeChanged != null)
                ShowWelcomeChanged(this, EventArgs.Empty);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
