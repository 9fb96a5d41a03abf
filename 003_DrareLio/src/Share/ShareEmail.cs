using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
	public partial class ShareEmailPopup : UserControl
	{
		public event EventHandler ButtonCancelClicked;
		public event EventHandler ButtonSendClicked;

		private string pendingFile;
		private string pendingAddress;

		/// <summary>
		/// Asks for the address the enhanced copy is sent to.
		/// </summary>
		public ShareEmailPopup()
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
			ProcessVideoEx.Instance.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);
		}

		internal void SetEmbedded(Form form)
		{
			this.Dock = DockStyle.Fill;
			this.Visible = true;
		}

		public string Email
		{
			get { return textBoxEmail.Text; }
		}

		/// <summary>
		/// The file is still being rendered: it goes to the desktop's mail program, with the
		/// address, once the render queue has finished it.
		/// </summary>
		public void SendEmail(string file, string address)
		{
			pendingFile = file;
			pendingAddress = address;
		}

		private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
		{
			if (pendingFile == null)
				return;
			string file = pendingFile;
			pendingFile = null;
			if (ProcessVideoEx.Instance.Terminated || !File.Exists(file))
				return;
			try
			{
				Process.Start("xdg-email", "--attach \"" + Path.GetFullPath(file) + "\" \"" + pendingAddress + "\"");
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName);
			}
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			if (ButtonSendClicked != null)
				ButtonSendClicked(this, e);
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			if (ButtonCancelClicked != null)
				ButtonCancelClicked(this, e);
		}
	}
}
