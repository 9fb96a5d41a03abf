namespace DrareLio
{
    partial class BrowseWorkspace
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseWorkspace));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelClient = new DrareLio.CarmelBufferedPanel();
            this.buttonClearSearch = new TalvaTia.CarmelButton();
            this.pictureMagnGlass = new TalvaTia.CarmelButton();
            this.textBoxSearch = new TalvaTia.CarmelRenderedTextBox();
            this.panelLeft = new DrareLio.CarmelBufferedPanel();
            this.buttonImport = new TalvaTia.CarmelRenderedButton();
            this.comboBoxSortType = new TalvaTia.CarmelComboBox();
            this.buttonCollapseAll = new TalvaTia.CarmelButton();
            this.buttonExpandAll = new TalvaTia.CarmelButton();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.labelScanning = new System.Windows.Forms.Label();
            this.processAnim = new DrareLio.Controls.Animation();
            this.pictureZoom = new System.Windows.Forms.PictureBox();
            this.trackBarZoom = new TalvaTia.CarmelTrackBar();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.timerBrowserRefresh = new System.Timers.Timer();
            this.timerVideoSelect = new System.Windows.Forms.Timer(this.components);
            this.timerHideControls = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.videoBrowser = new DrareLio.VideoBrowser();
            this.panelReminder = new TalvaTia.CarmelPanel();
            this.labelReminder = new System.Windows.Forms.Label();
            this.buttonViewAll = new TalvaTia.CarmelRenderedButton();
            this.panelHeader.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerBrowserRefresh)).BeginInit();
            this.panelReminder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panelHeader.Controls.Add(this.panelClient);
            this.panelHeader.Controls.Add(this.panelLeft);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.buttonClearSearch);
            this.panelClient.Controls.Add(this.pictureMagnGlass);
            this.panelClient.Controls.Add(this.textBoxSearch);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.MinimumSize = new System.Drawing.Size(250, 0);
            this.panelClient.Name = "panelClient";
            // 
            // buttonClearSearch
            // 
            resources.ApplyResources(this.buttonClearSearch, "buttonClearSearch");
            this.buttonClearSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonClearSearch.DoDPIResize = true;
            this.buttonClearSearch.DrawBorder = true;
            this.buttonClearSearch.Image = global::DrareLio.Properties.Resources.search_clear_up;
            this.buttonClearSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClearSearch.ImageDisabled = global::DrareLio.Properties.Resources.search_clear_up;
            this.buttonClearSearch.ImageDown = global::DrareLio.Properties.Resources.search_clear_down;
            this.buttonClearSearch.ImageOver = global::DrareLio.Properties.Resources.search_clear_over;
            this.buttonClearSearch.Name = "buttonClearSearch";
            this.buttonClearSearch.NeighborButton = null;
            this.buttonClearSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonClearSearch.TextLeftOffset = 0;
            this.buttonClearSearch.TextTopOffset = 0;
            this.buttonClearSearch.Click += new System.EventHandler(this.buttonClearSearch_Click);
            // 
            // pictureMagnGlass
            // 
            resources.ApplyResources(this.pictureMagnGlass, "pictureMagnGlass");
            this.pictureMagnGlass.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pictureMagnGlass.DoDPIResize = true;
            this.pictureMagnGlass.DrawBorder = true;
            this.pictureMagnGlass.Image = global::DrareLio.Properties.Resources.search_mag_glass_icon;
            this.pictureMagnGlass.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureMagnGlass.ImageDisabled = global::DrareLio.Properties.Resources.search_mag_glass_icon_disabled;
            this.pictureMagnGlass.ImageDown = global::DrareLio.Properties.Resources.search_mag_glass_icon_down;
            this.pictureMagnGlass.ImageOver = global::DrareLio.Properties.Resources.search_mag_glass_icon_over;
            this.pictureMagnGlass.Name = "pictureMagnGlass";
            this.pictureMagnGlass.NeighborButton = null;
            this.pictureMagnGlass.TabStop = false;
            this.pictureMagnGlass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pictureMagnGlass.TextLeftOffset = 0;
            this.pictureMagnGlass.TextTopOffset = 0;
            this.pictureMagnGlass.Click += new System.EventHandler(this.pictureMagnGlass_Click);
            // 
            // textBoxSearch
            // 
            resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
            this.textBoxSearch.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.textBoxSearch.CutLeftEdge = true;
            this.textBoxSearch.CutRightEdge = true;
            this.textBoxSearch.MaxLength = 32767;
            this.textBoxSearch.Multiline = false;
            this.textBoxSearch.MultilineHeight = 21;
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.PasswordChar = '\0';
            this.textBoxSearch.ReadOnly = false;
            this.textBoxSearch.UseSystemPasswordChar = false;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.buttonImport);
            this.panelLeft.Controls.Add(this.comboBoxSortType);
            this.panelLeft.Controls.Add(this.buttonCollapseAll);
            this.panelLeft.Controls.Add(this.buttonExpandAll);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // buttonImport
            // 
            this.buttonImport.ButtonSkinHeight = -1;
            this.buttonImport.ButtonSkinWidth = 84;
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonImport.DisabledIconOpacity = 255;
            this.buttonImport.DisabledOpacity = 255;
            this.buttonImport.DoDPIResize = true;
            this.buttonImport.DrawBorder = false;
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonImport.ImageDisabled = null;
            this.buttonImport.ImageDown = null;
            this.buttonImport.ImageIcon = global::DrareLio.Properties.Resources.import_icon;
            this.buttonImport.ImageIconDisabled = global::DrareLio.Properties.Resources.import_icon_disabled;
            this.buttonImport.ImageIconDown = global::DrareLio.Properties.Resources.import_icon;
            this.buttonImport.ImageIconDownOver = global::DrareLio.Properties.Resources.import_icon;
            this.buttonImport.ImageIconOver = global::DrareLio.Properties.Resources.import_icon;
            this.buttonImport.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonImport.ImageOver = null;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.NeighborButton = null;
            this.buttonImport.PreRendered = false;
            this.buttonImport.RenderButtonOnTextChange = true;
            this.buttonImport.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonImport.TextLeftOffset = 12;
            this.buttonImport.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonImport, resources.GetString("buttonImport.ToolTip"));
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonImport.Resize += new System.EventHandler(this.buttonImport_Resize);
            // 
            // comboBoxSortType
            // 
            this.comboBoxSortType.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.comboBoxSortType.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxSortType.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxSortType.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxSortType.ButtonWidth = 28;
            this.comboBoxSortType.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.comboBoxSortType.DropDownHeight = 106;
            this.comboBoxSortType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSortType.DropDownWidth = 140;
            this.comboBoxSortType.DroppedDown = false;
            resources.ApplyResources(this.comboBoxSortType, "comboBoxSortType");
            this.comboBoxSortType.FormattingEnabled = true;
            this.comboBoxSortType.Items.AddRange(new object[] {
            resources.GetString("comboBoxSortType.Items"),
            resources.GetString("comboBoxSortType.Items1")});
            this.comboBoxSortType.Name = "comboBoxSortType";
            this.comboBoxSortType.SelectedIndex = -1;
            this.comboBoxSortType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSortType_SelectedIndexChanged);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCollapseAll.DoDPIResize = true;
            this.buttonCollapseAll.DrawBorder = false;
            this.buttonCollapseAll.Image = global::DrareLio.Properties.Resources.thumb_view_btn_up;
            this.buttonCollapseAll.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCollapseAll.ImageDisabled = null;
            this.buttonCollapseAll.ImageDown = global::DrareLio.Properties.Resources.thumb_view_btn_down;
            this.buttonCollapseAll.ImageOver = global::DrareLio.Properties.Resources.thumb_view_btn_over;
            resources.ApplyResources(this.buttonCollapseAll, "buttonCollapseAll");
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.NeighborButton = null;
            this.buttonCollapseAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCollapseAll.TextLeftOffset = 0;
            this.buttonCollapseAll.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonCollapseAll, resources.GetString("buttonCollapseAll.ToolTip"));
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonExpandAll.DoDPIResize = true;
            this.buttonExpandAll.DrawBorder = false;
            this.buttonExpandAll.Image = global::DrareLio.Properties.Resources.list_view_btn_up;
            this.buttonExpandAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExpandAll.ImageDisabled = null;
            this.buttonExpandAll.ImageDown = global::DrareLio.Properties.Resources.list_view_btn_down;
            this.buttonExpandAll.ImageOver = global::DrareLio.Properties.Resources.list_view_btn_over;
            resources.ApplyResources(this.buttonExpandAll, "buttonExpandAll");
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.NeighborButton = null;
            this.buttonExpandAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonExpandAll.TextLeftOffset = 0;
            this.buttonExpandAll.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonExpandAll, resources.GetString("buttonExpandAll.ToolTip"));
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonCollapseAll_Click);
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panelFooter.Controls.Add(this.labelScanning);
            this.panelFooter.Controls.Add(this.processAnim);
            this.panelFooter.Controls.Add(this.pictureZoom);
            this.panelFooter.Controls.Add(this.trackBarZoom);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // labelScanning
            // 
            resources.ApplyResources(this.labelScanning, "labelScanning");
            this.labelScanning.AutoEllipsis = true;
            this.labelScanning.Name = "labelScanning";
            // 
            // processAnim
            // 
            this.processAnim.BackColor = System.Drawing.Color.Transparent;
            this.processAnim.Images = ((System.Collections.ArrayList)(resources.GetObject("processAnim.Images")));
            this.processAnim.Interval = 500;
            resources.ApplyResources(this.processAnim, "processAnim");
            this.processAnim.Name = "processAnim";
            // 
            // pictureZoom
            // 
            resources.ApplyResources(this.pictureZoom, "pictureZoom");
            this.pictureZoom.BackColor = System.Drawing.Color.Transparent;
            this.pictureZoom.ErrorImage = null;
            this.pictureZoom.Image = global::DrareLio.Properties.Resources.zoom_thumb_icon;
            this.pictureZoom.InitialImage = null;
            this.pictureZoom.Name = "pictureZoom";
            this.pictureZoom.TabStop = false;
            // 
            // trackBarZoom
            // 
            this.trackBarZoom.BackColor = System.Drawing.Color.Transparent;
            this.trackBarZoom.BarLeft = 0;
            this.trackBarZoom.DefaultValue = -1;
            resources.ApplyResources(this.trackBarZoom, "trackBarZoom");
            this.trackBarZoom.DrawFocusedRect = false;
            this.trackBarZoom.ImageBack = null;
            this.trackBarZoom.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarZoom.ImageBar")));
            this.trackBarZoom.ImageKnobDisabled = global::DrareLio.Properties.Resources.slider_knob_disabled;
            this.trackBarZoom.ImageKnobDown = global::DrareLio.Properties.Resources.slider_knob_down;
            this.trackBarZoom.ImageKnobNorm = global::DrareLio.Properties.Resources.trackbar_knob;
            this.trackBarZoom.ImageKnobOver = global::DrareLio.Properties.Resources.slider_knob_over;
            this.trackBarZoom.ImageTick = null;
            this.trackBarZoom.KnobTop = 0;
            this.trackBarZoom.LargeChange = 10;
            this.trackBarZoom.LockingValue = -1;
            this.trackBarZoom.Maximum = 60;
            this.trackBarZoom.Minimum = 0;
            this.trackBarZoom.Name = "trackBarZoom";
            this.trackBarZoom.ProcessMouseWheel = true;
            this.trackBarZoom.RenderBar = false;
            this.trackBarZoom.ScrollingIdle = 200;
            this.trackBarZoom.SmallChange = 8;
            this.trackBarZoom.TickFrequency = 12;
            this.trackBarZoom.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.None;
            this.trackBarZoom.Value = 60;
            this.trackBarZoom.ScrollingBegin += new System.EventHandler(this.trackBarZoom_ScrollingBegin);
            this.trackBarZoom.MouseCaptureChanged += new System.EventHandler(this.trackBarZoom_MouseCaptureChanged);
            this.trackBarZoom.Scroll += new System.EventHandler(this.trackBarZoom_Scroll);
            this.trackBarZoom.ScrollingEnd += new System.EventHandler(this.trackBarZoom_ScrollingEnd);
            this.trackBarZoom.MouseEnter += new System.EventHandler(this.trackBarZoom_MouseEnter);
            // 
            // timerBrowserRefresh
            // 
            this.timerBrowserRefresh.Interval = 5000D;
            this.timerBrowserRefresh.SynchronizingObject = this;
            this.timerBrowserRefresh.Elapsed += new System.Timers.ElapsedEventHandler(this.timerBrowserRefresh_Elapsed);
            // 
            // timerVideoSelect
            // 
            this.timerVideoSelect.Enabled = true;
            this.timerVideoSelect.Tick += new System.EventHandler(this.timerVideoSelect_Tick);
            // 
            // timerHideControls
            // 
            this.timerHideControls.Tick += new System.EventHandler(this.timerHideControls_Tick);
            // 
            // videoBrowser
            // 
            this.videoBrowser.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            resources.ApplyResources(this.videoBrowser, "videoBrowser");
            this.videoBrowser.Name = "videoBrowser";
            this.videoBrowser.RootFolder = null;
            this.videoBrowser.ThumbSize = new System.Drawing.Size(100, 100);
            this.videoBrowser.WireframeThumbs = false;
            this.videoBrowser.ScrollBarDragEnds += new System.EventHandler(this.videoBrowser_ScrollBarDragEnds);
            this.videoBrowser.DeleteClicked += new DrareLio.VideoFolderEventHandler(this.videoBrowser_DeleteClicked);
            this.videoBrowser.RemoveGalleryClicked += new DrareLio.VideoFolderEventHandler(this.videoBrowser_RemoveGalleryClicked);
            this.videoBrowser.AutoEnhanceClicked += new DrareLio.VideoFolderEventHandler(this.videoBrowser_EnhanceClicked);
            this.videoBrowser.Layout += new System.Windows.Forms.LayoutEventHandler(this.videoBrowser_Layout);
            this.videoBrowser.SaveClicked += new DrareLio.VideoFolderEventHandler(this.videoBrowser_SaveClicked);
            this.videoBrowser.ScrollBarDragBegins += new System.EventHandler(this.videoBrowser_ScrollBarDragBegins);
            this.videoBrowser.VideoSelected += new DrareLio.VideoSelectedEventHandler(this.videoBrowser_VideoSelected);
            this.videoBrowser.VideoDoubleClicked += new System.EventHandler(this.videoBrowser_VideoDoubleClicked);
            // 
            // panelReminder
            // 
            this.panelReminder.BackColor = System.Drawing.Color.Transparent;
            this.panelReminder.BackgroundImage = global::DrareLio.Properties.Resources.reminder_bar_bck;
            this.panelReminder.BackgroundImageClient = null;
            resources.ApplyResources(this.panelReminder, "panelReminder");
            this.panelReminder.BackgroundImageTop = null;
            this.panelReminder.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
            this.panelReminder.Controls.Add(this.labelReminder);
            this.panelReminder.Controls.Add(this.buttonViewAll);
            this.panelReminder.ForeColor = System.Drawing.Color.White;
            this.panelReminder.Name = "panelReminder";
            this.panelReminder.ReceiveMouseEvents = true;
            // 
            // labelReminder
            // 
            resources.ApplyResources(this.labelReminder, "labelReminder");
            this.labelReminder.BackColor = System.Drawing.Color.Transparent;
            this.labelReminder.Name = "labelReminder";
            // 
            // buttonViewAll
            // 
            this.buttonViewAll.BackColor = System.Drawing.Color.Transparent;
            this.buttonViewAll.ButtonSkinHeight = -1;
            this.buttonViewAll.ButtonSkinWidth = -1;
            this.buttonViewAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonViewAll.DisabledIconOpacity = 255;
            this.buttonViewAll.DisabledOpacity = 255;
            this.buttonViewAll.DoDPIResize = true;
            this.buttonViewAll.DrawBorder = true;
            resources.ApplyResources(this.buttonViewAll, "buttonViewAll");
            this.buttonViewAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonViewAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewAll.Image")));
            this.buttonViewAll.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonViewAll.ImageDisabled = null;
            this.buttonViewAll.ImageDown = null;
            this.buttonViewAll.ImageIcon = null;
            this.buttonViewAll.ImageIconDisabled = null;
            this.buttonViewAll.ImageIconDown = null;
            this.buttonViewAll.ImageIconDownOver = null;
            this.buttonViewAll.ImageIconOver = null;
            this.buttonViewAll.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonViewAll.ImageOver = null;
            this.buttonViewAll.Name = "buttonViewAll";
            this.buttonViewAll.NeighborButton = null;
            this.buttonViewAll.PreRendered = false;
            this.buttonViewAll.RenderButtonOnTextChange = true;
            this.buttonViewAll.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonViewAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonViewAll.TextLeftOffset = 0;
            this.buttonViewAll.TextTopOffset = 0;
            this.buttonViewAll.Layout += new System.Windows.Forms.LayoutEventHandler(this.buttonViewAll_Layout);
            this.buttonViewAll.Click += new System.EventHandler(this.buttonViewAll_Click);
            // 
            // BrowseWorkspace
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.Controls.Add(this.videoBrowser);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelReminder);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BrowseWorkspace";
            this.Shown += new System.EventHandler(this.BrowseWorkspace_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BrowseWorkspace_FormClosed);
            this.panelHeader.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerBrowserRefresh)).EndInit();
            this.panelReminder.ResumeLayout(false);
            this.panelReminder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private TalvaTia.CarmelRenderedButton buttonImport;
        private System.Windows.Forms.Panel panelFooter;
        private TalvaTia.CarmelTrackBar trackBarZoom;
        private System.Windows.Forms.PictureBox pictureZoom;
        private TalvaTia.CarmelComboBox comboBoxSortType;
        private TalvaTia.CarmelRenderedTextBox textBoxSearch;
        private TalvaTia.CarmelButton buttonCollapseAll;
        private TalvaTia.CarmelButton buttonExpandAll;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DrareLio.CarmelBufferedPanel panelLeft;
        private DrareLio.CarmelBufferedPanel panelClient;
        private System.Windows.Forms.Timer timerVideoSelect;
        private System.Windows.Forms.Timer timerHideControls;
        private DrareLio.Controls.Animation processAnim;
        private System.Windows.Forms.ToolTip toolTip1;
        private TalvaTia.CarmelButton pictureMagnGlass;
        private TalvaTia.CarmelButton buttonClearSearch;
        private System.Windows.Forms.Label labelScanning;
        private TalvaTia.CarmelPanel panelReminder;
        private TalvaTia.CarmelRenderedButton buttonViewAll;
        private System.Windows.Forms.Label labelReminder;
        public DrareLio.VideoBrowser videoBrowser;
        public System.Timers.Timer timerBrowserRefresh;
    }
}
