namespace DrareLio
{
    partial class FixPlayer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixPlayer));
            this.panelPlayer = new System.Windows.Forms.Panel();
            this.volumeBar = new TalvaTia.CarmelVolumeBar();
            this.buttonCompare = new TalvaTia.CarmelRenderedSpeedButton();
            this.trackTimeline = new DrareLio.Controls.CarmelTimeline();
            this.buttonRotate = new TalvaTia.CarmelRenderedButton();
            this.buttonSnapshot = new TalvaTia.CarmelRenderedButton();
            this.panelControls = new System.Windows.Forms.Panel();
            this.checkBoxLoop = new TalvaTia.CarmelRenderedSpeedButton();
            this.buttonBeginning = new TalvaTia.CarmelRenderedButton();
            this.buttonPlay = new TalvaTia.CarmelRenderedButton();
            this.labelPosition = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRotateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.editStartSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEndSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editResetSectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.movieCaptureSnapshotMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCompareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moviePlayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movieLoopPlaybackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.viewZoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewZoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewFitToWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.playVolumeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playVolumeMuteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.player = new DraneNia.Player.Player();
            this.timerFreeSpace = new System.Windows.Forms.Timer(this.components);
            this.panelPlayer.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPlayer
            // 
            this.panelPlayer.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panelPlayer.Controls.Add(this.volumeBar);
            this.panelPlayer.Controls.Add(this.buttonCompare);
            this.panelPlayer.Controls.Add(this.trackTimeline);
            this.panelPlayer.Controls.Add(this.buttonRotate);
            this.panelPlayer.Controls.Add(this.buttonSnapshot);
            this.panelPlayer.Controls.Add(this.panelControls);
            this.panelPlayer.Controls.Add(this.labelPosition);
            resources.ApplyResources(this.panelPlayer, "panelPlayer");
            this.panelPlayer.Name = "panelPlayer";
            this.panelPlayer.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelPlayer_Layout);
            // 
            // volumeBar
            // 
            resources.ApplyResources(this.volumeBar, "volumeBar");
            this.volumeBar.ImageEmpty = global::DrareLio.Properties.Resources.volume_adj_off;
            this.volumeBar.ImageFull = global::DrareLio.Properties.Resources.volume_adj_on;
            this.volumeBar.ImageKnob = global::DrareLio.Properties.Resources.volume_knob;
            this.volumeBar.ImageMuteOff = global::DrareLio.Properties.Resources.volume_speaker_on;
            this.volumeBar.ImageMuteOn = global::DrareLio.Properties.Resources.volume_speaker_off;
            this.volumeBar.Maximum = 100;
            this.volumeBar.Minimum = 0;
            this.volumeBar.Mute = false;
            this.volumeBar.Name = "volumeBar";
            this.volumeBar.TabStop = false;
            this.volumeBar.Value = 100;
            this.volumeBar.VolumeChanged += new System.EventHandler(this.volumeBar_VolumeChanged);
            this.volumeBar.MuteChanged += new System.EventHandler(this.volumeBar_MuteChanged);
            // 
            // buttonCompare
            // 
            this.buttonCompare.ButtonSkinHeight = -1;
            this.buttonCompare.ButtonSkinWidth = -1;
            this.buttonCompare.Checked = false;
            this.buttonCompare.DisabledIconOpacity = 255;
            this.buttonCompare.DisabledOpacity = 255;
            this.buttonCompare.DisabledPreservesCheckedState = false;
            this.buttonCompare.DrawBorder = false;
            resources.ApplyResources(this.buttonCompare, "buttonCompare");
            this.buttonCompare.ForegroundControl = null;
            this.buttonCompare.HoodOver = false;
            this.buttonCompare.Image = ((System.Drawing.Image)(resources.GetObject("buttonCompare.Image")));
            this.buttonCompare.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCompare.ImageDisabled = null;
            this.buttonCompare.ImageDown = null;
            this.buttonCompare.ImageDownOver = null;
            this.buttonCompare.ImageHood = null;
            this.buttonCompare.ImageIcon = global::DrareLio.Properties.Resources.split_screen;
            this.buttonCompare.ImageIconDisabled = global::DrareLio.Properties.Resources.split_screen_disabled;
            this.buttonCompare.ImageIconDown = global::DrareLio.Properties.Resources.split_screen;
            this.buttonCompare.ImageIconDownOver = global::DrareLio.Properties.Resources.split_screen;
            this.buttonCompare.ImageIconOver = global::DrareLio.Properties.Resources.split_screen;
            this.buttonCompare.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonCompare.ImageOver = null;
            this.buttonCompare.ImageWidthStretched = false;
            this.buttonCompare.Mode = TalvaTia.CarmelSpeedButtonMode.Normal;
            this.buttonCompare.Name = "buttonCompare";
            this.buttonCompare.NeighborButton = null;
            this.buttonCompare.RenderButtonOnTextChange = true;
            this.buttonCompare.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonCompare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCompare.TextLeftOffset = 0;
            this.buttonCompare.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonCompare, resources.GetString("buttonCompare.ToolTip"));
            this.buttonCompare.TwoLinesOfText = false;
            this.buttonCompare.Click += new System.EventHandler(this.buttonCompare_Click);
            // 
            // trackTimeline
            // 
            resources.ApplyResources(this.trackTimeline, "trackTimeline");
            this.trackTimeline.BackColor = System.Drawing.Color.Transparent;
            this.trackTimeline.MarkerLeftPosition = 0;
            this.trackTimeline.MarkerRightPosition = 0;
            this.trackTimeline.MarkersVisible = true;
            this.trackTimeline.Maximum = 1000;
            this.trackTimeline.MinimumSelection = 1000;
            this.trackTimeline.MinimumSize = new System.Drawing.Size(100, 28);
            this.trackTimeline.Name = "trackTimeline";
            this.trackTimeline.Selection = true;
            this.trackTimeline.SelectionEnd = 1000;
            this.trackTimeline.SelectionStart = 0;
            this.trackTimeline.ThumbHeight = 24;
            this.trackTimeline.Value = 0;
            this.trackTimeline.PositionChanged += new System.EventHandler(this.trackTimeline_PositionChanged);
            this.trackTimeline.SelectionEndChanged += new System.EventHandler(this.trackTimeline_SelectionEndChanged);
            this.trackTimeline.SelectionStartChanged += new System.EventHandler(this.trackTimeline_SelectionStartChanged);
            this.trackTimeline.MarkerLeftChanged += new System.EventHandler(this.trackTimeline_MarkerLeftChanged);
            this.trackTimeline.MarkerRightChanged += new System.EventHandler(this.trackTimeline_MarkerRightChanged);
            // 
            // buttonRotate
            // 
            this.buttonRotate.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.buttonRotate.ButtonSkinHeight = -1;
            this.buttonRotate.ButtonSkinWidth = -1;
            this.buttonRotate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRotate.DisabledIconOpacity = 255;
            this.buttonRotate.DisabledOpacity = 255;
            this.buttonRotate.DoDPIResize = true;
            this.buttonRotate.DrawBorder = false;
            resources.ApplyResources(this.buttonRotate, "buttonRotate");
            this.buttonRotate.Image = ((System.Drawing.Image)(resources.GetObject("buttonRotate.Image")));
            this.buttonRotate.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRotate.ImageDisabled = null;
            this.buttonRotate.ImageDown = null;
            this.buttonRotate.ImageIcon = global::DrareLio.Properties.Resources.rotate_icon;
            this.buttonRotate.ImageIconDisabled = global::DrareLio.Properties.Resources.rotate_icon_disabled;
            this.buttonRotate.ImageIconDown = global::DrareLio.Properties.Resources.rotate_icon;
            this.buttonRotate.ImageIconDownOver = global::DrareLio.Properties.Resources.rotate_icon;
            this.buttonRotate.ImageIconOver = global::DrareLio.Properties.Resources.rotate_icon;
            this.buttonRotate.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonRotate.ImageOver = null;
            this.buttonRotate.Name = "buttonRotate";
            this.buttonRotate.NeighborButton = null;
            this.buttonRotate.PreRendered = false;
            this.buttonRotate.RenderButtonOnTextChange = true;
            this.buttonRotate.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonRotate.TabStop = false;
            this.buttonRotate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonRotate.TextLeftOffset = 0;
            this.buttonRotate.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonRotate, resources.GetString("buttonRotate.ToolTip"));
            this.buttonRotate.Click += new System.EventHandler(this.buttonRotate_Click);
            // 
            // buttonSnapshot
            // 
            resources.ApplyResources(this.buttonSnapshot, "buttonSnapshot");
            this.buttonSnapshot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.buttonSnapshot.ButtonSkinHeight = -1;
            this.buttonSnapshot.ButtonSkinWidth = -1;
            this.buttonSnapshot.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSnapshot.DisabledIconOpacity = 255;
            this.buttonSnapshot.DisabledOpacity = 255;
            this.buttonSnapshot.DoDPIResize = true;
            this.buttonSnapshot.DrawBorder = false;
            this.buttonSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("buttonSnapshot.Image")));
            this.buttonSnapshot.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSnapshot.ImageDisabled = null;
            this.buttonSnapshot.ImageDown = null;
            this.buttonSnapshot.ImageIcon = global::DrareLio.Properties.Resources.snapshot_icon;
            this.buttonSnapshot.ImageIconDisabled = global::DrareLio.Properties.Resources.snapshot_icon_disabled;
            this.buttonSnapshot.ImageIconDown = global::DrareLio.Properties.Resources.snapshot_icon;
            this.buttonSnapshot.ImageIconDownOver = global::DrareLio.Properties.Resources.snapshot_icon;
            this.buttonSnapshot.ImageIconOver = global::DrareLio.Properties.Resources.snapshot_icon;
            this.buttonSnapshot.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonSnapshot.ImageOver = null;
            this.buttonSnapshot.Name = "buttonSnapshot";
            this.buttonSnapshot.NeighborButton = null;
            this.buttonSnapshot.PreRendered = false;
            this.buttonSnapshot.RenderButtonOnTextChange = true;
            this.buttonSnapshot.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonSnapshot.TabStop = false;
            this.buttonSnapshot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSnapshot.TextLeftOffset = 0;
            this.buttonSnapshot.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonSnapshot, resources.GetString("buttonSnapshot.ToolTip"));
            this.buttonSnapshot.Click += new System.EventHandler(this.buttonSnapshot_Click);
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.checkBoxLoop);
            this.panelControls.Controls.Add(this.buttonBeginning);
            this.panelControls.Controls.Add(this.buttonPlay);
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Name = "panelControls";
            this.panelControls.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelControls_Layout);
            // 
            // checkBoxLoop
            // 
            this.checkBoxLoop.ButtonSkinHeight = -1;
            this.checkBoxLoop.ButtonSkinWidth = -1;
            this.checkBoxLoop.Checked = false;
            this.checkBoxLoop.DisabledIconOpacity = 255;
            this.checkBoxLoop.DisabledOpacity = 255;
            this.checkBoxLoop.DisabledPreservesCheckedState = false;
            this.checkBoxLoop.DrawBorder = false;
            this.checkBoxLoop.ForegroundControl = null;
            this.checkBoxLoop.HoodOver = false;
            this.checkBoxLoop.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLoop.Image")));
            this.checkBoxLoop.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLoop.ImageDisabled = null;
            this.checkBoxLoop.ImageDown = null;
            this.checkBoxLoop.ImageDownOver = null;
            this.checkBoxLoop.ImageHood = null;
            this.checkBoxLoop.ImageIcon = global::DrareLio.Properties.Resources.loop_icon;
            this.checkBoxLoop.ImageIconDisabled = global::DrareLio.Properties.Resources.loop_icon_disabled;
            this.checkBoxLoop.ImageIconDown = global::DrareLio.Properties.Resources.loop_icon;
            this.checkBoxLoop.ImageIconDownOver = global::DrareLio.Properties.Resources.loop_icon;
            this.checkBoxLoop.ImageIconOver = global::DrareLio.Properties.Resources.loop_icon;
            this.checkBoxLoop.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.checkBoxLoop.ImageOver = null;
            this.checkBoxLoop.ImageWidthStretched = false;
            resources.ApplyResources(this.checkBoxLoop, "checkBoxLoop");
            this.checkBoxLoop.Mode = TalvaTia.CarmelSpeedButtonMode.Normal;
            this.checkBoxLoop.Name = "checkBoxLoop";
            this.checkBoxLoop.NeighborButton = null;
            this.checkBoxLoop.RenderButtonOnTextChange = true;
            this.checkBoxLoop.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.checkBoxLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLoop.TextLeftOffset = 0;
            this.checkBoxLoop.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.checkBoxLoop, resources.GetString("checkBoxLoop.ToolTip"));
            this.checkBoxLoop.TwoLinesOfText = false;
            this.checkBoxLoop.CheckedChanged += new System.EventHandler(this.checkBoxLoop_CheckedChanged);
            // 
            // buttonBeginning
            // 
            this.buttonBeginning.ButtonSkinHeight = -1;
            this.buttonBeginning.ButtonSkinWidth = -1;
            this.buttonBeginning.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBeginning.DisabledIconOpacity = 255;
            this.buttonBeginning.DisabledOpacity = 255;
            this.buttonBeginning.DoDPIResize = true;
            this.buttonBeginning.DrawBorder = false;
            this.buttonBeginning.Image = ((System.Drawing.Image)(resources.GetObject("buttonBeginning.Image")));
            this.buttonBeginning.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBeginning.ImageDisabled = null;
            this.buttonBeginning.ImageDown = null;
            this.buttonBeginning.ImageIcon = global::DrareLio.Properties.Resources.beginning_video_icon;
            this.buttonBeginning.ImageIconDisabled = global::DrareLio.Properties.Resources.beginning_video_icon_disabled;
            this.buttonBeginning.ImageIconDown = global::DrareLio.Properties.Resources.beginning_video_icon;
            this.buttonBeginning.ImageIconDownOver = global::DrareLio.Properties.Resources.beginning_video_icon;
            this.buttonBeginning.ImageIconOver = global::DrareLio.Properties.Resources.beginning_video_icon;
            this.buttonBeginning.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonBeginning.ImageOver = null;
            resources.ApplyResources(this.buttonBeginning, "buttonBeginning");
            this.buttonBeginning.Name = "buttonBeginning";
            this.buttonBeginning.NeighborButton = null;
            this.buttonBeginning.PreRendered = false;
            this.buttonBeginning.RenderButtonOnTextChange = true;
            this.buttonBeginning.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.buttonBeginning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBeginning.TextLeftOffset = 0;
            this.buttonBeginning.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonBeginning, resources.GetString("buttonBeginning.ToolTip"));
            this.buttonBeginning.Click += new System.EventHandler(this.buttonBeginning_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.ButtonSkinHeight = -1;
            this.buttonPlay.ButtonSkinWidth = -1;
            this.buttonPlay.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonPlay.DisabledIconOpacity = 255;
            this.buttonPlay.DisabledOpacity = 255;
            this.buttonPlay.DoDPIResize = true;
            this.buttonPlay.DrawBorder = false;
            this.buttonPlay.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlay.Image")));
            this.buttonPlay.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlay.ImageDisabled = null;
            this.buttonPlay.ImageDown = null;
            this.buttonPlay.ImageIcon = global::DrareLio.Properties.Resources.play_icon;
            this.buttonPlay.ImageIconDisabled = global::DrareLio.Properties.Resources.play_icon_disabled;
            this.buttonPlay.ImageIconDown = global::DrareLio.Properties.Resources.play_icon;
            this.buttonPlay.ImageIconDownOver = global::DrareLio.Properties.Resources.play_icon;
            this.buttonPlay.ImageIconOver = global::DrareLio.Properties.Resources.play_icon;
            this.buttonPlay.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonPlay.ImageOver = null;
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.NeighborButton = null;
            this.buttonPlay.PreRendered = false;
            this.buttonPlay.RenderButtonOnTextChange = true;
            this.buttonPlay.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Large;
            this.buttonPlay.TabStop = false;
            this.buttonPlay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPlay.TextLeftOffset = 0;
            this.buttonPlay.TextTopOffset = 0;
            this.toolTip1.SetToolTip(this.buttonPlay, resources.GetString("buttonPlay.ToolTip"));
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // labelPosition
            // 
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.Name = "labelPosition";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.movieToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editRotateMenuItem,
            this.toolStripMenuItem2,
            this.editStartSectionMenuItem,
            this.editEndSectionMenuItem,
            this.editResetSectionMenuItem,
            this.toolStripSeparator1,
            this.movieCaptureSnapshotMenuItem,
            this.viewCompareMenuItem});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // editRotateMenuItem
            // 
            this.editRotateMenuItem.MergeIndex = 4;
            this.editRotateMenuItem.Name = "editRotateMenuItem";
            resources.ApplyResources(this.editRotateMenuItem, "editRotateMenuItem");
            this.editRotateMenuItem.Click += new System.EventHandler(this.editRotateMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.MergeIndex = 3;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // editStartSectionMenuItem
            // 
            this.editStartSectionMenuItem.MergeIndex = 0;
            this.editStartSectionMenuItem.Name = "editStartSectionMenuItem";
            resources.ApplyResources(this.editStartSectionMenuItem, "editStartSectionMenuItem");
            this.editStartSectionMenuItem.Click += new System.EventHandler(this.editStartSectionMenuItem_Click);
            // 
            // editEndSectionMenuItem
            // 
            this.editEndSectionMenuItem.MergeIndex = 1;
            this.editEndSectionMenuItem.Name = "editEndSectionMenuItem";
            resources.ApplyResources(this.editEndSectionMenuItem, "editEndSectionMenuItem");
            this.editEndSectionMenuItem.Click += new System.EventHandler(this.editEndSectionMenuItem_Click);
            // 
            // editResetSectionMenuItem
            // 
            this.editResetSectionMenuItem.MergeIndex = 2;
            this.editResetSectionMenuItem.Name = "editResetSectionMenuItem";
            resources.ApplyResources(this.editResetSectionMenuItem, "editResetSectionMenuItem");
            this.editResetSectionMenuItem.Click += new System.EventHandler(this.editResetSectionMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.MergeIndex = 3;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // movieCaptureSnapshotMenuItem
            // 
            this.movieCaptureSnapshotMenuItem.Name = "movieCaptureSnapshotMenuItem";
            resources.ApplyResources(this.movieCaptureSnapshotMenuItem, "movieCaptureSnapshotMenuItem");
            this.movieCaptureSnapshotMenuItem.Click += new System.EventHandler(this.movieCaptureSnapshotMenuItem_Click);
            // 
            // viewCompareMenuItem
            // 
            this.viewCompareMenuItem.CheckOnClick = true;
            this.viewCompareMenuItem.Name = "viewCompareMenuItem";
            resources.ApplyResources(this.viewCompareMenuItem, "viewCompareMenuItem");
            this.viewCompareMenuItem.Click += new System.EventHandler(this.viewCompareMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moviePlayMenuItem,
            this.movieLoopPlaybackMenuItem,
            this.toolStripMenuItem4,
            this.viewZoomInMenuItem,
            this.viewZoomOutMenuItem,
            this.viewFitToWindowMenuItem,
            this.fullScreenToolStripMenuItem,
            this.toolStripSeparator2,
            this.playVolumeMenuItem});
            this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // moviePlayMenuItem
            // 
            this.moviePlayMenuItem.Name = "moviePlayMenuItem";
            resources.ApplyResources(this.moviePlayMenuItem, "moviePlayMenuItem");
            this.moviePlayMenuItem.Click += new System.EventHandler(this.moviePlayMenuItem_Click);
            // 
            // movieLoopPlaybackMenuItem
            // 
            this.movieLoopPlaybackMenuItem.CheckOnClick = true;
            this.movieLoopPlaybackMenuItem.Name = "movieLoopPlaybackMenuItem";
            resources.ApplyResources(this.movieLoopPlaybackMenuItem, "movieLoopPlaybackMenuItem");
            this.movieLoopPlaybackMenuItem.Click += new System.EventHandler(this.movieLoopPlaybackMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // viewZoomInMenuItem
            // 
            this.viewZoomInMenuItem.Name = "viewZoomInMenuItem";
            resources.ApplyResources(this.viewZoomInMenuItem, "viewZoomInMenuItem");
            this.viewZoomInMenuItem.Click += new System.EventHandler(this.viewZoomInMenuItem_Click);
            // 
            // viewZoomOutMenuItem
            // 
            this.viewZoomOutMenuItem.Name = "viewZoomOutMenuItem";
            resources.ApplyResources(this.viewZoomOutMenuItem, "viewZoomOutMenuItem");
            this.viewZoomOutMenuItem.Click += new System.EventHandler(this.viewZoomOutMenuItem_Click);
            // 
            // viewFitToWindowMenuItem
            // 
            this.viewFitToWindowMenuItem.Name = "viewFitToWindowMenuItem";
            resources.ApplyResources(this.viewFitToWindowMenuItem, "viewFitToWindowMenuItem");
            this.viewFitToWindowMenuItem.Click += new System.EventHandler(this.viewFitToWindowMenuItem_Click);
            // 
            // fullScreenToolStripMenuItem
            // 
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            resources.ApplyResources(this.fullScreenToolStripMenuItem, "fullScreenToolStripMenuItem");
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // playVolumeMenuItem
            // 
            this.playVolumeMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playVolumeUpMenuItem,
            this.playVolumeDownMenuItem,
            this.playVolumeMuteMenuItem});
            this.playVolumeMenuItem.Name = "playVolumeMenuItem";
            resources.ApplyResources(this.playVolumeMenuItem, "playVolumeMenuItem");
            // 
            // playVolumeUpMenuItem
            // 
            this.playVolumeUpMenuItem.Name = "playVolumeUpMenuItem";
            resources.ApplyResources(this.playVolumeUpMenuItem, "playVolumeUpMenuItem");
            this.playVolumeUpMenuItem.Click += new System.EventHandler(this.playVolumeUpMenuItem_Click);
            // 
            // playVolumeDownMenuItem
            // 
            this.playVolumeDownMenuItem.Name = "playVolumeDownMenuItem";
            resources.ApplyResources(this.playVolumeDownMenuItem, "playVolumeDownMenuItem");
            this.playVolumeDownMenuItem.Click += new System.EventHandler(this.playVolumeDownMenuItem_Click);
            // 
            // playVolumeMuteMenuItem
            // 
            this.playVolumeMuteMenuItem.Name = "playVolumeMuteMenuItem";
            resources.ApplyResources(this.playVolumeMuteMenuItem, "playVolumeMuteMenuItem");
            this.playVolumeMuteMenuItem.Click += new System.EventHandler(this.playVolumeMuteMenuItem_Click);
            // 
            // movieToolStripMenuItem
            // 
            this.movieToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.movieToolStripMenuItem.Name = "movieToolStripMenuItem";
            resources.ApplyResources(this.movieToolStripMenuItem, "movieToolStripMenuItem");
            // 
            // player
            // 
            this.player.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.player.CompareMode = false;
            resources.ApplyResources(this.player, "player");
            this.player.ForeColor = System.Drawing.Color.White;
            this.player.LockFrame = false;
            this.player.Loop = false;
            this.player.Name = "player";
            this.player.RenderRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.player.ResizePending = false;
            this.player.ScrollPosition = new System.Drawing.Point(0, 0);
            this.player.SecondaryPlayer = null;
            this.player.SelectionRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.player.SwitchMode = false;
            this.player.Volume = 0;
            this.player.Zoom = 1D;
            this.player.ReprocessStarted += new System.EventHandler(this.player_ReprocessStarted);
            this.player.PositionChanged += new System.EventHandler(this.player_PositionChanged);
            this.player.ReprocessError += new DraneNia.Player.ReprocessErrorEventHandler(this.player_ReprocessError);
            this.player.ReprocessStopped += new System.EventHandler(this.player_ReprocessStopped);
            this.player.ZoomChanged += new System.EventHandler(this.player_ZoomChanged);
            this.player.DoubleClick += new System.EventHandler(this.player_DoubleClick);
            this.player.MouseDown += new System.Windows.Forms.MouseEventHandler(this.player_MouseDown);
            this.player.MouseMove += new System.Windows.Forms.MouseEventHandler(this.player_MouseMove);
            this.player.EndOfStream += new System.EventHandler(this.player_EndOfStream);
            // 
            // timerFreeSpace
            // 
            this.timerFreeSpace.Interval = 1000;
            // 
            // FixPlayer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.Controls.Add(this.player);
            this.Controls.Add(this.panelPlayer);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FixPlayer";
            this.Shown += new System.EventHandler(this.FixPlayer_Shown);
            this.panelPlayer.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            ResourceLoader.Loader.load_resources(this);
        }

        private System.Windows.Forms.Label labelPosition;
        private TalvaTia.CarmelRenderedButton buttonPlay;
        private DrareLio.Controls.CarmelTimeline trackTimeline;
        public DraneNia.Player.Player player;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem editRotateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewZoomOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewZoomInMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewFitToWindowMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        public System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.Panel panelControls;
        private TalvaTia.CarmelRenderedButton buttonRotate;
        private TalvaTia.CarmelRenderedButton buttonSnapshot;
        private System.Windows.Forms.ToolStripMenuItem editStartSectionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editEndSectionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editResetSectionMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private TalvaTia.CarmelRenderedButton buttonBeginning;
        private TalvaTia.CarmelRenderedSpeedButton checkBoxLoop;
        private TalvaTia.CarmelRenderedSpeedButton buttonCompare;
        private TalvaTia.CarmelVolumeBar volumeBar;
        public System.Windows.Forms.Panel panelPlayer;
        private System.Windows.Forms.ToolStripMenuItem viewCompareMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieCaptureSnapshotMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeDownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem playVolumeMuteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moviePlayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem movieLoopPlaybackMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Timer timerFreeSpace;
        public System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
    }
}
