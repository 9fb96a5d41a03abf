using System;
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Core;
using TalvaTia;

namespace DrareLio
{
    /// <summary>
    /// The Enhance tab's settings panel. Each group's header turns its filter on and opens its
    /// body; Deinterlacing, 2x, Smooth flow and Vintage have an On box in the body and their header
    /// only opens it. Every change goes to fixPlayer.ApplyFilterConfig as a copy of the config.
    /// </summary>
    public partial class FixSettings : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The player the settings apply to, set by MainForm.
        /// </summary>
        public FixPlayer fixPlayer;

        private FixConfig fixConfig = new FixConfig();
        /// <summary>
        /// True while the controls are written from a config, so their events change nothing.
        /// </summary>
        private bool updating;
        /// <summary>
        /// A slider moved since the config was last applied.
        /// </summary>
        private bool dirty;

        public FixSettings()
        {
            updating = true;
            InitializeComponent();

            // Clean and Vintage are registered-only: an unregistered copy shows the premium badge.
            // The preview stays allowed; saving is refused where the save is made.
            bool registered = Protection.State == Protection.Type.MDSP_REGISTERED;
            checkBoxSuperResolution.SpecialFeature = !registered;
            checkBoxVintageOpen.SpecialFeature = !registered;

            SetConfig(new FixConfig());
            EnableControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows a config in the controls without applying it.
        /// </summary>
        public void SetConfig(FixConfig config)
        {
            updating = true;
            fixConfig = config.Copy();

            checkBoxStabilization.Checked = fixConfig.stabilization;
            SetValue(trackBarBorderCrop, 100.0 - 100.0 / fixConfig.stabilizationZoom);

            checkBoxContrast.Checked = fixConfig.contrast;
            checkBoxAutoContrast.Checked = fixConfig.contrastAuto;
            SetValue(trackBarFillLight, fixConfig.contrastFillLight);
            SetValue(trackBarShadows, fixConfig.contrastShadows);
            SetValue(trackBarHighlights, 255 - fixConfig.contrastHighlights);

            checkBoxColor.Checked = fixConfig.color;
            checkBoxAutoColor.Checked = fixConfig.colorAuto;
            SetValue(trackBarWhiteBalance, fixConfig.colorTemperature);
            SetValue(trackBarSaturation, fixConfig.colorSaturation);

            checkBoxSharpen.Checked = fixConfig.sharpen;
            SetValue(trackBarSharpenLevel, fixConfig.sharpenLevel);
            SetValue(trackBarSharpenFocus, fixConfig.sharpenFocus * 50.0);

            checkBoxDeinterlaceOn.Checked = fixConfig.deinterlacing;
            checkBoxDeinterlacing.Checked = fixConfig.deinterlacing;

            // Five matching frames or more make the clean filter's quality Medium: that is the
            // High quality box. The slider gives Low, Medium or High as 1 to 3 frames (5 to 7).
            checkBoxSuperResolution.Checked = fixConfig.clean;
            checkBoxHighQuality.Checked = fixConfig.cleanMatchingFrames >= 5;
            SetValue(trackBarMatchingFrames, (fixConfig.cleanMatchingFrames >= 5 ? fixConfig.cleanMatchingFrames - 4 : fixConfig.cleanMatchingFrames) - 1);
            SetValue(trackBarFusionLevel, fixConfig.cleanFusionLevel / 5.0);

            checkBox2xSuperResOn.Checked = fixConfig.clean2xSuperRes;
            checkBox2xSuperRes.Checked = fixConfig.clean2xSuperRes;

            checkBoxSmoothFlowOn.Checked = fixConfig.smoothFlow;
            checkBoxSmoothFlow.Checked = fixConfig.smoothFlow;
            SetValue(trackBarSmoothFlowFactor, fixConfig.smoothFlowFactor);

            checkBoxColorize.Checked = fixConfig.colorize;
            colorChooser.SelectedColor = fixConfig.tintColor;
            SetValue(trackBarColorPreservation, fixConfig.colorPreservation * 50.0);

            checkBoxGlow.Checked = fixConfig.glow;
            SetValue(trackBarGlowThresh, fixConfig.glowThresh * 40.0);
            SetValue(trackBarGlowSigma, fixConfig.glowSigma * 10.0);
            SetValue(trackBarGlowIntensity, fixConfig.glowIntensity * 100.0);

            checkBoxNoise2.Checked = fixConfig.noise;
            SetValue(trackBarNoiseIntensity, fixConfig.noiseIntensity * 100.0);
            SetValue(trackBarGrainSize, fixConfig.noiseGrainSize * 10.0);

            checkBoxVintage.Checked = fixConfig.vintage;
            checkBoxVintageOpen.Checked = fixConfig.vintage;

            ShowActivated();
            ShowBodies();
            dirty = false;
            updating = false;
        }

        /// <summary>
        /// Puts every setting back to FixConfigDefaults and applies it.
        /// </summary>
        public void ResetSettings()
        {
            SetConfig(new FixConfig());
            // The player's rotation and crop go back to the defaults too.
            if (fixPlayer != null && fixPlayer._fixConfig != null)
            {
                fixPlayer._fixConfig.rotateAngle = FixConfigDefaults.rotateAngle;
                fixPlayer._fixConfig.cropRectangle = Rectangle.Empty;
            }
            ApplyConfig();
        }

        /// <summary>
        /// The settings work only on an open video; 2x super resolution only up to 576 lines.
        /// </summary>
        public void EnableControls()
        {
            bool opened = fixPlayer != null && fixPlayer.player.Opened;
            panelScroller.Enabled = opened;
            checkBox2xSuperResOn.Enabled = opened && FixConfig.Allow2xSR(fixPlayer.MediaInfo.Video.Height);
        }

        private static void SetValue(CarmelTrackBar trackBar, double value)
        {
            trackBar.Value = (int)Math.Round(value);
        }

        /// <summary>
        /// Hands a copy of the config to the player. Rotation and crop belong to the player, so
        /// they are taken from its config first.
        /// </summary>
        private void ApplyConfig()
        {
            dirty = false;
            if (fixPlayer == null || !fixPlayer.player.Opened)
                return;
            if (fixPlayer._fixConfig != null)
            {
                fixConfig.rotateAngle = fixPlayer._fixConfig.rotateAngle;
                fixConfig.cropRectangle = fixPlayer._fixConfig.cropRectangle;
            }
            fixPlayer.SettingsModified = true;
            fixPlayer.ApplyFilterConfig(fixConfig.Copy());
        }

        /// <summary>
        /// A header switched from code or by the user: the body shows while the header is checked.
        /// </summary>
        private void ShowBody(Control header, Control body, bool expanded)
        {
            body.Visible = expanded;
            body.Parent.Height = header.Height + (expanded ? body.Height : 0);
        }

        /// <summary>
        /// Each body shows while its header is checked, whether or not the header just changed.
        /// </summary>
        private void ShowBodies()
        {
            ShowBody(panel6, panelStabilize, checkBoxStabilization.Checked);
            ShowBody(panel5, panelContrast, checkBoxContrast.Checked);
            ShowBody(panel11, panelLightColor, checkBoxColor.Checked);
            ShowBody(panel7, panelSharpen, checkBoxSharpen.Checked);
            ShowBody(panelDeinterlacingHeader, panelDeinterlacing, checkBoxDeinterlacing.Checked);
            ShowBody(panel8, panelSuperResolution, checkBoxSuperResolution.Checked);
            ShowBody(panel2xSuperResHeader, panel2xSuperRes, checkBox2xSuperRes.Checked);
            ShowBody(panelSmoothFlowHeader, panelSmoothFlow, checkBoxSmoothFlow.Checked);
            ShowBody(panel3, panelColrize, checkBoxColorize.Checked);
            ShowBody(panel4, panelGlow, checkBoxGlow.Checked);
            ShowBody(panelNoiseHeader, panelNoise, checkBoxNoise2.Checked);
            ShowBody(panel9, panelVintage, checkBoxVintageOpen.Checked);
        }

        /// <summary>
        /// A header looks activated while its filter is on.
        /// </summary>
        private void ShowActivated()
        {
            checkBoxStabilization.Activated = fixConfig.stabilization;
            checkBoxContrast.Activated = fixConfig.contrast;
            checkBoxColor.Activated = fixConfig.color;
            checkBoxSharpen.Activated = fixConfig.sharpen;
            checkBoxDeinterlacing.Activated = fixConfig.deinterlacing;
            checkBoxSuperResolution.Activated = fixConfig.clean;
            checkBox2xSuperRes.Activated = fixConfig.clean2xSuperRes;
            checkBoxSmoothFlow.Activated = fixConfig.smoothFlow;
            checkBoxColorize.Activated = fixConfig.colorize;
            checkBoxGlow.Activated = fixConfig.glow;
            checkBoxNoise2.Activated = fixConfig.noise;
            checkBoxVintageOpen.Activated = fixConfig.vintage;
        }

        /// <summary>
        /// A filter switched on or off by the user is applied at once.
        /// </summary>
        private void FilterChanged()
        {
            ShowActivated();
            ApplyConfig();
        }

        /// <summary>
        /// A switch or option changed by the user reaches the config and is applied at once; one
        /// written from a config (updating) changes nothing.
        /// </summary>
        private void Switch(Action change)
        {
            if (updating)
                return;
            change();
            FilterChanged();
        }

        /// <summary>
        /// A slider moved by the user only marks the config: it is applied on release or by
        /// timerRefresh.
        /// </summary>
        private void Slide(Action change)
        {
            if (updating)
                return;
            change();
            dirty = true;
        }

        #region Group headers

        private void checkBoxStabilize_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel6, panelStabilize, checkBoxStabilization.Checked);
            Switch(delegate { fixConfig.stabilization = checkBoxStabilization.Checked; });
        }

        private void checkBoxContrast_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel5, panelContrast, checkBoxContrast.Checked);
            Switch(delegate { fixConfig.contrast = checkBoxContrast.Checked; });
        }

        private void checkBoxColor_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel11, panelLightColor, checkBoxColor.Checked);
            Switch(delegate { fixConfig.color = checkBoxColor.Checked; });
        }

        private void checkBoxSharpen_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel7, panelSharpen, checkBoxSharpen.Checked);
            Switch(delegate { fixConfig.sharpen = checkBoxSharpen.Checked; });
        }

        private void checkBoxSuperResolution_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel8, panelSuperResolution, checkBoxSuperResolution.Checked);
            Switch(delegate
            {
                fixConfig.clean = checkBoxSuperResolution.Checked;
                if (fixConfig.clean && fixConfig.cleanMatchingFrames == 0)
                    fixConfig.cleanMatchingFrames = MatchingFrames();
            });
        }

        private void checkBoxColorize_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel3, panelColrize, checkBoxColorize.Checked);
            Switch(delegate { fixConfig.colorize = checkBoxColorize.Checked; });
        }

        private void checkBoxGlow_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel4, panelGlow, checkBoxGlow.Checked);
            Switch(delegate { fixConfig.glow = checkBoxGlow.Checked; });
        }

        private void checkBoxNoise2_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panelNoiseHeader, panelNoise, checkBoxNoise2.Checked);
            Switch(delegate { fixConfig.noise = checkBoxNoise2.Checked; });
        }

        private void checkBoxDeinterlacing_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panelDeinterlacingHeader, panelDeinterlacing, checkBoxDeinterlacing.Checked);
        }

        private void checkBox2xSuperRes_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel2xSuperResHeader, panel2xSuperRes, checkBox2xSuperRes.Checked);
        }

        private void checkBoxSmoothFlow_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panelSmoothFlowHeader, panelSmoothFlow, checkBoxSmoothFlow.Checked);
        }

        private void checkBoxVintageOpen_CheckedChanged(object sender, EventArgs e)
        {
            ShowBody(panel9, panelVintage, checkBoxVintageOpen.Checked);
        }

        #endregion

        #region On boxes and options

        private void checkBoxDeinterlaceOn_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.deinterlacing = checkBoxDeinterlaceOn.Checked; });
        }

        private void checkBox2xSuperResOn_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.clean2xSuperRes = checkBox2xSuperResOn.Checked; });
        }

        private void checkBoxSmoothFlowOn_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.smoothFlow = checkBoxSmoothFlowOn.Checked; });
        }

        private void checkBoxVintage_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.vintage = checkBoxVintage.Checked; });
        }

        private void checkBoxAutoContrast_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.contrastAuto = checkBoxAutoContrast.Checked; });
        }

        private void checkBoxAutoColor_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.colorAuto = checkBoxAutoColor.Checked; });
        }

        private void checkBoxHighQuality_CheckedChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.cleanMatchingFrames = MatchingFrames(); });
        }

        /// <summary>
        /// FixConfig has no field for it, so nothing reaches the sharpen filter.
        /// </summary>
        private void checkBoxSharpenHQ_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void colorChooser_ColorChanged(object sender, EventArgs e)
        {
            Switch(delegate { fixConfig.tintColor = colorChooser.SelectedColor; });
        }

        private int MatchingFrames()
        {
            return trackBarMatchingFrames.Value + 1 + (checkBoxHighQuality.Checked ? 4 : 0);
        }

        #endregion

        #region Sliders

        // The orphan trackbars of the designer share the FillLight, Shadows and Highlights
        // handlers, so each handler reads its own trackbar and not the sender.

        private void trackBarBorderCrop_Scroll(object sender, EventArgs e)
        {
            // The crop is the share of the frame cut at the borders: 15 keeps 85%, a zoom of
            // 100 / 85.
            Slide(delegate { fixConfig.stabilizationZoom = 100.0 / (100 - trackBarBorderCrop.Value); });
        }

        private void trackBarFillLight_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.contrastFillLight = trackBarFillLight.Value; });
        }

        private void trackBarShadows_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.contrastShadows = trackBarShadows.Value; });
        }

        private void trackBarHighlights_Scroll(object sender, EventArgs e)
        {
            // Highlights clip from the top: 0 keeps the full range (maxbin 255).
            Slide(delegate { fixConfig.contrastHighlights = 255 - trackBarHighlights.Value; });
        }

        private void trackBarWhiteBalance_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.colorTemperature = trackBarWhiteBalance.Value; });
        }

        private void trackBarSaturation_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.colorSaturation = trackBarSaturation.Value; });
        }

        private void trackBarSharpenLevel_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.sharpenLevel = trackBarSharpenLevel.Value; });
        }

        private void trackBarSharpenFocus_Scroll(object sender, EventArgs e)
        {
            // 50, the detent, is a focus of 1.0.
            Slide(delegate { fixConfig.sharpenFocus = trackBarSharpenFocus.Value / 50.0; });
        }

        private void trackBarMatchingFrames_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.cleanMatchingFrames = MatchingFrames(); });
        }

        private void trackbarFusionLevel_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.cleanFusionLevel = trackBarFusionLevel.Value * 5; });
        }

        private void trackBarSmoothFlowFactor_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.smoothFlowFactor = trackBarSmoothFlowFactor.Value; });
        }

        private void trackBarColorPreservation_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.colorPreservation = trackBarColorPreservation.Value / 50.0; });
        }

        private void trackBarGlowThresh_Scroll(object sender, EventArgs e)
        {
            // 20, the detent, is the default threshold of 0.5.
            Slide(delegate { fixConfig.glowThresh = trackBarGlowThresh.Value / 40.0; });
        }

        private void trackBarGlowSigma_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.glowSigma = trackBarGlowSigma.Value / 10.0; });
        }

        private void trackBarGlowIntensity_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.glowIntensity = trackBarGlowIntensity.Value / 100.0; });
        }

        private void trackBarNoiseIntensity_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.noiseIntensity = trackBarNoiseIntensity.Value / 100.0; });
        }

        private void trackBarGrainSize_Scroll(object sender, EventArgs e)
        {
            Slide(delegate { fixConfig.noiseGrainSize = trackBarGrainSize.Value / 10.0; });
        }

        /// <summary>
        /// The knob was released: what it changed is applied now.
        /// </summary>
        private void trackBar_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (dirty)
                ApplyConfig();
        }

        /// <summary>
        /// A wheel turn changes a slider without capture: it is applied when the mouse leaves.
        /// </summary>
        private void trackBar_MouseLeave(object sender, EventArgs e)
        {
            if (dirty)
                ApplyConfig();
        }

        /// <summary>
        /// Applies a slider's change while it is still being dragged, ten times a second.
        /// </summary>
        private void timerRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (dirty)
                ApplyConfig();
        }

        #endregion

        #region Layout and painting

        /// <summary>
        /// The Low, Medium and High labels stand under the three stops of the matching frames
        /// slider.
        /// </summary>
        private void panelSuperResolution_Layout(object sender, LayoutEventArgs e)
        {
            PlaceUnder(trackBarMatchingFrames, labelCleanLow, 0.0);
            PlaceUnder(trackBarMatchingFrames, labelCleanMed, 0.5);
            PlaceUnder(trackBarMatchingFrames, labelCleanHigh, 1.0);
        }

        /// <summary>
        /// The Cool, Neutral and Warm labels stand under the ends and the middle of the white
        /// balance slider.
        /// </summary>
        private void panelLightColor_Layout(object sender, LayoutEventArgs e)
        {
            PlaceUnder(trackBarWhiteBalance, labelWhiteBalCool, 0.0);
            PlaceUnder(trackBarWhiteBalance, labelWhiteBalNeutral, 0.5);
            PlaceUnder(trackBarWhiteBalance, labelWhiteBalWarm, 1.0);
        }

        /// <summary>
        /// A longer localized label pushes its value box to the right.
        /// </summary>
        private void panelContrast_Layout(object sender, LayoutEventArgs e)
        {
            KeepRightOf(labelFillLight, textBoxFillLight);
            KeepRightOf(labelShadows, textBoxShadows);
            KeepRightOf(labelHighlights, textBoxHighlights);
        }

        private void panelStabilize_Layout(object sender, LayoutEventArgs e)
        {
            KeepRightOf(labelBorderCrop, textBoxBorderCrop);
        }

        /// <summary>
        /// Centres a label under a point of a slider: 0 is its left end, 1 its right end. The
        /// label stays inside the panel.
        /// </summary>
        private static void PlaceUnder(Control trackBar, Control label, double where)
        {
            int x = trackBar.Left + 6 + (int)((trackBar.Width - 12) * where) - label.Width / 2;
            label.Left = Math.Max(0, Math.Min(x, label.Parent.ClientSize.Width - label.Width));
            label.Top = trackBar.Bottom;
        }

        private static void KeepRightOf(Control label, Control box)
        {
            if (box.Left < label.Right + 4)
                box.Left = label.Right + 4;
        }

        private void panelTopSeparatorLine_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(153, 153, 153)))
            {
                e.Graphics.DrawLine(pen, 0, panelTopSeparatorLine.Height - 1, panelTopSeparatorLine.Width, panelTopSeparatorLine.Height - 1);
            }
        }

        /// <summary>
        /// The premium badge of an unregistered copy is drawn by the button itself
        /// (SpecialFeature and ImageSpecial).
        /// </summary>
        private void checkBoxSuperResolution_Paint(object sender, PaintEventArgs e)
        {
        }

        private void checkBoxVintageOpen_Paint(object sender, PaintEventArgs e)
        {
        }

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
        }

        /// <summary>
        /// The scroll bar shows only while the open groups are taller than the panel: the groups
        /// take the bar's width while it is hidden.
        /// </summary>
        private void vScrollBarFixSettings_VisibleChanged(object sender, EventArgs e)
        {
            panelScroller.Width = panelFilters.ClientSize.Width - (vScrollBarFixSettings.Visible ? vScrollBarFixSettings.Width : 0);
            // The bar shows or hides while the scroller lays out, and that layout does not place
            // the groups again: they take the new width in a layout of their own.
            if (panelScroller.IsHandleCreated)
                panelScroller.BeginInvoke(new MethodInvoker(panelScroller.PerformLayout));
        }

        private void FixSettings_Resize(object sender, EventArgs e)
        {
            panelScroller.SetScrollBarValues();
        }

        /// <summary>
        /// The wheel goes to the focused control: over the settings it scrolls them.
        /// </summary>
        private void fixSettings_MouseEnter(object sender, EventArgs e)
        {
            vScrollBarFixSettings.Focus();
        }

        #endregion
    }
}
