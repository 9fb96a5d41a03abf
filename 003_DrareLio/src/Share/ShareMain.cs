/*
 * Shows a caption and four stacked buttons (Save to a file, E-mail, YouTube and Facebook) and
 * turns each button's click into its own public event, so the host never needs to know about the
 * buttons. Each event is raised with the panel, not the button, as sender. Nothing happens when no
 * handler is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
    /// <summary>
    /// First panel of the Share tab: one button per way of sharing. The host brings the panel of
    /// the chosen way to the front.
    /// </summary>
    public class ShareMain : UserControl
    {
        public event EventHandler ButtonSaveClicked;
        public event EventHandler ButtonEmailClicked;
        public event EventHandler ButtonYouTubeClicked;
        public event EventHandler ButtonFacebookClicked;

        public ShareMain()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);
        }

        /// <summary>
        /// Each click handler checks for a subscriber first, because raising an event with no
        /// handlers would throw a NullReferenceException. The other three handlers follow the same
        /// pattern.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if(ButtonSaveClicked != null)
                ButtonSaveClicked(this, e);
        }

        private void buttonEmail_Click(object sender, EventArgs e)
        {
            if(ButtonEmailClicked != null)
                ButtonEmailClicked(this, e);
        }

        private void buttonYouTube_Click(object sender, EventArgs e)
        {
            if(ButtonYouTubeClicked != null)
                ButtonYouTubeClicked(this, e);
        }

        private void buttonFacebook_Click(object sender, EventArgs e)
        {
            if(ButtonFacebookClicked != null)
                ButtonFacebookClicked(this, e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new TalvaTia.CarmelCaptionLabel();
            this.buttonSave = new TalvaTia.CarmelRenderedButton();
            this.buttonEmail = new TalvaTia.CarmelRenderedButton();
            this.buttonYouTube = new TalvaTia.CarmelRenderedButton();
            this.buttonFacebook = new TalvaTia.CarmelRenderedButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 24);
            this.label1.Text = "Share";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonSave
            // 
            this.buttonSave.ButtonSkinWidth = 200;
            this.buttonSave.Location = new System.Drawing.Point(20, 50);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
            this.buttonSave.Size = new System.Drawing.Size(200, 36);
            this.buttonSave.Text = "Save to a file";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEmail
            // 
            this.buttonEmail.ButtonSkinWidth = 200;
            this.buttonEmail.Location = new System.Drawing.Point(20, 96);
            this.buttonEmail.Name = "buttonEmail";
            this.buttonEmail.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
            this.buttonEmail.Size = new System.Drawing.Size(200, 36);
            this.buttonEmail.Text = "E-mail";
            this.buttonEmail.Click += new System.EventHandler(this.buttonEmail_Click);
            // 
            // buttonYouTube
            // 
            this.buttonYouTube.ButtonSkinWidth = 200;
            this.buttonYouTube.Location = new System.Drawing.Point(20, 142);
            this.buttonYouTube.Name = "buttonYouTube";
            this.buttonYouTube.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
            this.buttonYouTube.Size = new System.Drawing.Size(200, 36);
            this.buttonYouTube.Text = "YouTube";
            this.buttonYouTube.Click += new System.EventHandler(this.buttonYouTube_Click);
            // 
            // buttonFacebook
            // 
            this.buttonFacebook.ButtonSkinWidth = 200;
            this.buttonFacebook.Location = new System.Drawing.Point(20, 188);
            this.buttonFacebook.Name = "buttonFacebook";
            this.buttonFacebook.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
            this.buttonFacebook.Size = new System.Drawing.Size(200, 36);
            this.buttonFacebook.Text = "Facebook";
            this.buttonFacebook.Click += new System.EventHandler(this.buttonFacebook_Click);
            // 
            // ShareMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.buttonFacebook);
            this.Controls.Add(this.buttonYouTube);
            this.Controls.Add(this.buttonEmail);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Name = "ShareMain";
            this.Size = new System.Drawing.Size(245, 370);
            this.ResumeLayout(false);
        }

        #endregion

        private TalvaTia.CarmelCaptionLabel label1;
        private TalvaTia.CarmelRenderedButton buttonSave;
        private TalvaTia.CarmelRenderedButton buttonEmail;
        private TalvaTia.CarmelRenderedButton buttonYouTube;
        private TalvaTia.CarmelRenderedButton buttonFacebook;
    }
}
