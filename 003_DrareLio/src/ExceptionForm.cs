/*
 * Lays out a fixed-size dialog with a message label, a link label and an OK button that Enter also
 * presses; Message and LinkText set the two texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio
{
	/// <summary>
	/// Error message with a help link. ShowDialog returns Abort when the link is clicked (the
	/// caller then opens the help page), OK otherwise.
	/// </summary>
	public class ExceptionForm : Form
	{
		private Label labelMessage;
		private LinkLabel linkLabel;
		private Button buttonOK;

		public ExceptionForm()
		{
			InitializeComponent();
		}

		public string Message
		{
			get { return labelMessage.Text; }
			set { labelMessage.Text = value; }
		}

		public string LinkText
		{
			get { return linkLabel.Text; }
			set { linkLabel.Text = value; }
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Setting DialogResult on a modal form closes it, as the OK button does.
			DialogResult = DialogResult.Abort;
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.linkLabel = new LinkLabel();
			this.buttonOK = new Button();
			this.SuspendLayout();
			//
			// labelMessage
			//
			this.labelMessage.Location = new Point(12, 12);
			this.labelMessage.Size = new Size(376, 80);
			//
			// linkLabel
			//
			this.linkLabel.AutoSize = true;
			this.linkLabel.Location = new Point(12, 100);
			this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			//
			// buttonOK
			//
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(313, 128);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			//
			// ExceptionForm
			//
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new Size(400, 163);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Application.ProductName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
