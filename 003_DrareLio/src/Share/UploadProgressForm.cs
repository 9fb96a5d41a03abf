using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrareLio.Tools;
using UploadServices;

namespace DrareLio.Share
{
    /// <summary>
    /// Progress window of an upload: follows the uploader's Started, ProgressChanged and Completed
    /// events, and its Cancel button stops the upload. A finished YouTube upload is confirmed with
    /// the UploadDialogBox.
    /// </summary>
    public class UploadProgressForm : Form
    {
        public enum UploadType { YouTube, Facebook }

        private Uploader uploader;
        private UploadType uploadType;

        public UploadProgressForm()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);
        }

        /// <summary>
        /// Follows this uploader; an uploader that is used again (Facebook's) is not followed twice.
        /// </summary>
        public void SetUploadEvents(Uploader uploader)
        {
            if(this.uploader == uploader)
                return;
            if(this.uploader != null)
            {
                this.uploader.Started -= new EventHandler(uploader_Started);
                this.uploader.ProgressChanged -= new ProgressChangedEventHandler(uploader_ProgressChanged);
                this.uploader.Completed -= new RunWorkerCompletedEventHandler(uploader_Completed);
            }
            this.uploader = uploader;
            uploader.Started += new EventHandler(uploader_Started);
            uploader.ProgressChanged += new ProgressChangedEventHandler(uploader_ProgressChanged);
            uploader.Completed += new RunWorkerCompletedEventHandler(uploader_Completed);
        }

        public bool Minimized
        {
            set { WindowState = value ? FormWindowState.Minimized : FormWindowState.Normal; }
        }

        public void setImage(UploadType type)
        {
            uploadType = type;
            labelUpload.Text = (type == UploadType.YouTube) ? "Uploading to YouTube..." : "Uploading to Facebook...";
        }

        private void uploader_Started(object sender, EventArgs e)
        {
            progressBar.Value = 0;
            buttonCancel.Enabled = true;
        }

        private void uploader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void uploader_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            Hide();
            if(e.Error != null)
                MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if(!e.Cancelled && uploadType == UploadType.YouTube)
                new UploadDialogBox().ShowDialog();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            buttonCancel.Enabled = false;
            uploader.Cancel();
        }

        private void UploadProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window only hides it: the upload goes on and the window is used again.
            if(e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Minimized = true;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelUpload = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.SuspendLayout();
            // 
            // labelUpload
            // 
            this.labelUpload.Location = new System.Drawing.Point(12, 12);
            this.labelUpload.Name = "labelUpload";
            this.labelUpload.Size = new System.Drawing.Size(276, 16);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 34);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(276, 16);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.Location = new System.Drawing.Point(218, 60);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // UploadProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(300, 96);
            this.Controls.Add(this.labelUpload);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UploadProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadProgressForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelUpload;
        private System.Windows.Forms.ProgressBar progressBar;
        private TalvaTia.CarmelRenderedButton buttonCancel;
    }
}
