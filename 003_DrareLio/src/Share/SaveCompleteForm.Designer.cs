namespace DrareLio.Share
{
    partial class SaveCompleteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TalvaTia.CarmelButton buttonClose;
        private System.Windows.Forms.Label labelComplete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timerFadeout;
        private System.Windows.Forms.Timer timerHide;
        public System.Windows.Forms.Label labelTotalTime;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveCompleteForm));
            this.buttonClose = new TalvaTia.CarmelButton();
            this.labelComplete = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTotalTime = new System.Windows.Forms.Label();
            this.timerFadeout = new System.Windows.Forms.Timer(this.components);
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.DrawBorder = false;
            this.buttonClose.Image = global::DrareLio.Properties.Resources.close_btn;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClose.ImageDisabled = global::DrareLio.Properties.Resources.close_btn;
            this.buttonClose.ImageDown = global::DrareLio.Properties.Resources.close_btn_down;
            this.buttonClose.ImageOver = global::DrareLio.Properties.Resources.close_btn_over;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.NeighborButton = null;
            this.buttonClose.TabStop = false;
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.TextLeftOffset = 0;
            this.buttonClose.TextTopOffset = 0;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelComplete
            // 
            this.labelComplete.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelComplete, "labelComplete");
            this.labelComplete.Name = "labelComplete";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::DrareLio.Properties.Resources.save_complete_icon;
            this.panel1.Name = "panel1";
            // 
            // labelTotalTime
            // 
            this.labelTotalTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTotalTime, "labelTotalTime");
            this.labelTotalTime.Name = "labelTotalTime";
            // 
            // timerFadeout
            // 
            this.timerFadeout.Interval = 50;
            this.timerFadeout.Tick += new System.EventHandler(this.timerFadeout_Tick);
            // 
            // timerHide
            // 
            this.timerHide.Interval = 5000;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // SaveCompleteForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::DrareLio.Properties.Resources.background_minimized;
            this.Controls.Add(this.labelTotalTime);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelComplete);
            this.Controls.Add(this.buttonClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SaveCompleteForm";
            this.Opacity = 0.9;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SaveCompleteForm_Layout);
            this.VisibleChanged += new System.EventHandler(this.SaveCompleteForm_VisibleChanged);
            this.ResumeLayout(false);

            ldr.g.load_resources(this);
        }

        #endregion
    }
}
