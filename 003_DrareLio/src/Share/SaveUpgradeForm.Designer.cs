namespace DrareLio.Share
{
	partial class SaveUpgradeForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DrareLio.Controls.LabelIgnoreMouse labelFeatures;
		private TalvaTia.CarmelRenderedButton buttonUpgrade;
		private TalvaTia.CarmelRenderedButton buttonCancel;
		private DrareLio.Controls.LabelIgnoreMouse labelFeatureList;
		private TalvaTia.CarmelPanel panelButtons;
		private TalvaTia.CarmelPanel panelDistancer;
		private DrareLio.Controls.LabelIgnoreMouse label1;
		private DrareLio.Controls.LabelIgnoreMouse label2;
		private DrareLio.Controls.PictureBoxIgnoreMouse pictureBox1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveUpgradeForm));
			this.buttonUpgrade = new TalvaTia.CarmelRenderedButton();
			this.buttonCancel = new TalvaTia.CarmelRenderedButton();
			this.panelButtons = new TalvaTia.CarmelPanel();
			this.panelDistancer = new TalvaTia.CarmelPanel();
			this.label2 = new DrareLio.Controls.LabelIgnoreMouse();
			this.label1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelFeatureList = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelFeatures = new DrareLio.Controls.LabelIgnoreMouse();
			this.pictureBox1 = new DrareLio.Controls.PictureBoxIgnoreMouse();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonUpgrade
			// 
			this.buttonUpgrade.BackColor = System.Drawing.Color.Transparent;
			this.buttonUpgrade.ButtonSkinHeight = -1;
			this.buttonUpgrade.ButtonSkinWidth = 75;
			this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonUpgrade.DisabledIconOpacity = ((byte)(255));
			this.buttonUpgrade.DisabledOpacity = ((byte)(255));
			resources.ApplyResources(this.buttonUpgrade, "buttonUpgrade");
			this.buttonUpgrade.DoDPIResize = true;
			this.buttonUpgrade.DrawBorder = true;
			this.buttonUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpgrade.Image")));
			this.buttonUpgrade.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.ImageDisabled = null;
			this.buttonUpgrade.ImageDown = null;
			this.buttonUpgrade.ImageIcon = null;
			this.buttonUpgrade.ImageIconDisabled = null;
			this.buttonUpgrade.ImageIconDown = null;
			this.buttonUpgrade.ImageIconDownOver = null;
			this.buttonUpgrade.ImageIconOver = null;
			this.buttonUpgrade.ImageIconPosition = new System.Drawing.Point(-1, -1);
			this.buttonUpgrade.ImageOver = null;
			this.buttonUpgrade.Name = "buttonUpgrade";
			this.buttonUpgrade.NeighborButton = null;
			this.buttonUpgrade.PreRendered = false;
			this.buttonUpgrade.RenderButtonOnTextChange = true;
			this.buttonUpgrade.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Standard;
			this.buttonUpgrade.TabStop = false;
			this.buttonUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonUpgrade.TextLeftOffset = 0;
			this.buttonUpgrade.TextTopOffset = 0;
			this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.ButtonSkinHeight = -1;
			this.buttonCancel.ButtonSkinWidth = 75;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.DisabledIconOpacity = ((byte)(255));
			this.buttonCancel.DisabledOpacity = ((byte)(255));
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DoDPIResize = true;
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
			this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Standard;
			this.buttonCancel.TabStop = false;
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancel.TextLeftOffset = 0;
			this.buttonCancel.TextTopOffset = 0;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelButtons
			// 
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.BackColor = System.Drawing.Color.Transparent;
			this.panelButtons.BackgroundImageClient = null;
			this.panelButtons.BackgroundImageTop = null;
			this.panelButtons.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.OnlyClient;
			this.panelButtons.Controls.Add(this.buttonUpgrade);
			this.panelButtons.Controls.Add(this.panelDistancer);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.ReceiveMouseEvents = false;
			// 
			// panelDistancer
			// 
			this.panelDistancer.BackColor = System.Drawing.Color.Transparent;
			this.panelDistancer.BackgroundImageClient = null;
			this.panelDistancer.BackgroundImageTop = null;
			this.panelDistancer.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.OnlyClient;
			resources.ApplyResources(this.panelDistancer, "panelDistancer");
			this.panelDistancer.Name = "panelDistancer";
			this.panelDistancer.ReceiveMouseEvents = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			this.label2.ReceiveMouseEvents = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			this.label1.ReceiveMouseEvents = false;
			// 
			// labelFeatureList
			// 
			resources.ApplyResources(this.labelFeatureList, "labelFeatureList");
			this.labelFeatureList.BackColor = System.Drawing.Color.Transparent;
			this.labelFeatureList.Name = "labelFeatureList";
			this.labelFeatureList.ReceiveMouseEvents = false;
			// 
			// labelFeatures
			// 
			resources.ApplyResources(this.labelFeatures, "labelFeatures");
			this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
			this.labelFeatures.Name = "labelFeatures";
			this.labelFeatures.ReceiveMouseEvents = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = global::DrareLio.Properties.Resources.premium_ribbon_invert;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.ReceiveMouseEvents = false;
			this.pictureBox1.TabStop = false;
			// 
			// SaveUpgradeForm
			// 
			this.AcceptButton = this.buttonUpgrade;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::DrareLio.Properties.Resources.window_bck;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelFeatureList);
			this.Controls.Add(this.labelFeatures);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveUpgradeForm";
			this.ShowInTaskbar = false;
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

            ldr.g.load_resources(this);
		}

		#endregion
	}
}
