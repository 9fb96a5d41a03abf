using System;
using System.Collections.Generic;
using DrareLio;
using System.Windows.Forms;
using System.Drawing;
/*
 * This code is for TreeView with background image.
 * It renders transparent checkboxes and +/- expanders:
 * http://www.codeproject.com/KB/cs/transparent_treeview.aspx
 * 
 * Those checkboxes require .NET 2.0, or higher
 * Make sure ItemHeight is an even integer. mine is 18
 */
namespace DrareLio {
    partial class FolderManagerDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderManagerDialog));
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelBack = new TalvaTia.CarmelPanel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new TalvaTia.CarmelRenderedButton();
            this.button3 = new TalvaTia.CarmelRenderedButton();
            this.imageListStates = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelBack
            // 
            this.panelBack.BackColor = Color.FromArgb(210, 210, 210);
            this.panelBack.BackgroundImageClient = null;
            this.panelBack.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelBack.BackgroundImageTop")));
            this.panelBack.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Top;
            this.panelBack.Controls.Add(this.panelClient);
            this.panelBack.Controls.Add(this.panelRight);
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.Name = "panelBack";
            this.panelBack.ReceiveMouseEvents = true;
            // 
            // panelClient
            // 
            this.panelClient.BackColor = System.Drawing.Color.Transparent;
            this.panelClient.Controls.Add(this.treeView1);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.Name = "panelClient";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.Transparent;
            this.panelRight.Controls.Add(this.listView1);
            this.panelRight.Controls.Add(this.listView2);
            this.panelRight.Controls.Add(this.button1);
            this.panelRight.Controls.Add(this.button3);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.ShowItemToolTips = true;
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView_DrawColumnHeader);
            this.listView1.DrawItem += new DrawListViewItemEventHandler(listView_DrawItem);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listView2.FullRowSelect = true;
            this.listView2.LargeImageList = this.imageList1;
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.Name = "listView2";
            this.listView2.OwnerDraw = true;
            this.listView2.ShowItemToolTips = true;
            this.listView2.SmallImageList = this.imageList1;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView_DrawColumnHeader);
            this.listView2.DrawItem += new DrawListViewItemEventHandler(listView_DrawItem);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ButtonSkinWidth = 75;
            this.button1.DrawBorder = true;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.ImageDisabled = null;
            this.button1.ImageDown = null;
            this.button1.ImageIcon = null;
            this.button1.ImageIconDisabled = null;
            this.button1.ImageIconDown = null;
            this.button1.ImageIconDownOver = null;
            this.button1.ImageIconOver = null;
            this.button1.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button1.ImageOver = null;
            this.button1.Name = "button1";
            this.button1.NeighborButton = null;
            this.button1.PreRendered = false;
            this.button1.RenderButtonOnTextChange = true;
            this.button1.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextLeftOffset = 0;
            this.button1.TextTopOffset = 0;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.ButtonSkinWidth = 75;
            this.button3.DrawBorder = true;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.ImageDisabled = null;
            this.button3.ImageDown = null;
            this.button3.ImageIcon = null;
            this.button3.ImageIconDisabled = null;
            this.button3.ImageIconDown = null;
            this.button3.ImageIconDownOver = null;
            this.button3.ImageIconOver = null;
            this.button3.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button3.ImageOver = null;
            this.button3.Name = "button3";
            this.button3.NeighborButton = null;
            this.button3.PreRendered = false;
            this.button3.RenderButtonOnTextChange = true;
            this.button3.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextLeftOffset = 0;
            this.button3.TextTopOffset = 0;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // imageListStates
            // 
            this.imageListStates.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStates.ImageStream")));
            this.imageListStates.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListStates.Images.SetKeyName(0, "ckbox_unchecked.bmp");
            this.imageListStates.Images.SetKeyName(1, "ckbox_checked.bmp");
            this.imageListStates.Images.SetKeyName(2, "expand_plus.bmp");
            this.imageListStates.Images.SetKeyName(3, "expand_minus.bmp");
            this.imageListStates.Images.SetKeyName(4, "vista_ckbox_unchecked.bmp");
            this.imageListStates.Images.SetKeyName(5, "vista_ckbox_checked.bmp");
            this.imageListStates.Images.SetKeyName(6, "vista_expand_plus.bmp");
            this.imageListStates.Images.SetKeyName(7, "vista_expand_minus.bmp");
            // 
            // FolderManagerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235,235,235);
            this.Controls.Add(this.panelBack);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderManagerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FolderManagerDialog_Shown);
            this.panelBack.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);

            ldr.g.load_resources(this);
        }
        #endregion
        private TalvaTia.CarmelRenderedButton button3;
        private TalvaTia.CarmelRenderedButton button1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView listView1;
        private ColumnHeader columnHeader1;
        private ListView listView2;
        private ColumnHeader columnHeader2;
        private TalvaTia.CarmelPanel panelBack;
        private Panel panelRight;
        private Panel panelClient;
        private ToolTip toolTip1;
        private ImageList imageListStates;
    }

}
