namespace DrareLio
{
    partial class VideoBrowser
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoBrowser));
            this.carmelVScrollBar = new TalvaTia.CarmelVScrollBar();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.enhanceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetEnhMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateInGalleryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenWithMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveGalleryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerVisibility = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // carmelVScrollBar
            // 
            this.carmelVScrollBar.AccessibleDescription = null;
            this.carmelVScrollBar.AccessibleName = null;
            resources.ApplyResources(this.carmelVScrollBar, "carmelVScrollBar");
            this.carmelVScrollBar.BackgroundImage = null;
            this.carmelVScrollBar.Font = null;
            this.carmelVScrollBar.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBack")));
            this.carmelVScrollBar.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom")));
            this.carmelVScrollBar.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom_Down")));
            this.carmelVScrollBar.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollBottom_Over")));
            this.carmelVScrollBar.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack")));
            this.carmelVScrollBar.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack_Down")));
            this.carmelVScrollBar.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBack_Over")));
            this.carmelVScrollBar.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom")));
            this.carmelVScrollBar.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom_Down")));
            this.carmelVScrollBar.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerBottom_Over")));
            this.carmelVScrollBar.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid")));
            this.carmelVScrollBar.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid_Down")));
            this.carmelVScrollBar.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerMid_Over")));
            this.carmelVScrollBar.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop")));
            this.carmelVScrollBar.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop_Down")));
            this.carmelVScrollBar.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollerTop_Over")));
            this.carmelVScrollBar.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop")));
            this.carmelVScrollBar.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop_Down")));
            this.carmelVScrollBar.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("carmelVScrollBar.Image_ScrollTop_Over")));
            this.carmelVScrollBar.LargeChange = 100;
            this.carmelVScrollBar.Maximum = 150;
            this.carmelVScrollBar.Minimum = 0;
            this.carmelVScrollBar.Name = "carmelVScrollBar";
            this.carmelVScrollBar.PanelScroller = null;
            this.carmelVScrollBar.ScrollingIdle = 250;
            this.carmelVScrollBar.SmallChange = 10;
            this.carmelVScrollBar.Value = 0;
            this.carmelVScrollBar.ScrollingBegin += new System.EventHandler(this.carmelVScrollBar_ScrollingBegin);
            this.carmelVScrollBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseDown);
            this.carmelVScrollBar.ScrollingEnd += new System.EventHandler(this.carmelVScrollBar_ScrollingEnd);
            this.carmelVScrollBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.carmelVScrollBar_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleDescription = null;
            this.contextMenuStrip1.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.BackgroundImage = null;
            this.contextMenuStrip1.Font = null;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enhanceMenuItem,
            this.ResetEnhMenuItem,
            this.shareMenuItem,
            this.locateMenuItem,
            this.locateInGalleryToolStripMenuItem,
            this.OpenWithMenuItem,
            this.deleteMenuItem,
            this.RemoveGalleryMenuItem,
            this.renameMenuItem,
            this.propertiesMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // enhanceMenuItem
            // 
            this.enhanceMenuItem.AccessibleDescription = null;
            this.enhanceMenuItem.AccessibleName = null;
            resources.ApplyResources(this.enhanceMenuItem, "enhanceMenuItem");
            this.enhanceMenuItem.BackgroundImage = null;
            this.enhanceMenuItem.Name = "enhanceMenuItem";
            this.enhanceMenuItem.ShortcutKeyDisplayString = null;
            this.enhanceMenuItem.Click += new System.EventHandler(this.enhanceMenuItem_Click);
            // 
            // ResetEnhMenuItem
            // 
            this.ResetEnhMenuItem.AccessibleDescription = null;
            this.ResetEnhMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ResetEnhMenuItem, "ResetEnhMenuItem");
            this.ResetEnhMenuItem.BackgroundImage = null;
            this.ResetEnhMenuItem.Name = "ResetEnhMenuItem";
            this.ResetEnhMenuItem.Click += new System.EventHandler(this.ResetEnhMenuItem_Click);
            // 
            // shareMenuItem
            // 
            this.shareMenuItem.AccessibleDescription = null;
            this.shareMenuItem.AccessibleName = null;
            resources.ApplyResources(this.shareMenuItem, "shareMenuItem");
            this.shareMenuItem.BackgroundImage = null;
            this.shareMenuItem.Name = "shareMenuItem";
            this.shareMenuItem.ShortcutKeyDisplayString = null;
            this.shareMenuItem.Click += new System.EventHandler(this.shareMenuItem_Click);
            // 
            // locateMenuItem
            // 
            this.locateMenuItem.AccessibleDescription = null;
            this.locateMenuItem.AccessibleName = null;
            resources.ApplyResources(this.locateMenuItem, "locateMenuItem");
            this.locateMenuItem.BackgroundImage = null;
            this.locateMenuItem.Name = "locateMenuItem";
            this.locateMenuItem.ShortcutKeyDisplayString = null;
            this.locateMenuItem.Click += new System.EventHandler(this.locateMenuItem_Click);
            // 
            // locateInGalleryToolStripMenuItem
            // 
            this.locateInGalleryToolStripMenuItem.AccessibleDescription = null;
            this.locateInGalleryToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.locateInGalleryToolStripMenuItem, "locateInGalleryToolStripMenuItem");
            this.locateInGalleryToolStripMenuItem.BackgroundImage = null;
            this.locateInGalleryToolStripMenuItem.Name = "locateInGalleryToolStripMenuItem";
            this.locateInGalleryToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.locateInGalleryToolStripMenuItem.Click += new System.EventHandler(this.locateInGalleryToolStripMenuItem_Click);
            // 
            // OpenWithMenuItem
            // 
            this.OpenWithMenuItem.AccessibleDescription = null;
            this.OpenWithMenuItem.AccessibleName = null;
            resources.ApplyResources(this.OpenWithMenuItem, "OpenWithMenuItem");
            this.OpenWithMenuItem.BackgroundImage = null;
            this.OpenWithMenuItem.Name = "OpenWithMenuItem";
            this.OpenWithMenuItem.ShortcutKeyDisplayString = null;
            this.OpenWithMenuItem.Click += new System.EventHandler(this.OpenWithMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.AccessibleDescription = null;
            this.deleteMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.BackgroundImage = null;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // RemoveGalleryMenuItem
            // 
            this.RemoveGalleryMenuItem.AccessibleDescription = null;
            this.RemoveGalleryMenuItem.AccessibleName = null;
            resources.ApplyResources(this.RemoveGalleryMenuItem, "RemoveGalleryMenuItem");
            this.RemoveGalleryMenuItem.BackgroundImage = null;
            this.RemoveGalleryMenuItem.Name = "RemoveGalleryMenuItem";
            this.RemoveGalleryMenuItem.ShortcutKeyDisplayString = null;
            this.RemoveGalleryMenuItem.Click += new System.EventHandler(this.RemoveGalleryMenuItem_Click);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.AccessibleDescription = null;
            this.renameMenuItem.AccessibleName = null;
            resources.ApplyResources(this.renameMenuItem, "renameMenuItem");
            this.renameMenuItem.BackgroundImage = null;
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.ShortcutKeyDisplayString = null;
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.AccessibleDescription = null;
            this.propertiesMenuItem.AccessibleName = null;
            resources.ApplyResources(this.propertiesMenuItem, "propertiesMenuItem");
            this.propertiesMenuItem.BackgroundImage = null;
            this.propertiesMenuItem.Name = "propertiesMenuItem";
            this.propertiesMenuItem.ShortcutKeyDisplayString = null;
            this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
            // 
            // timerVisibility
            // 
            this.timerVisibility.Interval = 200;
            this.timerVisibility.Tick += new System.EventHandler(this.timerVisibility_Tick);
            // 
            // VideoBrowser
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            this.BackgroundImage = null;
            this.Controls.Add(this.carmelVScrollBar);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "VideoBrowser";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            ldr.ResourceLoader.load_resources(this);
        }

        #endregion

        public TalvaTia.CarmelVScrollBar carmelVScrollBar;
        private System.Windows.Forms.ToolStripMenuItem enhanceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shareMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        private System.Windows.Forms.Timer timerVisibility;
        private System.Windows.Forms.ToolStripMenuItem OpenWithMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResetEnhMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveGalleryMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem locateInGalleryToolStripMenuItem;
    }
}
