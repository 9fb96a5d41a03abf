/*
 * Save-options form for a video export. The user picks an output format from the ExportFormats
 * list, an output height (keep original, 240, 480, 720 or 1080), a three-step quality, a file name
 * and folder, and the compare and upscale options, and the caller reads these choices back through
 * the public properties. Callers set InputFrameSize, and optionally BatchSavingMode, so that the
 * frame-size combo is rebuilt and the compare and upscale check boxes are enabled or disabled from
 * the current selection. The format combo's handlers keep the file-name text box, the quality
 * controls and the Save button in step with the chosen format. When the form is shown modally,
 * Save and Cancel close it through DialogResult; otherwise they raise ButtonSaveClicked and
 * ButtonCancelClicked. The form can also be embedded in another form with SetEmbedded, or made
 * draggable by its client area with SetDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DrareLio.Tools;
using DraneNia.Tools;
using DraneNia.Core;
using DrareLio.Properties;
using TalvaTia;

namespace DrareLio.Share
{
    public class ShareSavePopup : ISharePopup
    {
        /// <summary>
        /// Source frame size, written only by the InputFrameSize setter and read by
        /// CheckCompareMode when "keep original" is selected.
        /// </summary>
        private Size _inputFrameSize = new Size();

        /// <summary>
        /// Output heights for frame-size combo entries 1 to 4; entry 0 means keep the original and
        /// has no slot here, so SelectedFrameSize reads index minus one.
        /// </summary>
        private List<Size> outputSizes = new List<Size>();

        /// <summary>
        /// When true, the upscale check box is enabled whatever AllowUpscale returns.
        /// </summary>
        private bool batchSavingMode = false;

        /// <summary>
        /// Shared by the format combo, Format, QualitySettings and FileName; combo item i always
        /// corresponds to exportFormats[i] because FillComboFormat adds the items in the
        /// collection's order.
        /// </summary>
        ExportFormats exportFormats = new ExportFormats(false);

        #region constructor and events

        public ShareSavePopup()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            // These values override the designer's scroll bar range, so the range follows the
            // panel height and the page size follows the form height at construction time.
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = panel1.Height;
            vScrollBar1.LargeChange = Height;
            vScrollBar1.SmallChange = 5;
            vScrollBar1.Value = 0;

            //default quality - the best
            trackBarBitrate.Value = 2;

            //save initial advanced button location
            _locationAdvanced = buttonAdvanced.Top;
            // Captured before any layout change, because setAdvancedView places the advanced panel
            // and the buttons relative to this original top.
            comboBoxFrameSize.DrawItem += new EventHandler(ComboBox_DrawItem);

            // Fills the format list and moves the selection to the first available format.
            FillComboFormat();

            if(Protection.State == Protection.Type.MDSP_BASIC_SKU)
            {
                panelUpscale.BackgroundImage = null;
            }

            // Centres labelQualityGood under the first tick and labelQualityBest under the last
            // tick, which lies FirstTickPos pixels inside the right edge.
            labelQualityGood.Left = trackBarBitrate.Left + trackBarBitrate.FirstTickPos - labelQualityGood.Width / 2;
            labelQualityBest.Left = trackBarBitrate.Right - trackBarBitrate.FirstTickPos - labelQualityBest.Width / 2;

            if(CarmelTools.dpiIsChanged)
            {
                panelUpscale.BackgroundImage = CarmelTools.FixDPI(panelUpscale.BackgroundImage);
            }
        }

        /// <summary>
        /// Setting true re-runs the frame-size handler with null arguments so the compare and
        /// upscale enabled states are recomputed at once; setting false leaves them until the next
        /// frame-size or input-size change.
        /// </summary>
        public bool BatchSavingMode
        {
            get
            {
                return batchSavingMode;
            }
            set
            {
                batchSavingMode = value;
                if(batchSavingMode)
                {
                    comboBoxFrameSize_SelectedIndexChanged(null, null);
                }
            }
        }
        #endregion

        #region frame size combo box
        /// <summary>
        ///         Frame Size of the source
        /// </summary>
        public override Size InputFrameSize
        {
            get
            {
                return _inputFrameSize;
            }
            set
            {
                // Assigned before FillCombo because selecting the first entry there can run
                // CheckCompareMode, which reads InputFrameSize.
                _inputFrameSize = value;
                labelInputResolution.Text = value.Height + "";
                FillCombo(value);
                // The upscale check box is enabled again here, because FillCombo's selection does
                // not raise SelectedIndexChanged when entry 0 was already selected.
                checkBoxUpscaleToSR.Enabled = batchSavingMode || AllowUpscale();
            }
        }

        /// <summary>
        /// Rebuilds the same four heights for every input and resets the combo to entry 0 (keep
        /// original); widths are stored as 0 and only Height is read elsewhere.
        /// </summary>
        private void FillCombo(Size size)
        {
            outputSizes.Clear();
            outputSizes.Add(new Size(0, 240));
            outputSizes.Add(new Size(0, 480));
            outputSizes.Add(new Size(0, 720));
            outputSizes.Add(new Size(0, 1080));

            comboBoxFrameSize.SelectedIndex = 0;
        }

        public bool KeepOriginal
        {
            get
            {
                return comboBoxFrameSize.SelectedIndex == 0 /*KeepOriginal */ ;
            }
        }

        /// <summary>
        /// Returns Size.Empty for keep original; otherwise the stored height with width 0, e.g.
        /// index 3 gives outputSizes[2], height 720.
        /// </summary>
        public override Size SelectedFrameSize
        {
            get
            {
                if(comboBoxFrameSize.SelectedIndex == 0)
                    return Size.Empty;

                return outputSizes[comboBoxFrameSize.SelectedIndex - 1];
            }
        }

        #endregion

        #region Format combo box
        public string Format
        {
            get
            {
                return exportFormats[comboBoxFormat.SelectedIndex].ext;
            }
        }

        public DraneNia.Core.Common.QualitySettings QualitySettings
        {
            get
            {
                return exportFormats[comboBoxFormat.SelectedIndex].GetSettings(Quality);
            }
        }
        #endregion

        #region quality toggle
        public bool CompareMode
        {
            get
            {
                // Reports false whenever CheckCompareMode has disabled the box, even if it is
                // still checked.
                return checkBoxCompareMode.Enabled && checkBoxCompareMode.Checked;
            }
            set
            {
                checkBoxCompareMode.Checked = value;
            }
        }
        #endregion

        #region Format combo
        /// <summary>
        /// SelectionChangeCommitted is called by hand because WinForms raises it only for user
        /// selections, not for the SelectedIndex assignment just above; if format 0 is unavailable,
        /// this moves the selection to the first available one.
        /// </summary>
        public void FillComboFormat()
        {
            comboBoxFormat.Items.Clear();

            foreach(ExportFormat ef in exportFormats)
                comboBoxFormat.Items.Add(ef.name);

            comboBoxFormat.SelectedIndex = 0;
            comboBoxFormat_SelectionChangeCommitted(null, null);
        }

        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FileName already ends with the current Format, so stripping its extension and adding
            // Format leaves the short name with the new extension, e.g. "clip.avi" becomes
            // "clip.mp4" when the format with extension "mp4" is selected and "avi" is another
            // format's extension.
            textBoxFileNameShort.Text = Path.GetFileNameWithoutExtension(FileName) + "." + Format;
            // Only the avi format disables the quality slider and its labels.
            EnableQuality(Format != "avi");

            ExportFormat format = exportFormats[comboBoxFormat.SelectedIndex];
            // An unavailable format stays selectable in the list but cannot be saved.
            buttonSave.Enabled = format.available;
            buttonVideoProperties.Enabled = format.fileFormat == ExportFileFormat.DIVX || format.fileFormat == ExportFileFormat.MP4;
        }

        private void comboBoxFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ExportFormat format = exportFormats[comboBoxFormat.SelectedIndex];
            // Searches from index 0 for the first available format; if none is available, the
            // selection stays where it is.
            if(format.available == false)//search another item
            {
                for(int i = 0 ; i < exportFormats.Count ; i++)
                {
                    if(exportFormats[i].available)
                    {
                        comboBoxFormat.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        private void comboBoxFormat_DrawItem(object sender, EventArgs eventArgs)
        {
            DrawItemEventArgs e = eventArgs as DrawItemEventArgs;

            // Only item indexes 0 to 4 are painted; any other index returns before even the
            // background is drawn.
            if(e.Index < 0 || e.Index > 4)
                return;

            Brush brush = (e.State & DrawItemState.Focus) != 0 ?
                            SystemBrushes.ButtonHighlight : SystemBrushes.WindowText;

            e.DrawBackground();
            if(e.Index >= 0)
            {
                ExportFormat item = exportFormats[e.Index];
                // Unavailable formats are drawn in grey text, matching the Save button being
                // disabled for them.
                if(item.available == false)
                    brush = SystemBrushes.GrayText;
            }
            e.Graphics.DrawString(comboBoxFormat.Items[e.Index].ToString(), comboBoxFormat.Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            e.DrawFocusRectangle();
        }

        private void EnableQuality(bool p)
        {
            trackBarBitrate.Enabled = p;
            labelQuality.Enabled = p;
            labelQualityBest.Enabled = p;
            labelQualityBetter.Enabled = p;
            labelQualityGood.Enabled = p;
        }
        #endregion

        #region quality track bar
        public Common.videoQuality Quality
        {
            get
            {
                // The slider runs from 0 to 2, and its value is cast directly to the enum; the
                // constructor starts it at 2.
                return (Common.videoQuality)trackBarBitrate.Value;
            }
        }
        #endregion

        #region File name
        public String FileName
        {
            get
            { 
                string fileName = textBoxFileNameShort.Text;
                string ext = Path.GetExtension(fileName);
                // Path.GetExtension returns the extension with its leading dot, or an empty string
                // when there is none; the dot is removed so it can be compared with
                // ExportFormat.ext.
                if(ext.IndexOf('.') == 0)
                    ext = ext.Substring(1);

                // If the typed extension is one of the export formats' extensions, it is replaced
                // by Format; otherwise Format is appended, so "clip.v1" becomes "clip.v1.<Format>"
                // and "clip" becomes "clip.<Format>".
                bool needToChangeExtension = false;
                foreach(ExportFormat efo in exportFormats)
                {
                    if(efo.ext == ext)
                    {
                        needToChangeExtension = true;
                        break;
                    }
                }

                if(needToChangeExtension)
                    fileName = Path.GetFileNameWithoutExtension(fileName) + "." + Format;
                else
                    fileName += "." + Format;

                // The result is the folder text box value combined with the adjusted name, so an
                // empty folder gives a bare file name.
                return Path.Combine(textBoxFolder.Text, fileName);
            }
            set
            {
                _fileName = value;
                // Splits a full path across the two text boxes; the name keeps its extension until
                // the FileName getter or a format change adjusts it.
                textBoxFileNameShort.Text = Path.GetFileName(value);
                textBoxFolder.Text = Path.GetDirectoryName(value);
            }
        }

        public string FileNameShort
        {
            get
            {
                return textBoxFileNameShort.Text;
            }
            set
            {
                textBoxFileNameShort.Text = value;
            }
        }

        public string FileFolder
        {
            get
            {
                return textBoxFolder.Text;
            }
            set
            {
                textBoxFolder.Text = value;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
                textBoxFolder.Text = folderBrowserDialog.SelectedPath;
        }
        #endregion

        #region Advanced panel
        public bool AdvancedView
        {
            get
            {
                return advancedView;
            }
            set
            {
                setAdvancedView(value);
            }
        }

        private void setAdvancedView(bool value)
        {
            if(value)
            {
                // Expanded: the panel is raised by one button height from the saved location, and
                // Advanced, Cancel and Save are moved to its bottom edge.
                panelAdvanced.Top = _locationAdvanced - buttonAdvanced.Height;
                buttonAdvanced.Top = panelAdvanced.Bottom;
                buttonCancel.Top = panelAdvanced.Bottom;
                buttonSave.Top = panelAdvanced.Bottom;

                buttonAdvanced.Text = Localization.useString("strBtnBasic");
                panelAdvanced.Visible = true;
            }
            else
            {
                buttonAdvanced.Text = Localization.useString("strBtnAdvanced");
                panelAdvanced.Visible = false;
                // Collapsed: the three buttons go one button height below the panel's top; after
                // an expansion that top is _locationAdvanced minus the height, e.g. 300 − 25 + 25
                // = 300, the original position.
                buttonAdvanced.Top = panelAdvanced.Top + buttonAdvanced.Height;

                buttonCancel.Top = panelAdvanced.Top + buttonAdvanced.Height;
                buttonSave.Top = panelAdvanced.Top + buttonAdvanced.Height;
            }
            advancedView = value;
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            AdvancedView = !AdvancedView;
        }


        #endregion

        #region cancel / Save
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // In a modal dialog, setting DialogResult closes the form and the events are not
            // raised.
            if(Modal)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if(buttonCancelClicked != null)
                buttonCancelClicked(this, e);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if(Modal)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Before notifying listeners, the short name is normalised to the same
            // extension-adjusted name that FileName returns.
            textBoxFileNameShort.Text = System.IO.Path.GetFileName(FileName);
            if(buttonSaveClicked != null)
                buttonSaveClicked(this, e);
        }
        #endregion

        #region sliders
        private void trackBarBitrate_Scroll(object sender, EventArgs e)
        {
        }
        #endregion

        #region getters/setters

        bool _moveable = false;

        /// <summary>
        /// Embed the popup into the given form.
        /// </summary>
        internal void SetEmbedded(Form form)
        {
            // Turns the form into a non-top-level, borderless child that fills its parent and is
            // visible at once; the form passed in becomes its Owner.
            this.FormBorderStyle = FormBorderStyle.None;
            this.Owner = form;
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
            this.Visible = true;

            buttonAdvanced.Visible = true;
        }

        /// <summary>
        /// Shrink the dialog size to the buttons at the bottom, set it to moveable.
        /// </summary>
        internal void SetDialog()
        {
            // Shrinks the height to end 40 pixels (plus top padding) below the Cancel button,
            // switches on the caption hit-test in WndProc, and turns ReceiveMouseEvents off on
            // panel1, label2 and label7.
            this.Height = this.buttonCancel.Bottom + this.Padding.Top + 40;
            _moveable = true;
            this.panel1.ReceiveMouseEvents = false;
            this.label2.ReceiveMouseEvents = false;
            this.label7.ReceiveMouseEvents = false;
        }

        /// <summary>
        /// Windows message sent to ask which part of a window lies under the cursor.
        /// </summary>
        const uint WM_NCHITTEST = 0x0084;

        /// <summary>
        /// Hit-test result that tells Windows the point is on the title bar.
        /// </summary>
        const uint HTCAPTION = 2;

        protected override void WndProc(ref Message m)
        {
            // Only after SetDialog and outside the designer: answering every hit test with
            // HTCAPTION makes Windows treat the whole form as its title bar, so dragging anywhere
            // moves the window.
            if(!this.DesignMode && _moveable)
            {
                if((uint)m.Msg == WM_NCHITTEST)  // WM_NCHITTEST
                {
                    m.Result = (IntPtr)HTCAPTION;
                    return;
                }
            }
            base.WndProc(ref m);
        }
        #endregion

        private void buttonVideoProperties_Click(object sender, EventArgs e)
        {
            // Both properties buttons pass the QualitySettings built from the current format and
            // slider value; only the stream type differs.
            Common.ShowCompressorDialog(this, StreamType.video, QualitySettings);
        }

        private void buttonAudioProperties_Click(object sender, EventArgs e)
        {
            Common.ShowCompressorDialog(this, StreamType.audio, QualitySettings);
        }

        private void linkLabelDIVXhelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DraneNia.Tools.HttpHelper.OpenInBrowser("http://help.example/support/faq/save-to-divx");
        }

        public static bool isOSVista()
        {
            bool result = false;
            OperatingSystem os = Environment.OSVersion;
            // True for any NT 6.x version, not only 6.0, because only the major number is checked.
            if(os.Platform == PlatformID.Win32NT && os.Version.Major == 6)
            {
                result = true;
            }
            return result;
        }

        public bool Clean2xSuperRes
        {
            get
            {
                // Returns false while the box is disabled, even if it is checked; the private
                // setter ignores its value.
                return checkBoxUpscaleToSR.Enabled && checkBoxUpscaleToSR.Checked;
            }
            private set
            {
            }
        }



        private void textBoxFileNameShort_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that CarmelTools.InvalidFileNameKeyValue flags never reach the text box; pasted
            // text is not filtered here.
            e.SuppressKeyPress = TalvaTia.CarmelTools.InvalidFileNameKeyValue(e.KeyValue);
        }

        private void comboBoxFrameSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckCompareMode();

            // Batch mode always allows upscaling; otherwise AllowUpscale decides for the current
            // selection.
            if(batchSavingMode)
            {
                checkBoxUpscaleToSR.Enabled = true;
            }
            else
            {
                checkBoxUpscaleToSR.Enabled = AllowUpscale();
            }
        }

        private void CheckCompareMode()
        {
            // Keep original with a source wider than 960 or taller than 1080 disables compare
            // mode; e.g. a 1920×1080 source fails on width.
            if(SelectedFrameSize == Size.Empty)
            {
                if(InputFrameSize.Width > 960 || InputFrameSize.Height > 1080)
                {
                    checkBoxCompareMode.Enabled = false;
                    return;
                }
            }

            // A chosen height above 576 disables it: 720 and 1080 fail, 240 and 480 pass; for keep
            // original, Size.Empty has height 0, so a small source such as 640×480 passes.
            if(SelectedFrameSize.Height > 576)
            {
                checkBoxCompareMode.Enabled = false;
                return;
            }

            checkBoxCompareMode.Enabled = true;
        }

        private void ShareSavePopup_Resize(object sender, EventArgs e)
        {
            panel1.SetScrollBarValues();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shows the shared info form on top only when it is not already visible, so repeated
            // clicks do not re-show it.
            if(!SuperResInfoForm.GetInstance().Visible)
            {
                SuperResInfoForm.GetInstance().TopMost = true;
                SuperResInfoForm.GetInstance().Show();
            }
        }

        public override void ResetForm()
        {
            // Clears both options and refills the format list, which reselects the first available
            // format; frame size, quality and file name are left as they are.
            checkBoxUpscaleToSR.Checked = false;
            this.CompareMode = false;
            FillComboFormat();
        }

        public override string GetPremiumIdentificatorString()
        {
            return "HD";
        }
        #region form designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing explicitly, then lets the
            // base form dispose its controls.
            if(disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareSavePopup));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new TalvaTia.CarmelScrollablePanel();
            this.panelUpscale = new System.Windows.Forms.Panel();
            this.panelQmark = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBoxUpscaleToSR = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabelDIVXhelp = new System.Windows.Forms.LinkLabel();
            this.comboBoxFormat = new TalvaTia.CarmelComboBox();
            this.label7 = new DrareLio.Controls.LabelIgnoreMouse();
            this.panelAdvanced = new System.Windows.Forms.Panel();
            this.buttonVideoProperties = new TalvaTia.CarmelRenderedButton();
            this.checkBoxCompareMode = new System.Windows.Forms.CheckBox();
            this.labelCompareMode = new System.Windows.Forms.Label();
            this.textBoxFolder = new TalvaTia.CarmelRenderedTextBox();
            this.textBoxFileNameShort = new TalvaTia.CarmelRenderedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.labelQualityBest = new System.Windows.Forms.Label();
            this.labelQualityGood = new System.Windows.Forms.Label();
            this.labelQualityBetter = new System.Windows.Forms.Label();
            this.trackBarBitrate = new TalvaTia.CarmelTrackBar();
            this.labelQuality = new System.Windows.Forms.Label();
            this.buttonBrowse = new TalvaTia.CarmelRenderedButton();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxFrameSize = new TalvaTia.CarmelComboBox();
            this.buttonCancel = new TalvaTia.CarmelRenderedButton();
            this.buttonSave = new TalvaTia.CarmelRenderedButton();
            this.buttonAdvanced = new TalvaTia.CarmelRenderedButton();
            this.labelInputResolution = new DrareLio.Controls.LabelIgnoreMouse();
            this.labelIgnoreMouse1 = new DrareLio.Controls.LabelIgnoreMouse();
            this.label2 = new DrareLio.Controls.LabelIgnoreMouse();
            this.label1 = new TalvaTia.CarmelCaptionLabel();
            this.vScrollBar1 = new TalvaTia.CarmelVScrollBar();
            this.panel1.SuspendLayout();
            this.panelUpscale.SuspendLayout();
            this.panelQmark.SuspendLayout();
            this.panelAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            this.SuspendLayout();
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel1.BackgroundImage = null;
            this.panel1.BackgroundImageClient = null;
            this.panel1.BackgroundImageTop = global::DrareLio.Properties.Resources.expanded_view_gradient;
            this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.FitImageHStretchCenter;
            this.panel1.Controls.Add(this.panelUpscale);
            this.panel1.Controls.Add(this.linkLabelDIVXhelp);
            this.panel1.Controls.Add(this.comboBoxFormat);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.panelAdvanced);
            this.panel1.Controls.Add(this.comboBoxFrameSize);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.buttonAdvanced);
            this.panel1.Controls.Add(this.labelInputResolution);
            this.panel1.Controls.Add(this.labelIgnoreMouse1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.panel1.ReceiveMouseEvents = true;
            this.panel1.VerticallyScrolledPosition = 0;
            this.panel1.VScrollBar = this.vScrollBar1;
            this.panel1.VScrollMode = TalvaTia.CarmelPanelVScrollMode.NoScroll;
            // 
            // panelUpscale
            // 
            this.panelUpscale.AccessibleDescription = null;
            this.panelUpscale.AccessibleName = null;
            resources.ApplyResources(this.panelUpscale, "panelUpscale");
            this.panelUpscale.BackgroundImage = global::DrareLio.Properties.Resources.premium_save2;
            this.panelUpscale.Controls.Add(this.panelQmark);
            this.panelUpscale.Controls.Add(this.checkBoxUpscaleToSR);
            this.panelUpscale.Controls.Add(this.panel2);
            this.panelUpscale.Font = null;
            this.panelUpscale.Name = "panelUpscale";
            // 
            // panelQmark
            // 
            this.panelQmark.AccessibleDescription = null;
            this.panelQmark.AccessibleName = null;
            resources.ApplyResources(this.panelQmark, "panelQmark");
            this.panelQmark.BackgroundImage = null;
            this.panelQmark.Controls.Add(this.linkLabel1);
            this.panelQmark.Font = null;
            this.panelQmark.Name = "panelQmark";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AccessibleDescription = null;
            this.linkLabel1.AccessibleName = null;
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Font = null;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkBoxUpscaleToSR
            // 
            this.checkBoxUpscaleToSR.AccessibleDescription = null;
            this.checkBoxUpscaleToSR.AccessibleName = null;
            resources.ApplyResources(this.checkBoxUpscaleToSR, "checkBoxUpscaleToSR");
            this.checkBoxUpscaleToSR.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUpscaleToSR.BackgroundImage = null;
            this.checkBoxUpscaleToSR.Font = null;
            this.checkBoxUpscaleToSR.Name = "checkBoxUpscaleToSR";
            this.checkBoxUpscaleToSR.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = null;
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // linkLabelDIVXhelp
            // 
            this.linkLabelDIVXhelp.AccessibleDescription = null;
            this.linkLabelDIVXhelp.AccessibleName = null;
            resources.ApplyResources(this.linkLabelDIVXhelp, "linkLabelDIVXhelp");
            this.linkLabelDIVXhelp.Font = null;
            this.linkLabelDIVXhelp.Name = "linkLabelDIVXhelp";
            this.linkLabelDIVXhelp.TabStop = true;
            this.linkLabelDIVXhelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDIVXhelp_LinkClicked);
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.AccessibleDescription = null;
            this.comboBoxFormat.AccessibleName = null;
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
            this.comboBoxFormat.BackgroundImage = null;
            this.comboBoxFormat.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxFormat.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxFormat.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxFormat.ButtonWidth = 28;
            this.comboBoxFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFormat.DropDownHeight = 106;
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.DropDownWidth = 171;
            this.comboBoxFormat.DroppedDown = false;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.SelectedIndex = -1;
            this.comboBoxFormat.DrawItem += new System.EventHandler(this.comboBoxFormat_DrawItem);
            this.comboBoxFormat.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFormat_SelectionChangeCommitted);
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            this.label7.ReceiveMouseEvents = true;
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.AccessibleDescription = null;
            this.panelAdvanced.AccessibleName = null;
            resources.ApplyResources(this.panelAdvanced, "panelAdvanced");
            this.panelAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.panelAdvanced.BackgroundImage = null;
            this.panelAdvanced.Controls.Add(this.buttonVideoProperties);
            this.panelAdvanced.Controls.Add(this.checkBoxCompareMode);
            this.panelAdvanced.Controls.Add(this.labelCompareMode);
            this.panelAdvanced.Controls.Add(this.textBoxFolder);
            this.panelAdvanced.Controls.Add(this.textBoxFileNameShort);
            this.panelAdvanced.Controls.Add(this.label8);
            this.panelAdvanced.Controls.Add(this.labelQualityBest);
            this.panelAdvanced.Controls.Add(this.labelQualityGood);
            this.panelAdvanced.Controls.Add(this.labelQualityBetter);
            this.panelAdvanced.Controls.Add(this.trackBarBitrate);
            this.panelAdvanced.Controls.Add(this.labelQuality);
            this.panelAdvanced.Controls.Add(this.buttonBrowse);
            this.panelAdvanced.Controls.Add(this.label3);
            this.panelAdvanced.Font = null;
            this.panelAdvanced.Name = "panelAdvanced";
            // 
            // buttonVideoProperties
            // 
            this.buttonVideoProperties.AccessibleDescription = null;
            this.buttonVideoProperties.AccessibleName = null;
            resources.ApplyResources(this.buttonVideoProperties, "buttonVideoProperties");
            this.buttonVideoProperties.BackgroundImage = null;
            this.buttonVideoProperties.ButtonSkinHeight = -1;
            this.buttonVideoProperties.ButtonSkinWidth = 76;
            this.buttonVideoProperties.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonVideoProperties.DisabledIconOpacity = ((byte)(255));
            this.buttonVideoProperties.DisabledOpacity = ((byte)(255));
            this.buttonVideoProperties.DoDPIResize = true;
            this.buttonVideoProperties.DrawBorder = false;
            this.buttonVideoProperties.Image = ((System.Drawing.Image)(resources.GetObject("buttonVideoProperties.Image")));
            this.buttonVideoProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonVideoProperties.ImageDisabled = null;
            this.buttonVideoProperties.ImageDown = null;
            this.buttonVideoProperties.ImageIcon = null;
            this.buttonVideoProperties.ImageIconDisabled = null;
            this.buttonVideoProperties.ImageIconDown = null;
            this.buttonVideoProperties.ImageIconDownOver = null;
            this.buttonVideoProperties.ImageIconOver = null;
            this.buttonVideoProperties.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonVideoProperties.ImageOver = null;
            this.buttonVideoProperties.Name = "buttonVideoProperties";
            this.buttonVideoProperties.NeighborButton = null;
            this.buttonVideoProperties.PreRendered = false;
            this.buttonVideoProperties.RenderButtonOnTextChange = true;
            this.buttonVideoProperties.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonVideoProperties.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonVideoProperties.TextLeftOffset = 0;
            this.buttonVideoProperties.TextTopOffset = 0;
            this.buttonVideoProperties.Click += new System.EventHandler(this.buttonVideoProperties_Click);
            // 
            // checkBoxCompareMode
            // 
            this.checkBoxCompareMode.AccessibleDescription = null;
            this.checkBoxCompareMode.AccessibleName = null;
            resources.ApplyResources(this.checkBoxCompareMode, "checkBoxCompareMode");
            this.checkBoxCompareMode.BackgroundImage = null;
            this.checkBoxCompareMode.Font = null;
            this.checkBoxCompareMode.Name = "checkBoxCompareMode";
            this.checkBoxCompareMode.UseVisualStyleBackColor = true;
            // 
            // labelCompareMode
            // 
            this.labelCompareMode.AccessibleDescription = null;
            this.labelCompareMode.AccessibleName = null;
            resources.ApplyResources(this.labelCompareMode, "labelCompareMode");
            this.labelCompareMode.BackColor = System.Drawing.Color.Transparent;
            this.labelCompareMode.Name = "labelCompareMode";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.AccessibleDescription = null;
            this.textBoxFolder.AccessibleName = null;
            resources.ApplyResources(this.textBoxFolder, "textBoxFolder");
            this.textBoxFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
            this.textBoxFolder.CutLeftEdge = false;
            this.textBoxFolder.CutRightEdge = false;
            this.textBoxFolder.MaxLength = 32767;
            this.textBoxFolder.Multiline = false;
            this.textBoxFolder.MultilineHeight = 21;
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.PasswordChar = '\0';
            this.textBoxFolder.ReadOnly = true;
            this.textBoxFolder.TabStop = false;
            this.textBoxFolder.UseSystemPasswordChar = false;
            // 
            // textBoxFileNameShort
            // 
            this.textBoxFileNameShort.AccessibleDescription = null;
            this.textBoxFileNameShort.AccessibleName = null;
            resources.ApplyResources(this.textBoxFileNameShort, "textBoxFileNameShort");
            this.textBoxFileNameShort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
            this.textBoxFileNameShort.CutLeftEdge = false;
            this.textBoxFileNameShort.CutRightEdge = false;
            this.textBoxFileNameShort.MaxLength = 32767;
            this.textBoxFileNameShort.Multiline = false;
            this.textBoxFileNameShort.MultilineHeight = 21;
            this.textBoxFileNameShort.Name = "textBoxFileNameShort";
            this.textBoxFileNameShort.PasswordChar = '\0';
            this.textBoxFileNameShort.ReadOnly = false;
            this.textBoxFileNameShort.TabStop = false;
            this.textBoxFileNameShort.UseSystemPasswordChar = false;
            this.textBoxFileNameShort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileNameShort_KeyDown);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // labelQualityBest
            // 
            this.labelQualityBest.AccessibleDescription = null;
            this.labelQualityBest.AccessibleName = null;
            resources.ApplyResources(this.labelQualityBest, "labelQualityBest");
            this.labelQualityBest.BackColor = System.Drawing.Color.Transparent;
            this.labelQualityBest.Name = "labelQualityBest";
            // 
            // labelQualityGood
            // 
            this.labelQualityGood.AccessibleDescription = null;
            this.labelQualityGood.AccessibleName = null;
            resources.ApplyResources(this.labelQualityGood, "labelQualityGood");
            this.labelQualityGood.BackColor = System.Drawing.Color.Transparent;
            this.labelQualityGood.Name = "labelQualityGood";
            // 
            // labelQualityBetter
            // 
            this.labelQualityBetter.AccessibleDescription = null;
            this.labelQualityBetter.AccessibleName = null;
            resources.ApplyResources(this.labelQualityBetter, "labelQualityBetter");
            this.labelQualityBetter.BackColor = System.Drawing.Color.Transparent;
            this.labelQualityBetter.Name = "labelQualityBetter";
            // 
            // trackBarBitrate
            // 
            this.trackBarBitrate.AccessibleDescription = null;
            this.trackBarBitrate.AccessibleName = null;
            resources.ApplyResources(this.trackBarBitrate, "trackBarBitrate");
            this.trackBarBitrate.BackColor = System.Drawing.Color.Transparent;
            this.trackBarBitrate.BackgroundImage = null;
            this.trackBarBitrate.BarLeft = 0;
            this.trackBarBitrate.DefaultValue = -1;
            this.trackBarBitrate.DrawFocusedRect = false;
            this.trackBarBitrate.Font = null;
            this.trackBarBitrate.ImageBack = null;
            this.trackBarBitrate.ImageBar = ((System.Drawing.Bitmap)(resources.GetObject("trackBarBitrate.ImageBar")));
            this.trackBarBitrate.ImageKnobDisabled = global::DrareLio.Properties.Resources.slider_knob_disabled;
            this.trackBarBitrate.ImageKnobDown = global::DrareLio.Properties.Resources.slider_knob_down;
            this.trackBarBitrate.ImageKnobNorm = global::DrareLio.Properties.Resources.trackbar_knob;
            this.trackBarBitrate.ImageKnobOver = global::DrareLio.Properties.Resources.slider_knob_over;
            this.trackBarBitrate.ImageTick = null;
            this.trackBarBitrate.KnobTop = 0;
            this.trackBarBitrate.LargeChange = 1;
            this.trackBarBitrate.LockingValue = -1;
            this.trackBarBitrate.Maximum = 2;
            this.trackBarBitrate.Minimum = 0;
            this.trackBarBitrate.Name = "trackBarBitrate";
            this.trackBarBitrate.ProcessMouseWheel = true;
            this.trackBarBitrate.RenderBar = true;
            this.trackBarBitrate.ScrollingIdle = 250;
            this.trackBarBitrate.SmallChange = 1;
            this.trackBarBitrate.TickFrequency = 10;
            this.trackBarBitrate.TickMarks = TalvaTia.CarmelTrackBarShowTickMarks.None;
            this.trackBarBitrate.Value = 2;
            this.trackBarBitrate.Scroll += new System.EventHandler(this.trackBarBitrate_Scroll);
            // 
            // labelQuality
            // 
            this.labelQuality.AccessibleDescription = null;
            this.labelQuality.AccessibleName = null;
            resources.ApplyResources(this.labelQuality, "labelQuality");
            this.labelQuality.BackColor = System.Drawing.Color.Transparent;
            this.labelQuality.Name = "labelQuality";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AccessibleDescription = null;
            this.buttonBrowse.AccessibleName = null;
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.buttonBrowse.BackgroundImage = null;
            this.buttonBrowse.ButtonSkinHeight = -1;
            this.buttonBrowse.ButtonSkinWidth = 76;
            this.buttonBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonBrowse.DisabledIconOpacity = ((byte)(255));
            this.buttonBrowse.DisabledOpacity = ((byte)(255));
            this.buttonBrowse.DoDPIResize = true;
            this.buttonBrowse.DrawBorder = false;
            this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.Image")));
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.ImageDisabled = null;
            this.buttonBrowse.ImageDown = null;
            this.buttonBrowse.ImageIcon = null;
            this.buttonBrowse.ImageIconDisabled = null;
            this.buttonBrowse.ImageIconDown = null;
            this.buttonBrowse.ImageIconDownOver = null;
            this.buttonBrowse.ImageIconOver = null;
            this.buttonBrowse.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonBrowse.ImageOver = null;
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.NeighborButton = null;
            this.buttonBrowse.PreRendered = false;
            this.buttonBrowse.RenderButtonOnTextChange = true;
            this.buttonBrowse.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonBrowse.TextLeftOffset = 0;
            this.buttonBrowse.TextTopOffset = 0;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // comboBoxFrameSize
            // 
            this.comboBoxFrameSize.AccessibleDescription = null;
            this.comboBoxFrameSize.AccessibleName = null;
            resources.ApplyResources(this.comboBoxFrameSize, "comboBoxFrameSize");
            this.comboBoxFrameSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(207)))), ((int)(((byte)(207)))));
            this.comboBoxFrameSize.BackgroundImage = null;
            this.comboBoxFrameSize.ButtonImage = global::DrareLio.Properties.Resources.sort_btn_up;
            this.comboBoxFrameSize.ButtonImageDown = global::DrareLio.Properties.Resources.sort_btn_down;
            this.comboBoxFrameSize.ButtonImageOver = global::DrareLio.Properties.Resources.sort_btn_over;
            this.comboBoxFrameSize.ButtonWidth = 28;
            this.comboBoxFrameSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxFrameSize.DropDownHeight = 106;
            this.comboBoxFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameSize.DropDownWidth = 190;
            this.comboBoxFrameSize.DroppedDown = false;
            this.comboBoxFrameSize.FormattingEnabled = true;
            this.comboBoxFrameSize.Items.AddRange(new object[] {
            resources.GetString("comboBoxFrameSize.Items"),
            resources.GetString("comboBoxFrameSize.Items1"),
            resources.GetString("comboBoxFrameSize.Items2"),
            resources.GetString("comboBoxFrameSize.Items3"),
            resources.GetString("comboBoxFrameSize.Items4")});
            this.comboBoxFrameSize.Name = "comboBoxFrameSize";
            this.comboBoxFrameSize.SelectedIndex = -1;
            this.comboBoxFrameSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrameSize_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.ButtonSkinHeight = -1;
            this.buttonCancel.ButtonSkinWidth = 70;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCancel.DisabledIconOpacity = ((byte)(255));
            this.buttonCancel.DisabledOpacity = ((byte)(255));
            this.buttonCancel.DoDPIResize = true;
            this.buttonCancel.DrawBorder = false;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.ImageDisabled = null;
            this.buttonCancel.ImageDown = null;
            this.buttonCancel.ImageIcon = null;
            this.buttonCancel.ImageIconDisabled = null;
            this.buttonCancel.ImageIconDown = null;
            this.buttonCancel.ImageIconDownOver = null;
            this.buttonCancel.ImageIconOver = null;
            this.buttonCancel.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonCancel.ImageOver = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.NeighborButton = null;
            this.buttonCancel.PreRendered = false;
            this.buttonCancel.RenderButtonOnTextChange = true;
            this.buttonCancel.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCancel.TextLeftOffset = 0;
            this.buttonCancel.TextTopOffset = 0;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.AccessibleDescription = null;
            this.buttonSave.AccessibleName = null;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackgroundImage = null;
            this.buttonSave.ButtonSkinHeight = -1;
            this.buttonSave.ButtonSkinWidth = 70;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSave.DisabledIconOpacity = ((byte)(255));
            this.buttonSave.DisabledOpacity = ((byte)(255));
            this.buttonSave.DoDPIResize = true;
            this.buttonSave.DrawBorder = false;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSave.ImageDisabled = null;
            this.buttonSave.ImageDown = null;
            this.buttonSave.ImageIcon = global::DrareLio.Properties.Resources.btn_small_save_left_up;
            this.buttonSave.ImageIconDisabled = global::DrareLio.Properties.Resources.btn_small_save_left_disabled;
            this.buttonSave.ImageIconDown = global::DrareLio.Properties.Resources.btn_small_save_left_down;
            this.buttonSave.ImageIconDownOver = global::DrareLio.Properties.Resources.btn_small_save_left_down;
            this.buttonSave.ImageIconOver = global::DrareLio.Properties.Resources.btn_small_save_left_over;
            this.buttonSave.ImageIconPosition = new System.Drawing.Point(-10, 0);
            this.buttonSave.ImageOver = null;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.NeighborButton = null;
            this.buttonSave.PreRendered = false;
            this.buttonSave.RenderButtonOnTextChange = true;
            this.buttonSave.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSave.TextLeftOffset = 8;
            this.buttonSave.TextTopOffset = 0;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.AccessibleDescription = null;
            this.buttonAdvanced.AccessibleName = null;
            resources.ApplyResources(this.buttonAdvanced, "buttonAdvanced");
            this.buttonAdvanced.BackgroundImage = null;
            this.buttonAdvanced.ButtonSkinHeight = -1;
            this.buttonAdvanced.ButtonSkinWidth = 76;
            this.buttonAdvanced.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdvanced.DisabledIconOpacity = ((byte)(255));
            this.buttonAdvanced.DisabledOpacity = ((byte)(255));
            this.buttonAdvanced.DoDPIResize = true;
            this.buttonAdvanced.DrawBorder = false;
            this.buttonAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdvanced.Image")));
            this.buttonAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAdvanced.ImageDisabled = null;
            this.buttonAdvanced.ImageDown = null;
            this.buttonAdvanced.ImageIcon = null;
            this.buttonAdvanced.ImageIconDisabled = null;
            this.buttonAdvanced.ImageIconDown = null;
            this.buttonAdvanced.ImageIconDownOver = null;
            this.buttonAdvanced.ImageIconOver = null;
            this.buttonAdvanced.ImageIconPosition = new System.Drawing.Point(0, 0);
            this.buttonAdvanced.ImageOver = null;
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.NeighborButton = null;
            this.buttonAdvanced.PreRendered = false;
            this.buttonAdvanced.RenderButtonOnTextChange = true;
            this.buttonAdvanced.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Big;
            this.buttonAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAdvanced.TextLeftOffset = 0;
            this.buttonAdvanced.TextTopOffset = 0;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // labelInputResolution
            // 
            this.labelInputResolution.AccessibleDescription = null;
            this.labelInputResolution.AccessibleName = null;
            resources.ApplyResources(this.labelInputResolution, "labelInputResolution");
            this.labelInputResolution.Name = "labelInputResolution";
            this.labelInputResolution.ReceiveMouseEvents = true;
            // 
            // labelIgnoreMouse1
            // 
            this.labelIgnoreMouse1.AccessibleDescription = null;
            this.labelIgnoreMouse1.AccessibleName = null;
            resources.ApplyResources(this.labelIgnoreMouse1, "labelIgnoreMouse1");
            this.labelIgnoreMouse1.Font = null;
            this.labelIgnoreMouse1.Name = "labelIgnoreMouse1";
            this.labelIgnoreMouse1.ReceiveMouseEvents = true;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.label2.ReceiveMouseEvents = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.BackgroundControl = null;
            this.label1.BackgroundImage = null;
            this.label1.DrawBorder = true;
            this.label1.ForegroundControl = null;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.ImageDisabled = null;
            this.label1.ImageDown = null;
            this.label1.ImageLocation = null;
            this.label1.ImageOver = null;
            this.label1.Name = "label1";
            this.label1.NeighborButton = null;
            this.label1.TabStop = false;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.TextLeftOffset = 0;
            this.label1.TextTopOffset = 0;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.AccessibleDescription = null;
            this.vScrollBar1.AccessibleName = null;
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.BackgroundImage = null;
            this.vScrollBar1.Font = null;
            this.vScrollBar1.Image_ScrollBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBack")));
            this.vScrollBar1.Image_ScrollBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom")));
            this.vScrollBar1.Image_ScrollBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Down")));
            this.vScrollBar1.Image_ScrollBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollBottom_Over")));
            this.vScrollBar1.Image_ScrollerBack = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack")));
            this.vScrollBar1.Image_ScrollerBack_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Down")));
            this.vScrollBar1.Image_ScrollerBack_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBack_Over")));
            this.vScrollBar1.Image_ScrollerBottom = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom")));
            this.vScrollBar1.Image_ScrollerBottom_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Down")));
            this.vScrollBar1.Image_ScrollerBottom_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerBottom_Over")));
            this.vScrollBar1.Image_ScrollerMid = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid")));
            this.vScrollBar1.Image_ScrollerMid_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Down")));
            this.vScrollBar1.Image_ScrollerMid_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerMid_Over")));
            this.vScrollBar1.Image_ScrollerTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop")));
            this.vScrollBar1.Image_ScrollerTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Down")));
            this.vScrollBar1.Image_ScrollerTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollerTop_Over")));
            this.vScrollBar1.Image_ScrollTop = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop")));
            this.vScrollBar1.Image_ScrollTop_Down = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Down")));
            this.vScrollBar1.Image_ScrollTop_Over = ((System.Drawing.Bitmap)(resources.GetObject("vScrollBar1.Image_ScrollTop_Over")));
            this.vScrollBar1.LargeChange = 578;
            this.vScrollBar1.Maximum = 973;
            this.vScrollBar1.Minimum = 0;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.PanelScroller = this.panel1;
            this.vScrollBar1.ScrollingIdle = 250;
            this.vScrollBar1.SmallChange = 5;
            this.vScrollBar1.Value = 0;
            // 
            // ShareSavePopup
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareSavePopup";
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.ShareSavePopup_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelUpscale.ResumeLayout(false);
            this.panelUpscale.PerformLayout();
            this.panelQmark.ResumeLayout(false);
            this.panelAdvanced.ResumeLayout(false);
            this.panelAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            this.ResumeLayout(false);
            ldr.g.load_resources(this);

        }
        #endregion

        #endregion

        private System.ComponentModel.IContainer components = null;
        private TalvaTia.CarmelScrollablePanel panel1;
        private DrareLio.Controls.LabelIgnoreMouse labelInputResolution;
        private DrareLio.Controls.LabelIgnoreMouse labelIgnoreMouse1;
        private TalvaTia.CarmelCaptionLabel label1;
        private DrareLio.Controls.LabelIgnoreMouse label2;
        private TalvaTia.CarmelRenderedButton buttonAdvanced;
        private TalvaTia.CarmelRenderedButton buttonCancel;
        private TalvaTia.CarmelRenderedButton buttonSave;
        private TalvaTia.CarmelComboBox comboBoxFrameSize;
        private System.Windows.Forms.Panel panelAdvanced;
        private TalvaTia.CarmelTrackBar trackBarBitrate;
        private System.Windows.Forms.Label labelQuality;
        private TalvaTia.CarmelRenderedButton buttonBrowse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Label labelQualityBest;
        private System.Windows.Forms.Label labelQualityBetter;
        private System.Windows.Forms.Label labelQualityGood;
        private TalvaTia.CarmelRenderedTextBox textBoxFileNameShort;
        private System.Windows.Forms.Label label8;
        private TalvaTia.CarmelComboBox comboBoxFormat;
        private DrareLio.Controls.LabelIgnoreMouse label7;
        private TalvaTia.CarmelRenderedTextBox textBoxFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox checkBoxCompareMode;
        private System.Windows.Forms.Label labelCompareMode;
        private TalvaTia.CarmelRenderedButton buttonVideoProperties;
        private System.Windows.Forms.LinkLabel linkLabelDIVXhelp;
        private System.Windows.Forms.Panel panelUpscale;
        private System.Windows.Forms.Panel panelQmark;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox checkBoxUpscaleToSR;
        private System.Windows.Forms.Panel panel2;
        private String _fileName;
        private bool advancedView;
        private CarmelVScrollBar vScrollBar1;
        /// <summary>
        /// Original top of the Advanced button, captured in the constructor and used as the anchor
        /// for the advanced-panel layout.
        /// </summary>
        int _locationAdvanced;

        #region event handlers
        /// <summary>
        /// Delegate fields backing the two public events; the click handlers invoke them only when
        /// not modal and when a handler is attached.
        /// </summary>
        private System.EventHandler buttonCancelClicked;

        private System.EventHandler buttonSaveClicked;
        /// <summary>
        ///     Cancel button is clicked
        ///     No params
        /// </summary>
        public event System.EventHandler ButtonCancelClicked
        {
            // Synchronized locks the instance, so adding and removing handlers from different
            // threads cannot lose each other's changes.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.buttonCancelClicked = ((System.EventHandler)(System.Delegate.Combine(this.buttonCancelClicked, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.buttonCancelClicked = ((System.EventHandler)(System.Delegate.Remove(this.buttonCancelClicked, value)));
            }
        }

        /// <summary>
        ///     Save button is clicked
        ///     No params
        /// </summary>
        public event System.EventHandler ButtonSaveClicked
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine appends to the existing chain; Remove drops the last matching
                // occurrence, and removing the only handler sets the field back to null.
                this.buttonSaveClicked = ((System.EventHandler)(System.Delegate.Combine(this.buttonSaveClicked, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.buttonSaveClicked = ((System.EventHandler)(System.Delegate.Remove(this.buttonSaveClicked, value)));
            }
        }
        #endregion
    }
}
