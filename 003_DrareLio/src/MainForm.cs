using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TalvaTia;

namespace DrareLio
{
    /// <summary>
    /// The main window. Every tab shows the player on the left; the right pane holds the tab's
    /// workspace (Enhance: FixSettings). Other screens find the window as
    /// Application.OpenForms["MainForm"].
    /// </summary>
    public partial class MainForm : Form
    {
        public enum Tabs
        {
            Organize,
            Enhance,
            Share
        }

        /// <summary>
        /// Posted by a second copy of the program once it has saved its arguments (WM_USER + 1).
        /// </summary>
        internal const int WM_OPENARGUMENTS = 1025;

        private DesktopConfig desktopConfig;
        private FixPlayer fixPlayer;
        private BrowseWorkspace browseWorkspace;
        private int workspaceWidth;
        private ShareWorkspace shareWorkspace;
        private Tabs activeTab;
        private bool fullScreen;
        private FormWindowState windowStateBeforeFullScreen;
        private System.Drawing.Rectangle boundsBeforeFullScreen;

        public MainForm()
        {
            InitializeComponent();

            try
            {
                desktopConfig = DesktopConfig.Load();
            }
            catch (Exception)
            {
                desktopConfig = new DesktopConfig();
            }
            Location = desktopConfig.location;
            Size = desktopConfig.size;

            // FixPlayer docks itself; its menu items merge into the window's Edit and View menus.
            fixPlayer = new FixPlayer();
            splitContainer.Panel1.Controls.Add(fixPlayer);
            ToolStripManager.Merge(fixPlayer.menuStrip, menuStrip);
            fixPlayer.SetupDesktop(desktopConfig);
            fixPlayer.UseGPU = desktopConfig.useGPU;
            fixPlayer.LivePreview = true;
            fixPlayer.FileOpened += new EventHandler(fixPlayer_FileOpened);
            fixPlayer.FileClosed += new EventHandler(fixPlayer_FileClosed);
            fixPlayer.TrimRotateModified += delegate { browseWorkspace.UpdateSelectedVideoFlags(VideoEntry.Flags.Modified, fixPlayer.HasFilters); };
            fixPlayer.Show();

            fixSettings.fixPlayer = fixPlayer;

            // The gallery, a form inside the right pane (found as OpenForms["BrowseWorkspace"]).
            browseWorkspace = new BrowseWorkspace();
            browseWorkspace.TopLevel = false;
            browseWorkspace.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(browseWorkspace);
            browseWorkspace.fixPlayer = fixPlayer;
            browseWorkspace.SetupDesktop(desktopConfig);
            browseWorkspace.PlayerSettingsChanged += delegate { fixSettings.SetConfig(fixPlayer._fixConfig); browseWorkspace.UpdateSelectedVideoFlags(VideoEntry.Flags.Modified, fixPlayer.HasFilters); };
            browseWorkspace.ScanDiskFormIsClosed += delegate { Activate(); };
            browseWorkspace.BrowserFirstShown += delegate { browseWorkspace.CheckConfig(); browseWorkspace.StartScanning(); };
            viewToolStripMenuItem.DropDownItems.Add("Watched folders...", null, delegate { browseWorkspace.ShowFolderManager(); });
            workspaceWidth = splitContainer.Panel2.Width;

            // The Share tab: a borderless form hosted in the right pane, for the open video only.
            shareWorkspace = new ShareWorkspace();
            shareWorkspace.fixPlayer = fixPlayer;
            shareWorkspace.uploadPopup = new DrareLio.Share.UploadProgressForm();
            shareWorkspace.SetupDesktop(desktopConfig);
            shareWorkspace.ResizeSplitter += new SplitterEventHandler(shareWorkspace_ResizeSplitter);
            shareWorkspace.TopLevel = false;
            shareWorkspace.Dock = DockStyle.Fill;
            shareWorkspace.Enabled = false;
            splitContainer.Panel2.Controls.Add(shareWorkspace);

            ShowTab(Tabs.Organize);
        }

        /// <summary>
        /// The window that holds a control, found through its parents.
        /// </summary>
        public static MainForm GetMainForm(Control control)
        {
            while (control != null && !(control is MainForm))
                control = control.Parent;
            return control as MainForm;
        }

        public Tabs ActiveTab
        {
            get { return activeTab; }
        }

        /// <summary>
        /// The player stays; the right pane shows the tab's workspace (Organize: the gallery, at
        /// organizeWidthPercent of the width).
        /// </summary>
        public void ShowTab(Tabs tab)
        {
            activeTab = tab;
            buttonOrganize.Checked = tab == Tabs.Organize;
            buttonEnhance.Checked = tab == Tabs.Enhance;
            buttonShare.Checked = tab == Tabs.Share;
            fixSettings.Visible = tab == Tabs.Enhance;
            // The gallery shows once the window does: Mono raises a child form's Shown at once,
            // before its window exists and is laid out.
            browseWorkspace.Visible = tab == Tabs.Organize && Visible;
            splitContainer.SplitterDistance = splitContainer.Width - splitContainer.SplitterWidth
                - (tab == Tabs.Organize ? splitContainer.Width * desktopConfig.organizeWidthPercent / 100 : workspaceWidth);
            if (tab == Tabs.Organize) { browseWorkspace.ShowControls(); browseWorkspace.StartRefresh(); } else browseWorkspace.HideControls();
            shareWorkspace.Visible = tab == Tabs.Share;
        }

