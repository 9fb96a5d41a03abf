/*
 * A two-button dialog whose result reflects the licence state after the purchase attempt, not the
 * button that was pressed.
 */
using System;
using System.Windows.Forms;
using DraneNia.Core;
using DrareLio.Tools;

namespace DrareLio.Share
{
	/// <summary>
	/// Offers the premium version. Buy hands over to the licence system's store; the dialog ends
	/// with OK only when the licence reads as registered afterwards, which makes the caller restart
	/// the program with the premium features.
	/// </summary>
	public class UpgradeForm : Form
	{
		public UpgradeForm()
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
		}

		private void buttonBuy_Click(object sender, EventArgs e)
		{
			// BuyNow gets this window's handle, and the licence state is read only after it
			// returns. Assigning DialogResult closes a dialog shown with ShowDialog.
			Protection.BuyNow(Handle);
			DialogResult = (Protection.State == Protection.Type.MDSP_REGISTERED) ? DialogResult.OK : DialogResult.Cancel;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelUpgrade = new System.Windows.Forms.Label();
			this.buttonBuy = new TalvaTia.CarmelRenderedButton();
			this.buttonCancel = new TalvaTia.CarmelRenderedButton();
			this.SuspendLayout();
			// 
			// labelUpgrade
			// 
			this.labelUpgrade.BackColor = System.Drawing.Color.Transparent;
			this.labelUpgrade.Location = new System.Drawing.Point(12, 12);
			this.labelUpgrade.Name = "labelUpgrade";
			this.labelUpgrade.Size = new System.Drawing.Size(296, 60);
			this.labelUpgrade.Text = "Upgrade to the premium version to save in HD, with the Clean and Vintage filters and with 2x super-resolution.";
			// 
			// buttonBuy
			// 
			this.buttonBuy.ButtonSkinWidth = 75;
			this.buttonBuy.Location = new System.Drawing.Point(152, 84);
			this.buttonBuy.Name = "buttonBuy";
			this.buttonBuy.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Standard;
			this.buttonBuy.Size = new System.Drawing.Size(75, 24);
			this.buttonBuy.Text = "Buy now";
			this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.ButtonSkinWidth = 75;
			this.buttonCancel.Location = new System.Drawing.Point(233, 84);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Standard;
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// UpgradeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
			this.ClientSize = new System.Drawing.Size(320, 120);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonBuy);
			this.Controls.Add(this.labelUpgrade);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpgradeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upgrade";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label labelUpgrade;
		private TalvaTia.CarmelRenderedButton buttonBuy;
		private TalvaTia.CarmelRenderedButton buttonCancel;
	}
}
