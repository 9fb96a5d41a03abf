/*
 * A dialog that lists one localized line for each feature flag passed in, then sizes itself to fit
 * that list. Upgrade opens UpgradeForm. If that returns OK, it sets Program.restart and closes the
 * main form. Otherwise this dialog returns OK. Cancel returns Cancel.
 */
using DrareLio.Tools;
using System;
using System.Windows.Forms;

namespace DrareLio.Share
{
	public partial class SaveUpgradeForm : Form
	{
		string strSV = "", strHD = "", strCL = "", strVN = "", strSR = "";
		
		public SaveUpgradeForm(bool save, bool hd, bool clean, bool vintage, bool superRes)
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);

			// The label starts empty so that AddFeatureString puts no line break before the first
			// entry.
			labelFeatureList.Text = "";

			strSV = Localization.useString("strUpgrade_BatchSave");
			strHD = Localization.useString("strUpgrade_HDSave");
			strCL = Localization.useString("strUpgrade_Clean");
			strVN = Localization.useString("strUpgrade_Vintage");
			strSR = Localization.useString("strUpgrade_SuperRes");
			
			if (save)
				AddFeatureString(strSV);

			if (hd)
				AddFeatureString(strHD);

			if (clean)
				AddFeatureString(strCL);

			if (vintage)
				AddFeatureString(strVN);

			if (superRes)
				AddFeatureString(strSR);

			// distance is the non-client height (window minus client height). The window ends 110
			// pixels plus twice that distance below the list.
			int distance = Height - ClientSize.Height;
			Height = this.labelFeatureList.Bottom + (distance * 2) + 110;
		}

		protected override void WndProc(ref Message m)
		{
			if (!DesignMode)
			{
				switch (m.Msg)
				{
					// WM_NCHITTEST answered with HTCAPTION (2) lets the whole window be dragged
					// like a title bar.
					case 0x84:
						m.Result = new IntPtr(2);
						return;
					// WM_NCLBUTTONDBLCLK is swallowed, so a double-click on that pseudo-caption
					// does not maximize the window.
					case 0xA3:
						return;
				}
			}
			base.WndProc(ref m);
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds WS_THICKFRAME to the borderless window style.
				cp.Style |= 0x40000;
				return cp;
			}
		}

		#region String collector

		private void AddFeatureString(string str)
		{
			// The CRLF goes only between entries, so two flags give "A\r\nB".
			if (labelFeatureList.Text != "")
				labelFeatureList.Text += "\r\n";
			labelFeatureList.Text += str;
		}

		#endregion

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void buttonUpgrade_Click(object sender, EventArgs e)
		{
			UpgradeForm up = new UpgradeForm();
			if (up.ShowDialog() == DialogResult.OK)
			{
				Program.restart = true;
				(Application.OpenForms["MainForm"] as MainForm).Close();
			}
			else
				DialogResult = DialogResult.OK;
		}
	}
}
