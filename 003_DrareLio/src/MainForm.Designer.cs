namespace DrareLio
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editResetSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTabs = new System.Windows.Forms.ToolStrip();
            this.buttonOrganize = new System.Windows.Forms.ToolStripButton();
            this.buttonEnhance = new System.Windows.Forms.ToolStripButton();
            this.buttonShare = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new TalvaTia.WelvifenSplitContainer();
            this.fixSettings = new DrareLio.FixSettings();
            this.menuStrip.SuspendLayout();
            this.toolStripTabs.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.MenuActivate += new System.EventHandler(this.menuStrip_MenuActivate);
            this.menuStrip.MenuDeactivate += new System.EventHandler(this.menuStrip_MenuDeactivate);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editResetSettingsMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // editResetSettingsMenuItem
            // 
            this.editResetSettingsMenuItem.Name = "editResetSettingsMenuItem";
            resources.ApplyResources(this.editResetSettingsMenuItem, "editResetSettingsMenuItem");
            this.editResetSettingsMenuItem.Click += new System.EventHandler(this.editResetSettingsMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // toolStripTabs
            // 
            this.toolStripTabs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonOrganize,
            this.buttonEnhance,
            this.buttonShare});
            resources.ApplyResources(this.toolStripTabs, "toolStripTabs");
            this.toolStripTabs.Name = "toolStripTabs";
            // 
            // buttonOrganize
            // 
            this.buttonOrganize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonOrganize.Name = "buttonOrganize";
            resources.ApplyResources(this.buttonOrganize, "buttonOrganize");
            this.buttonOrganize.Click += new System.EventHandler(this.buttonOrganize_Click);
            // 
            // buttonEnhance
            // 
            this.buttonEnhance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonEnhance.Name = "buttonEnhance";
            resources.ApplyResources(this.buttonEnhance, "buttonEnhance");
            this.buttonEnhance.Click += new System.EventHandler(this.buttonEnhance_Click);
            // 
            // buttonShare
            // 
            this.buttonShare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonShare.Name = "buttonShare";
            resources.ApplyResources(this.buttonShare, "buttonShare");
            this.buttonShare.Click += new System.EventHandler(this.buttonShare_Click);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.fixSettings);
            this.splitContainer.Panel2MinSize = 245;
            // 
            // fixSettings
            // 
            resources.ApplyResources(this.fixSettings, "fixSettings");
            this.fixSettings.Name = "fixSettings";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStripTabs);
            this.Controls.Add(this.menuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripTabs.ResumeLayout(false);
            this.toolStripTabs.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editResetSettingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripTabs;
        private System.Windows.Forms.ToolStripButton buttonOrganize;
        private System.Windows.Forms.ToolStripButton buttonEnhance;
        private System.Windows.Forms.ToolStripButton buttonShare;
        private TalvaTia.WelvifenSplitContainer splitContainer;
        private DrareLio.FixSettings fixSettings;
    }
}
