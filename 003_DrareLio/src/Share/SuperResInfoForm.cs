/*
 * Keeps one lazily created info window for 2x super-resolution and turns a close by the user into
 * a hide, so the same instance can be shown again.
 */
using System;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
	/// <summary>
	/// The one window that explains 2x super-resolution. Closing it only hides it, so the save
	/// panel's link can show the same window again.
	/// </summary>
	public class SuperResInfoForm : Form
	{
		private static SuperResInfoForm instance;

		public static SuperResInfoForm GetInstance()
		{
			if(instance == null)
				instance = new SuperResInfoForm();
			return instance;
		}

		private SuperResInfoForm()
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
		}

		private void SuperResInfoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close by the user is cancelled. Other close reasons, such as the application
			// exiting, let the window really close.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonClose = new TalvaTia.CarmelRenderedButton();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.BackColor = System.Drawing.Color.Transparent;
			this.labelInfo.Location = new System.Drawing.Point(12, 12);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(296, 72);
			this.labelInfo.Text = "2x super-resolution doubles the detail of a standard-definition video (576 lines or less) when you save it to a larger frame size, instead of only stretching the picture.";
			// 
			// buttonClose
			// 
			this.buttonClose.ButtonSkinWidth = 75;
			this.buttonClose.Location = new System.Drawing.Point(233, 92);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Standard;
			this.buttonClose.Size = new System.Drawing.Size(75, 24);
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// SuperResInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
			this.ClientSize = new System.Drawing.Size(320, 128);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SuperResInfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "2x super-resolution";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SuperResInfoForm_FormClosing);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelInfo;
		private TalvaTia.CarmelRenderedButton buttonClose;
	}
}