        /// <summary>
        /// The player alone fills the screen; Esc leaves.
        /// </summary>
        public bool FullScreen
        {
            get { return fullScreen; }
            set
            {
                if (fullScreen == value)
                    return;
                fullScreen = value;
                if (fullScreen)
                {
                    windowStateBeforeFullScreen = WindowState;
                    boundsBeforeFullScreen = Bounds;
                    menuStrip.Visible = false;
                    toolStripTabs.Visible = false;
                    splitContainer.Panel2Collapsed = true;
                    fixPlayer.panelPlayer.Visible = false;
                    SetPlayerFocus();
                    FormBorderStyle = FormBorderStyle.None;
                    WindowState = FormWindowState.Normal;
                    Bounds = Screen.FromControl(this).Bounds;
                    if (fixPlayer.playerDecorator.panelInfo != null)
                        fixPlayer.playerDecorator.ShowFullScreenMessage();
                }
                else
                {
                    if (fixPlayer.playerDecorator.panelInfo != null)
                        fixPlayer.playerDecorator.HideFullScreenMessage();
                    FormBorderStyle = FormBorderStyle.Sizable;
                    Bounds = boundsBeforeFullScreen;
                    WindowState = windowStateBeforeFullScreen;
                    menuStrip.Visible = true;
                    toolStripTabs.Visible = true;
                    splitContainer.Panel2Collapsed = false;
                    fixPlayer.panelPlayer.Visible = true;
                }
            }
        }

        /// <summary>
        /// The text of the Edit menu's item, which the gallery's menu shows too.
        /// </summary>
        public string GetResetSettingsLocalizedText()
        {
            return editResetSettingsMenuItem.Text;
        }

        /// <summary>
        /// The open video's enhancement goes back to the defaults.
        /// </summary>
        public void ResetSettings()
        {
            fixSettings.ResetSettings();
        }

        public void SetPlayerFocus()
        {
            fixPlayer.player.Focus();
        }

        public bool IsPlayerFocused
        {
            get { return fixPlayer.player.Focused; }
        }

        /// <summary>
        /// The files that exist, program arguments or files a second copy handed over, are imported
        /// into the gallery, which opens the last one with its stored settings. Switches ("/launch")
        /// and the program's own path are not files of this kind.
        /// </summary>
        private void OpenFiles(string[] files)
        {
            List<string> fileNames = new List<string>();
            for (int i = 1; i < files.Length; i++)
            {
                if (!File.Exists(files[i]))
                    continue;
                desktopConfig.recentFiles.Add(files[i]);
                fileNames.Add(files[i]);
            }
            if (fileNames.Count == 0)
                return;

            browseWorkspace.Import(fileNames.ToArray());
            ShowTab(Tabs.Enhance);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_OPENARGUMENTS)
            {
                // Load gives null when nothing was saved.
                Arguments arguments = Arguments.Load();
                if (arguments != null && arguments.files != null)
                    OpenFiles(arguments.files);
            }
            base.WndProc(ref m);
        }

        private void fixPlayer_FileOpened(object sender, EventArgs e)
        {
            fixSettings.EnableControls();
            shareWorkspace.Enabled = true;
        }

        private void fixPlayer_FileClosed(object sender, EventArgs e)
        {
            fixSettings.EnableControls();
            shareWorkspace.Enabled = false;
            shareWorkspace.ShowMain();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            CarmelSplashForm.CloseSplashScreen();
            ShowTab(activeTab);
            // Once the gallery is shown, since it opens the files.
            OpenFiles(Environment.GetCommandLineArgs());
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && FullScreen)
            {
                FullScreen = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// A window busy rendering stays open: the gallery closes it once the render ends when a
        /// restart waits. Otherwise the window's place and the settings are saved, and Program
        /// starts a new window when restart is set.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ProcessVideoEx.Instance.Busy())
            {
                e.Cancel = true;
                return;
            }

            FullScreen = false;
            if (fixPlayer.player.Opened)
            {
                browseWorkspace.SavePlayerVideoSettings();
                fixPlayer.Close();
            }
            // A form inside the window gets no FormClosed of its own: the gallery saves its database there.
            browseWorkspace.Close();

            if (WindowState == FormWindowState.Normal)
            {
                desktopConfig.location = Location;
                desktopConfig.size = Size;
            }
            desktopConfig.thumbnailsSize = browseWorkspace.Zoom;
            desktopConfig.Save();
        }

        /// <summary>
        /// The player's overlays float above every window: they go while a menu is open.
        /// </summary>
        private void menuStrip_MenuActivate(object sender, EventArgs e)
        {
            fixPlayer.HideTransparentControls();
        }

        private void menuStrip_MenuDeactivate(object sender, EventArgs e)
        {
            fixPlayer.ShowTransparentControls();
        }

        private void editResetSettingsMenuItem_Click(object sender, EventArgs e)
        {
            ResetSettings();
        }

        private void buttonOrganize_Click(object sender, EventArgs e)
        {
            ShowTab(Tabs.Organize);
        }

        private void buttonEnhance_Click(object sender, EventArgs e)
        {
            ShowTab(Tabs.Enhance);
        }

        private void buttonShare_Click(object sender, EventArgs e)
        {
            ShowTab(Tabs.Share);
        }

        private void shareWorkspace_ResizeSplitter(object sender, SplitterEventArgs e)
        {
            splitContainer.SplitterDistance = e.SplitX;
        }
    }
}
