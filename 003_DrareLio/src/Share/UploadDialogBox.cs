/*
 * A small fixed-size dialog that shows an upload notice, a link that opens a web page in the
 * browser, and an OK button that closes the dialog with an OK result. Its text and layout come
 * from the form's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace DrareLio.Share {
	public class UploadDialogBox : Form {
		private IContainer components;

		private Label labelUploadNotification;
		private LinkLabel linkUsername;
		private TalvaTia.CarmelRenderedButton buttonOK;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadDialogBox));
			this.labelUploadNotification = new System.Windows.Forms.Label();
			this.linkUsername = new System.Windows.Forms.LinkLabel();
			this.buttonOK = new TalvaTia.CarmelRenderedButton();
			this.SuspendLayout();
			//
			// labelUploadNotification
			//
			resources.ApplyResources(this.labelUploadNotification, "labelUploadNotification");
			this.labelUploadNotification.Name = "labelUploadNotification";
			//
			// linkUsername
			//
			resources.ApplyResources(this.linkUsername, "linkUsername");
			this.linkUsername.BackColor = System.Drawing.Color.Transparent;
			this.linkUsername.Name = "linkUsername";
			this.linkUsername.TabStop = true;
			this.linkUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsername_LinkClicked);
			//
			// buttonOK
			//
			this.buttonOK.ButtonSkinWidth = ((uint)(70u));
			this.buttonOK.DrawBorder = false;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOK.ImageDisabled = null;
			this.buttonOK.ImageDown = null;
			this.buttonOK.ImageIcon = null;
			this.buttonOK.ImageIconDisabled = null;
			this.buttonOK.ImageIconDown = null;
			this.buttonOK.ImageIconDownOver = null;
			this.buttonOK.ImageIconOver = null;
			this.buttonOK.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonOK.ImageOver = null;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.NeighborButton = null;
			this.buttonOK.PreRendered = false;
			this.buttonOK.RenderButtonOnTextChange = true;
			this.buttonOK.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Default;
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonOK.TextLeftOffset = 0;
			this.buttonOK.TextTopOffset = 0;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//
			// UploadDialogBox
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.linkUsername);
			this.Controls.Add(this.labelUploadNotification);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UploadDialogBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public UploadDialogBox() {
			this.InitializeComponent();
		}

		private void linkUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			DraneNia.Tools.HttpHelper.OpenInBrowser(@"http://www.youtube.com/my_videos");
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			// Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
			// caller.
			this.DialogResult = DialogResult.OK;
		}



	}
}
