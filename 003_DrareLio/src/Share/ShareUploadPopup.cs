/*
 * Gives the upload panels their common state and behaviour. Each subclass builds the controls in
 * its own designer code and wires their clicks to the protected handlers here, which re-raise them
 * as public events with the panel as sender. The host sets InputFrameSize, which resets the
 * frame-size choice, and reads SelectedFrameSize when uploading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio.Share
{
    /// <summary>
    /// What the YouTube and Facebook upload panels share: the user links, the frame size of the
    /// enhanced copy, the upload notification and the Upload and Cancel buttons. Each panel makes
    /// and places these controls in its own InitializeComponent.
    /// </summary>
    public abstract class ShareUploadPopup : ISharePopup
    {
        public event EventHandler ButtonUploadClicked;
        public event EventHandler ButtonCancelClicked;
        public event EventHandler LinkChangeUserClicked;
        public event EventHandler LinkUsernameClicked;

        private Size _inputFrameSize;
        /// <summary>
        /// Heights by frame-size index: 0 stands for Keep original, and 1 to 3 match the 320x240,
        /// 640x480 and 1280x720 entries, so both lists must keep the same length and order.
        /// </summary>
        private static readonly int[] heights = { 0, 240, 480, 720 };

        protected System.Windows.Forms.LinkLabel linkUsername;
        protected System.Windows.Forms.LinkLabel linkChangeUser;
        protected TalvaTia.CarmelComboBox comboBoxFrameSize;
        protected System.Windows.Forms.Label labelNotification;
        protected TalvaTia.CarmelRenderedButton buttonUpload;

        /// <summary>
        /// Turns the panel into a borderless child that fills its container. A Form can sit inside
        /// another control only once TopLevel is false.
        /// </summary>
        internal void SetEmbedded(Form form)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Owner = form;
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
            this.Visible = true;
        }

        public override Size InputFrameSize
        {
            get { return _inputFrameSize; }
            set
            {
                // Each new input size resets the choice to Keep original, so a size picked for an
                // earlier video is not carried over.
                _inputFrameSize = value;
                comboBoxFrameSize.SelectedIndex = 0;
            }
        }

        public override Size SelectedFrameSize
        {
            // Only a height is chosen and the width stays 0. Index 2 gives Size(0, 480), while
            // index 0 or no selection (-1) gives Size.Empty.
            get { return comboBoxFrameSize.SelectedIndex <= 0 ? Size.Empty : new Size(0, heights[comboBoxFrameSize.SelectedIndex]); }
        }

        public override string GetPremiumIdentificatorString()
        {
            return "HD";
        }

        public void disableUploadButton()
        {
            buttonUpload.Enabled = false;
        }

        public void enableUploadButton()
        {
            buttonUpload.Enabled = true;
        }

        /// <summary>
        /// Tells the user an upload is running; no other upload starts meanwhile.
        /// </summary>
        public void setUploadNotifications()
        {
            labelNotification.Visible = true;
            buttonUpload.Enabled = false;
        }

        public void removeUploadNotifications()
        {
            labelNotification.Visible = false;
            buttonUpload.Enabled = true;
        }

        protected void buttonUpload_Click(object sender, EventArgs e)
        {
            if(ButtonUploadClicked != null)
                ButtonUploadClicked(this, e);
        }

        protected void buttonCancel_Click(object sender, EventArgs e)
        {
            if(ButtonCancelClicked != null)
                ButtonCancelClicked(this, e);
        }

        protected void linkChangeUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if(LinkChangeUserClicked != null)
                LinkChangeUserClicked(this, e);
        }

        protected void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if(LinkUsernameClicked != null)
                LinkUsernameClicked(this, e);
        }
    }
}
