/*
 * Shows TextMessage in a fixed dialog above a "don't show again" check box; OK closes it with
 * DialogResult.OK, after which the caller reads DontShowAgain to keep the user's choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio
{
	/// <summary>
	/// Message with a "don't show again" check box; ShowDialog returns OK.
	/// </summary>
	public class MessageFormWithCheckbox : Form
	{
		private Label labelMessage;
		private CheckBox checkBoxDontShowAgain;
		private Button buttonOK;

		public MessageFormWithCheckbox()
		{
			InitializeComponent();
		}

		public string TextMessage
		{
			get { return labelMessage.Text; }
			set { labelMessage.Text = value; }
		}

		public bool DontShowAgain
		{
			get { return checkBoxDontShowAgain.Checked; }
		}

		private void InitializeComponent()
		{
			this.labelMessage = new Label();
			this.checkBoxDontShowAgain = new CheckBox();
			this.buttonOK = new Button();
			this.SuspendLayout();
			//
			// labelMessage
			//
			this.labelMessage.Location = new Point(12, 12);
			this.labelMessage.Size = new Size(376, 80);
			//
			// checkBoxDontShowAgain
			//
			this.checkBoxDontShowAgain.AutoSize = true;
			this.checkBoxDontShowAgain.Location = new Point(12, 100);
			this.checkBoxDontShowAgain.Text = "Don't show this message again";
			//
			// buttonOK
			//
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new Point(313, 128);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			//
			// MessageFormWithCheckbox
			//
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new Size(400, 163);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.checkBoxDontShowAgain);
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
