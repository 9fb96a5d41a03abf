namespace DrareLio
{
    partial class StartForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelChoose;
        private System.Windows.Forms.Label labelChooseTitle;
        private System.Windows.Forms.Label labelChoose;
        private TalvaTia.CarmelRenderedButton buttonScanDefault;
        private TalvaTia.CarmelRenderedButton buttonChooseFolders;
        private System.Windows.Forms.Panel panelScanning;
        private System.Windows.Forms.Label labelScanning;
        private System.Windows.Forms.Panel panelWelcome;
        private System.Windows.Forms.Label labelWelcomeTitle;
        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.RadioButton radioButtonShowWelcomeScreen;
        public System.Windows.Forms.RadioButton radioButtonDontShowWelcomeScreen;
        private TalvaTia.CarmelRenderedButton buttonClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelChoose = new System.Windows.Forms.Panel();
            this.labelChooseTitle = new System.Windows.Forms.Label();
            this.labelChoose = new System.Windows.Forms.Label();
            this.buttonScanDefault = new TalvaTia.CarmelRenderedButton();
            this.buttonChooseFolders = new TalvaTia.CarmelRenderedButton();
            this.panelScanning = new System.Windows.Forms.Panel();
            this.labelScanning = new System.Windows.Forms.Label();
            this.panelWelcome = new System.Windows.Forms.Panel();
            this.labelWelcomeTitle = new System.Windows.Forms.Label();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.radioButtonShowWelcomeScreen = new System.Windows.Forms.RadioButton();
            this.radioButtonDontShowWelcomeScreen = new System.Windows.Forms.RadioButton();
            this.buttonClose = new TalvaTia.CarmelRenderedButton();
            this.panelChoose.SuspendLayout();
            this.panelScanning.SuspendLayout();
            this.panelWelcome.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelChoose
            // 
            this.panelChoose.Controls.Add(this.labelChooseTitle);
            this.panelChoose.Controls.Add(this.labelChoose);
            this.panelChoose.Controls.Add(this.buttonScanDefault);
            this.panelChoose.Controls.Add(this.buttonChooseFolders);
            this.panelChoose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChoose.Name = "panelChoose";
            // 
            // labelChooseTitle
            // 
            this.labelChooseTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelChooseTitle.Location = new System.Drawing.Point(20, 20);
            this.labelChooseTitle.Name = "labelChooseTitle";
            this.labelChooseTitle.Size = new System.Drawing.Size(420, 24);
            this.labelChooseTitle.Text = "Welcome! Where are your videos?";
            // 
            // labelChoose
            // 
            this.labelChoose.Location = new System.Drawing.Point(20, 56);
            this.labelChoose.Name = "labelChoose";
            this.labelChoose.Size = new System.Drawing.Size(420, 60);
            this.labelChoose.Text = "The gallery shows the videos of the folders it watches. Scan your video, picture and desktop folders, or choose the folders to watch yourself.";
            // 
            // buttonScanDefault
            // 
            this.buttonScanDefault.DrawBorder = true;
            this.buttonScanDefault.Location = new System.Drawing.Point(20, 130);
            this.buttonScanDefault.Name = "buttonScanDefault";
            this.buttonScanDefault.Size = new System.Drawing.Size(200, 30);
            this.buttonScanDefault.TabIndex = 0;
            this.buttonScanDefault.Text = "Scan my video folders";
            this.buttonScanDefault.Click += new System.EventHandler(this.buttonScanDefault_Click);
            // 
            // buttonChooseFolders
            // 
            this.buttonChooseFolders.DrawBorder = true;
            this.buttonChooseFolders.Location = new System.Drawing.Point(240, 130);
            this.buttonChooseFolders.Name = "buttonChooseFolders";
            this.buttonChooseFolders.Size = new System.Drawing.Size(200, 30);
            this.buttonChooseFolders.TabIndex = 1;
            this.buttonChooseFolders.Text = "Choose folders...";
            this.buttonChooseFolders.Click += new System.EventHandler(this.buttonChooseFolders_Click);
            // 
            // panelScanning
            // 
            this.panelScanning.Controls.Add(this.labelScanning);
            this.panelScanning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelScanning.Name = "panelScanning";
            // 
            // labelScanning
            // 
            this.labelScanning.Location = new System.Drawing.Point(20, 20);
            this.labelScanning.Name = "labelScanning";
            this.labelScanning.Size = new System.Drawing.Size(420, 24);
            this.labelScanning.Text = "Scanning your folders for videos...";
            // 
            // panelWelcome
            // 
            this.panelWelcome.Controls.Add(this.labelWelcomeTitle);
            this.panelWelcome.Controls.Add(this.labelWelcome);
            this.panelWelcome.Controls.Add(this.radioButtonShowWelcomeScreen);
            this.panelWelcome.Controls.Add(this.radioButtonDontShowWelcomeScreen);
            this.panelWelcome.Controls.Add(this.buttonClose);
            this.panelWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWelcome.Name = "panelWelcome";
            // 
            // labelWelcomeTitle
            // 
            this.labelWelcomeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelWelcomeTitle.Location = new System.Drawing.Point(20, 20);
            this.labelWelcomeTitle.Name = "labelWelcomeTitle";
            this.labelWelcomeTitle.Size = new System.Drawing.Size(420, 24);
            this.labelWelcomeTitle.Text = "Getting started";
            // 
            // labelWelcome
            // 
            this.labelWelcome.Location = new System.Drawing.Point(20, 56);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(420, 90);
            this.labelWelcome.Text = "Organize: pick a video of your folders to play it.\r\nEnhance: turn on the fixes the video needs and compare before and after.\r\nShare: save the enhanced video, mail it or upload it.";
            // 
            // radioButtonShowWelcomeScreen
            // 
            this.radioButtonShowWelcomeScreen.Checked = true;
            this.radioButtonShowWelcomeScreen.Location = new System.Drawing.Point(20, 156);
            this.radioButtonShowWelcomeScreen.Name = "radioButtonShowWelcomeScreen";
            this.radioButtonShowWelcomeScreen.Size = new System.Drawing.Size(300, 20);
            this.radioButtonShowWelcomeScreen.TabIndex = 0;
            this.radioButtonShowWelcomeScreen.TabStop = true;
            this.radioButtonShowWelcomeScreen.Text = "Show this screen at startup";
            // 
            // radioButtonDontShowWelcomeScreen
            // 
            this.radioButtonDontShowWelcomeScreen.Location = new System.Drawing.Point(20, 180);
            this.radioButtonDontShowWelcomeScreen.Name = "radioButtonDontShowWelcomeScreen";
            this.radioButtonDontShowWelcomeScreen.Size = new System.Drawing.Size(300, 20);
            this.radioButtonDontShowWelcomeScreen.TabIndex = 1;
            this.radioButtonDontShowWelcomeScreen.Text = "Don't show this screen again";
            this.radioButtonDontShowWelcomeScreen.CheckedChanged += new System.EventHandler(this.radioButtonDontShowWelcomeScreen_CheckedChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.DrawBorder = true;
            this.buttonClose.Location = new System.Drawing.Point(340, 210);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 30);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // StartForm
            // 
            this.ClientSize = new System.Drawing.Size(460, 260);
            this.Controls.Add(this.panelChoose);
            this.Controls.Add(this.panelScanning);
            this.Controls.Add(this.panelWelcome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome";
            this.panelChoose.ResumeLayout(false);
            this.panelScanning.ResumeLayout(false);
            this.panelWelcome.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
