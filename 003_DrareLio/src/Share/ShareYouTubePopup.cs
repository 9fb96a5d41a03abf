/*
 * Builds the YouTube upload form and exposes what the user typed as read-only properties. The
 * sign-in name, password and video path are plain values the host sets and reads back. The
 * category box is filled from the same array that CategoryProperty indexes, so a selected position
 * always maps to its term. ResetForm clears only the video's texts and the public flag.
 * SetUserLabel must be called after User is set for the link to show the name.
 */
using System;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
    /// <summary>
    /// Upload panel of the Share tab for YouTube: the signed-in user, the video's title,
    /// description, category, tags and privacy, and the frame size of the enhanced copy.
    /// </summary>
    public class ShareYouTubePopup : ShareUploadPopup
    {
        public FixPlayer fixPlayer;

        private string _user;
        private string _password;
        private string _videoFile;

        // YouTube category terms, in the order of the category box
        private static readonly string[] categories = { "People", "Film", "Autos", "Music", "Animals", "Sports", "Travel", "Games", "Comedy", "News", "Entertainment", "Education", "Howto", "Nonprofit", "Tech" };

        public ShareYouTubePopup()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);
            // Categories must be added before ResetForm runs, because setting SelectedIndex to 0
            // on an empty combo box throws.
            comboBoxCategory.Items.AddRange(categories);
            comboBoxFrameSize.DrawItem += new EventHandler(ComboBox_DrawItem);
            ResetForm();
        }

        /// <summary>
        /// Empties the video's texts; the user stays signed in.
        /// </summary>
        public override void ResetForm()
        {
            textBoxTitle.Text = "";
            textBoxDescription.Text = "";
            textBoxTags.Text = "";
            comboBoxCategory.SelectedIndex = 0;
            checkBoxPublic.Checked = true;
        }

        public string VideoFile
        {
            get { return _videoFile; }
            set { _videoFile = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Title { get { return textBoxTitle.Text; } }
        public string Description { get { return textBoxDescription.Text; } }
        /// <summary>
        /// With nothing selected the index is -1, and Math.Max turns it into 0, so the first term,
        /// People, is returned instead of an index error.
        /// </summary>
        public string CategoryProperty { get { return categories[Math.Max(0, comboBoxCategory.SelectedIndex)]; } }
        public string Tags { get { return textBoxTags.Text; } }
        /// <summary>
        /// Always reports English; no control sets the language.
        /// </summary>
        public string Language { get { return "en"; } }
        public bool CheckedPublic { get { return checkBoxPublic.Checked; } }

        public void SetUserLabel()
        {
            // Copies the stored user into the link, so the link shows only what User held at the
            // time of this call.
            linkUsername.Text = _user;
        }

        public void setFocusToTextBoxes()
        {
            textBoxTitle.Focus();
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
            this.labelTags = new System.Windows.Forms.Label();
            this.textBoxTags = new System.Windows.Forms.TextBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.comboBoxCategory = new TalvaTia.CarmelComboBox();
            this.labelFrameSize = new System.Windows.Forms.Label();
            this.comboBoxFrameSize = new TalvaTia.CarmelComboBox();
            this.checkBoxPublic = new System.Windows.Forms.CheckBox();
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
            this.label1.Text = "Upload to YouTube";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkUsername
            // 
            this.linkUsername.Location = new System.Drawing.Point(10, 40);
            this.linkUsername.Name = "linkUsername";
            this.linkUsername.Size = new System.Drawing.Size(130, 16);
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
            // labelTags
            // 
            this.labelTags.AutoSize = true;
            this.labelTags.Location = new System.Drawing.Point(10, 188);
            this.labelTags.Name = "labelTags";
            this.labelTags.Text = "Tags";
            // 
            // textBoxTags
            // 
            this.textBoxTags.Location = new System.Drawing.Point(10, 204);
            this.textBoxTags.Name = "textBoxTags";
            this.textBoxTags.Size = new System.Drawing.Size(226, 20);
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(10, 230);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Text = "Category";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.Location = new System.Drawing.Point(10, 246);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(226, 21);
            // 
            // labelFrameSize
            // 
            this.labelFrameSize.AutoSize = true;
            this.labelFrameSize.Location = new System.Drawing.Point(10, 274);
            this.labelFrameSize.Name = "labelFrameSize";
            this.labelFrameSize.Text = "Frame size";
            // 
            // comboBoxFrameSize
            // 
            this.comboBoxFrameSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameSize.Items.AddRange(new object[] { "Keep original", "320x240", "640x480", "1280x720" });
            this.comboBoxFrameSize.Location = new System.Drawing.Point(10, 290);
            this.comboBoxFrameSize.Name = "comboBoxFrameSize";
            this.comboBoxFrameSize.Size = new System.Drawing.Size(226, 21);
            // 
            // checkBoxPublic
            // 
            this.checkBoxPublic.Location = new System.Drawing.Point(10, 316);
            this.checkBoxPublic.Name = "checkBoxPublic";
            this.checkBoxPublic.Size = new System.Drawing.Size(226, 20);
            this.checkBoxPublic.Text = "Public (everyone can watch it)";
            // 
            // labelNotification
            // 
            this.labelNotification.Location = new System.Drawing.Point(10, 340);
            this.labelNotification.Name = "labelNotification";
            this.labelNotification.Size = new System.Drawing.Size(226, 16);
            this.labelNotification.Text = "An upload is in progress.";
            this.labelNotification.Visible = false;
            // 
            // buttonUpload
            // 
            this.buttonUpload.ButtonSkinWidth = 70;
            this.buttonUpload.Location = new System.Drawing.Point(90, 362);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonUpload.Size = new System.Drawing.Size(70, 24);
            this.buttonUpload.Text = "Upload";
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.Location = new System.Drawing.Point(166, 362);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.Size = new System.Drawing.Size(70, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ShareYouTubePopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ClientSize = new System.Drawing.Size(260, 400);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkUsername);
            this.Controls.Add(this.linkChangeUser);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelTags);
            this.Controls.Add(this.textBoxTags);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.labelFrameSize);
            this.Controls.Add(this.comboBoxFrameSize);
            this.Controls.Add(this.checkBoxPublic);
            this.Controls.Add(this.labelNotification);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ShareYouTubePopup";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private TalvaTia.CarmelCaptionLabel label1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelTags;
        private System.Windows.Forms.TextBox textBoxTags;
        private System.Windows.Forms.Label labelCategory;
        private TalvaTia.CarmelComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelFrameSize;
        private System.Windows.Forms.CheckBox checkBoxPublic;
        private TalvaTia.CarmelRenderedButton buttonCancel;
    }
}
