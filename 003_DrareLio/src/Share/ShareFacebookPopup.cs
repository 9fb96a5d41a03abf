/*
 * Collects a title, a description and a frame size for a Facebook upload; the host reads Title and
 * Description, may call ResetForm to clear the two text boxes, and may call RemoveLinks to hide
 * the account links.
 */
using System;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
    /// <summary>
    /// Upload panel of the Share tab for Facebook: the video's title and description and the frame
    /// size of the enhanced copy. The host sets filename to the file that is uploaded.
    /// </summary>
    public class ShareFacebookPopup : ShareUploadPopup
    {
        public string filename;

        public ShareFacebookPopup()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);
            // Registered after InitializeComponent because the combo box exists only from then on;
            // the combo is owner-drawn (OwnerDrawFixed), so its items are painted through this
            // handler.
            comboBoxFrameSize.DrawItem += new EventHandler(ComboBox_DrawItem);
        }

        public override void ResetForm()
        {
            // Only the text boxes are cleared; the frame size choice and filename keep their
            // values.
            textBoxTitle.Text = "";
            textBoxDescription.Text = "";
        }

        public string Title
        {
            get { return textBoxTitle.Text; }
            set { textBoxTitle.Text = value; }
        }

        public string Description
        {
            // Read-only: unlike Title, the description can be set only by typing in the box.
            get { return textBoxDescription.Text; }
        }

        /// <summary>
        /// The login is made in the browser, so the user and change-user links have nothing to show.
        /// </summary>
        public void RemoveLinks()
        {
            linkUsername.Visible = false;
            linkChangeUser.Visible = false;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new TalvaTia.CarmelCaptionLabel();
            this.linkUsername = new System.Windows.Forms.LinkLabel();
            this.linkChangeUser = new System.Windows.Forms.LinkLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelFrameSize = new System.Windows.Forms.Label();
            this.comboBoxFrameSize = new TalvaTia.CarmelComboBox();
            this.labelNotification = new System.Windows.Forms.Label();
            this.buttonUpload = new TalvaTia.CarmelRenderedButton();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 24);
            this.label1.Text = "Upload to Facebook";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkUsername
            // 
            this.linkUsername.Location = new System.Drawing.Point(10, 40);
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.Size = new System.Drawing.Size(130, 16);
            this.linkUsername.Text = "My Facebook";
            this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
            // 
            // linkChangeUser
            // 
            this.linkChangeUser.Location = new System.Drawing.Point(146, 40);
            this.linkChangeUser.Name = "linkChangeUser";
            this.linkChangeUser.Size = new System.Drawing.Size(90, 16);
            this.linkChangeUser.Text = "Change user";
            this.linkChangeUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChangeUser_LinkClicked);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(10, 64);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Title";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(10, 80);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(226, 20);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(10, 106);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(10, 122);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(226, 60);
            // 
            // labelFrameSize
            // 
            this.labelFrameSize.AutoSize = true;
            this.labelFrameSize.Location = new System.Drawing.Point(10, 188);
            this.labelFrameSize.Name = "labelFrameSize";
            this.labelFrameSize.Text = "Frame size";
            // 
            // comboBoxFrameSize
            // 
            this.comboBoxFrameSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameSize.Items.AddRange(new object[] { "Keep original", "320x240", "640x480", "1280x720" });
            this.comboBoxFrameSize.Location = new System.Drawing.Point(10, 204);
            this.comboBoxFrameSize.Name = "comboBoxFrameSize";
            this.comboBoxFrameSize.Size = new System.Drawing.Size(226, 21);
            // 
            // labelNotification
            // 
            this.labelNotification.Location = new System.Drawing.Point(10, 232);
            this.labelNotification.Name = "labelNotification";
            this.labelNotification.Size = new System.Drawing.Size(226, 16);
            this.labelNotification.Text = "An upload is in progress.";
            this.labelNotification.Visible = false;
            // 
            // buttonUpload
            // 
            this.buttonUpload.ButtonSkinWidth = 70;
            this.buttonUpload.Location = new System.Drawing.Point(90, 254);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonUpload.Size = new System.Drawing.Size(70, 24);
            this.buttonUpload.Text = "Upload";
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.Location = new System.Drawing.Point(166, 254);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ShareFacebookPopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(260, 300);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkUsername);
            this.Controls.Add(this.linkChangeUser);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelFrameSize);
            this.Controls.Add(this.comboBoxFrameSize);
            this.Controls.Add(this.labelNotification);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ShareFacebookPopup";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private TalvaTia.CarmelCaptionLabel label1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelFrameSize;
        private TalvaTia.CarmelRenderedButton buttonCancel;
    }
}
