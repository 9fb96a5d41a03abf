/*
 * Shows a fixed, non-resizable dialog with a localized message and three buttons that start a
 * purchase, start an international purchase, or cancel. The constructor first builds the controls
 * from the form's resources, then swaps in the localized text and hides the international button
 * for the "AC" distribution. Every button handler ends by setting DialogResult to Cancel, so the
 * caller gets the same result whichever button is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Ini;

using TalvaTia;

using DraneNia.Core;


namespace DrareLio.Share

{
	public class SaveExpiredForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label labelExpired;
    private TalvaTia.CarmelRenderedButton buttonBuy;
    private TalvaTia.CarmelRenderedButton buttonCancel;
    private TalvaTia.CarmelRenderedButton buttonBuyIntl;

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveExpiredForm));
      this.labelExpired = new System.Windows.Forms.Label();
      this.buttonBuy = new TalvaTia.CarmelRenderedButton();
      this.buttonCancel = new TalvaTia.CarmelRenderedButton();
      this.buttonBuyIntl = new TalvaTia.CarmelRenderedButton();
      this.SuspendLayout();
      // 
      // labelExpired
      // 
      this.labelExpired.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelExpired, "labelExpired");
      this.labelExpired.Name = "labelExpired";
      // 
      // buttonBuy
      // 
      resources.ApplyResources(this.buttonBuy, "buttonBuy");
      this.buttonBuy.BackColor = System.Drawing.Color.Transparent;
      this.buttonBuy.ButtonSkinWidth = 75;
      this.buttonBuy.DrawBorder = true;
      this.buttonBuy.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuy.Image")));
      this.buttonBuy.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonBuy.ImageDisabled = null;
      this.buttonBuy.ImageDown = null;
      this.buttonBuy.ImageIcon = null;
      this.buttonBuy.ImageIconDisabled = null;
      this.buttonBuy.ImageIconDown = null;
      this.buttonBuy.ImageIconDownOver = null;
      this.buttonBuy.ImageIconOver = null;
      this.buttonBuy.ImageIconPosition = new System.Drawing.Point(-1, -1);
      this.buttonBuy.ImageOver = null;
      this.buttonBuy.Name = "buttonBuy";
      this.buttonBuy.NeighborButton = null;
      this.buttonBuy.PreRendered = false;
      this.buttonBuy.RenderButtonOnTextChange = true;
      this.buttonBuy.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
      this.buttonBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonBuy.TextLeftOffset = 0;
      this.buttonBuy.TextTopOffset = 0;
      this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
      this.buttonCancel.ButtonSkinWidth = 75;
      this.buttonCancel.DrawBorder = true;
      this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
      this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonCancel.ImageDisabled = null;
      this.buttonCancel.ImageDown = null;
      this.buttonCancel.ImageIcon = null;
      this.buttonCancel.ImageIconDisabled = null;
      this.buttonCancel.ImageIconDown = null;
      this.buttonCancel.ImageIconDownOver = null;
      this.buttonCancel.ImageIconOver = null;
      this.buttonCancel.ImageIconPosition = new System.Drawing.Point(-1, -1);
      this.buttonCancel.ImageOver = null;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.NeighborButton = null;
      this.buttonCancel.PreRendered = false;
      this.buttonCancel.RenderButtonOnTextChange = true;
      this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
      this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonCancel.TextLeftOffset = 0;
      this.buttonCancel.TextTopOffset = 0;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonBuyIntl
      // 
      resources.ApplyResources(this.buttonBuyIntl, "buttonBuyIntl");
      this.buttonBuyIntl.BackColor = System.Drawing.Color.Transparent;
      this.buttonBuyIntl.ButtonSkinWidth = 75;
      this.buttonBuyIntl.DrawBorder = true;
      this.buttonBuyIntl.Image = ((System.Drawing.Image)(resources.GetObject("buttonBuyIntl.Image")));
      this.buttonBuyIntl.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonBuyIntl.ImageDisabled = null;
      this.buttonBuyIntl.ImageDown = null;
      this.buttonBuyIntl.ImageIcon = null;
      this.buttonBuyIntl.ImageIconDisabled = null;
      this.buttonBuyIntl.ImageIconDown = null;
      this.buttonBuyIntl.ImageIconDownOver = null;
      this.buttonBuyIntl.ImageIconOver = null;
      this.buttonBuyIntl.ImageIconPosition = new System.Drawing.Point(-1, -1);
      this.buttonBuyIntl.ImageOver = null;
      this.buttonBuyIntl.Name = "buttonBuyIntl";
      this.buttonBuyIntl.NeighborButton = null;
      this.buttonBuyIntl.PreRendered = false;
      this.buttonBuyIntl.RenderButtonOnTextChange = true;
      this.buttonBuyIntl.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Biggest;
      this.buttonBuyIntl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.buttonBuyIntl.TextLeftOffset = 0;
      this.buttonBuyIntl.TextTopOffset = 0;
      this.buttonBuyIntl.Click += new System.EventHandler(this.buttonBuyIntl_Click);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
      this.Controls.Add(this.buttonBuyIntl);
      this.Controls.Add(this.buttonBuy);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.labelExpired);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SaveExpiredForm";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);

    }
		#endregion
  


		public SaveExpiredForm ( )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      string szCaption;

      // This replaces any label text applied from resources in InitializeComponent, so the
      // localized string is what the user sees.
      szCaption = Localization.useString("strSaveExpired");

      labelExpired.Text = szCaption;

      // The match is exact and case-sensitive; any other distro value leaves the international
      // button visible.
      if (Common.GetVersion().szDistro == "AC")
      {
        buttonBuyIntl.Visible = false;
      }

		}

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void buttonBuy_Click(object sender, System.EventArgs e)
    {
      // Finds the open main window by its form Name so its window handle can be passed to BuyNow.
      MainForm oMain = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;

      Protection.BuyNow(oMain.Handle);
      // When the dialog is shown with ShowDialog, setting DialogResult closes it; the result stays
      // Cancel even after a purchase is started.
      this.DialogResult = DialogResult.Cancel;
    }

    private void buttonBuyIntl_Click(object sender, System.EventArgs e)
    {
      Protection.BuyInternational();
      this.DialogResult = DialogResult.Cancel;
    }
	}
}
