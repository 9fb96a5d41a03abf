/*
 * Shows a borderless, always-on-top progress window for a batch of video saves, driven by events
 * from a ProcessVideo instance attached through SetProcessor. Batch and per-video start events
 * reset the progress bar and size it from the item's time range. Throttled progress events then
 * update the bar, percentage, remaining time, file caption and GPU-benefit text, and the
 * batch-finished or error events close the form. The form can collapse into a small draggable
 * strip in the bottom-right corner, and a timer keeps its minimized state in step with the parent
 * window. The queue position arrives either from the started event or from a custom window
 * message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using TalvaTia;
using DrareLio.Controls;
using DrareLio.Tools;
using DraneNia.Tools;

namespace DrareLio
{
	public class RenderProgressForm : Form
	{
		/// <summary>
		/// Parent window whose placement decides where the minimized strip goes and whether this
		/// form is minimized; zero disables both checks.
		/// </summary>
		IntPtr _parentHandle = IntPtr.Zero;
		const int WM_VIDEOQUEUE = 1224;

		const int SW_SHOWMINIMIZED = 2;
		const int SW_MINIMIZE = 6;
		const int SW_MAXIMIZE = 3;

		ProcessVideo _processVideo;

		bool _minimized = false;
		System.Windows.Forms.Form _owner;

		/// <summary>
		/// Full-size bounds captured by the first Minimize; Restore and the Layout handler put the
		/// form back to these values.
		/// </summary>
		Size panelRendering_Size;
		Point panelRendering_Location;
		/// <summary>
		/// Fixed spot the cancel button returns to when it is moved back from the handle panel to
		/// the form on Restore.
		/// </summary>
		Point buttonCancelRendering_Location = new Point(359, 32 );

		System.Windows.Forms.Timer timerDelayHide;
		System.Windows.Forms.Timer timerCheckMainWindow;
		Point this_Location;
		Size this_Size;

		// captions
		string filenameText = "";

		/// <summary>
		/// Zero-based queue position shown in the caption as index + 1; the flag below asks the
		/// next accepted progress event to rebuild that caption.
		/// </summary>
		uint _currentVideoIndex = 0;
		uint _currentVideoCount = 1;
		bool _videoQueueChanged = true;

		private System.ComponentModel.IContainer components;
		private CarmelPanel panelRendering;
		private LabelIgnoreMouse labelRenderTime;
		private LabelIgnoreMouse labelRenderPercent;
		private LabelIgnoreMouse labelExporting;
		private CarmelProgressBar progressBarRender;
		private System.Windows.Forms.ImageList imageListAnim;
		private CarmelButton buttonCancelRendering;
		private CarmelPanel panel1;
		private AnimationIgnoreMouse processAnim;
		private System.Windows.Forms.Panel panelHandle;
		private CarmelRenderedButton buttonMinimize;
		private LabelIgnoreMouse labelBenefit;
		private CarmelPanel panelNoGPU;
		private LabelIgnoreMouse label1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private CarmelButton buttonMaximize;

		/// <summary>
		/// _owner starts as the form itself; it is the form whose title bar receives the progress
		/// caption and is reset to the product name at the end.
		/// </summary>
		public RenderProgressForm(IntPtr parentHandle)
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
			
			_owner = this;
			_parentHandle = parentHandle;

			this.progressBarRender.Value = 0;
			this.labelRenderTime.Text = "";

			this.processAnim.Images.Add(Properties.Resources.render_anim01);
			this.processAnim.Images.Add(Properties.Resources.render_anim02);
			this.processAnim.Images.Add(Properties.Resources.render_anim03);
			this.processAnim.Images.Add(Properties.Resources.render_anim04);
		}

		/// <summary>
		/// Must be called before processing starts, or no handler runs; the stored processor is the
		/// one the cancel button terminates.
		/// </summary>
		public void SetProcessor(ProcessVideo processVideo)
		{

			processVideo.Processing += processVideo_Processing;
			processVideo.ProcessingError += processVideo_ProcessingError;
			processVideo.ProcessingStarted += processVideo_ProcessingStarted;
			processVideo.ProcessingOpened += processVideo_ProcessingOpened;
			processVideo.ProcessingFinished += processVideo_ProcessingFinished;
			processVideo.ProcessingTerminated += processVideo_ProcessingTerminated;
			processVideo.ProcessingBatchStarted += processVideo_ProcessingBatchStarted;
			processVideo.ProcessingBatchFinished += processVideo_ProcessingBatchFinished;

			processVideo.ProcessingTestStarted += processVideo_ProcessingTestStarted;
			processVideo.ProcessingTestRunning += processVideo_ProcessingTestRunning;

			_processVideo = processVideo;
		}

		/// <summary>
		/// Only a real change triggers Minimize or Restore, so setting the same value again does
		/// nothing.
		/// </summary>
		public bool Minimized
		{
			get
			{
				return _minimized;
			}
			set
			{
				if (_minimized != value)
				{
					_minimized = value;
					if (value)
					{
						Minimize();
					}
					else
					{
						Restore();
					}
				}
			}
		}

		/// <summary>
		/// The saved bounds of the form itself are applied by RenderProgressForm_Layout, which
		/// PerformLayout triggers.
		/// </summary>
		void Restore()
		{
			this.BackgroundImage = Properties.Resources.background;
			this.panelHandle.Visible = false;
			this.panelRendering.Size = panelRendering_Size;
			this.panelRendering.Location = panelRendering_Location;

			this.buttonCancelRendering.Parent = this;
			this.buttonCancelRendering.Anchor = AnchorStyles.None;
			this.buttonCancelRendering.Location = buttonCancelRendering_Location;
			this.buttonCancelRendering.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.buttonMaximize.Visible = false;

			this.PerformLayout();
		}

		/// <summary>
		/// Minimized strip size; the progress panel gets 240 - 44 = 196 pixels of width inside it.
		/// </summary>
		Size minimizedSize = new Size(240, 50);
		void Minimize()
		{
			// save the current size
			if (this_Size.IsEmpty)
			{
				this_Location = this.Location;
				this_Size = this.Size;
				panelRendering_Size = this.panelRendering.Size;
				panelRendering_Location = this.panelRendering.Location;
			}

			this.BackgroundImage = Properties.Resources.background_minimized;
			this.panelRendering.Left = 20;
			this.panelRendering.Top = 4;
			this.panelRendering.Width = minimizedSize.Width - 44;

			this.buttonCancelRendering.Parent = panelHandle;
			this.buttonCancelRendering.Anchor = AnchorStyles.None;
			this.buttonCancelRendering.Location = new Point(2, 2);
			this.buttonCancelRendering.Anchor = AnchorStyles.Top | AnchorStyles.Left;

			this.panelHandle.Visible = true;

			this.buttonMaximize.Visible = true;
			this.buttonMaximize.Location = new Point(2, 2);

			this.PerformLayout();
		}

		/// <summary>
		/// Every hit test outside design mode reports the caption, so the borderless form can be
		/// dragged by any point; caption double-clicks are swallowed so they cannot maximize or
		/// restore the window.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (!this.DesignMode)
			{
				if (m.Msg == /*WM_NCHITTEST*/ 0x0084)
				{
					m.Result = (IntPtr)/*HTCAPTION*/ 2;
					return;
				}
				else if ( m.Msg == /*WM_NCLBUTTONDBLCLK*/ 0x00A3)
				{
					// ignore double clicks on the caption

					return;
				}
			}
			
			// The custom queue message carries the zero-based index in WParam and the count in
			// LParam; it is still passed on to the base handler.
			if (m.Msg == WM_VIDEOQUEUE)
			{
				_currentVideoIndex = (uint)m.WParam;
				_currentVideoCount = (uint)m.LParam;
				_videoQueueChanged = true;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Runs on every layout pass while visible: it pins the minimized strip to the screen
		/// corner, or forces the saved full-size bounds so nothing else can move or resize the
		/// form.
		/// </summary>
		private void RenderProgressForm_Layout(object sender, LayoutEventArgs e)
		{
			if ( this.Visible == false)
				return;

			if (_minimized)
			{
				bool cornerPosition = false;
				this.Size = this.minimizedSize;

				Rectangle workingArea = System.Windows.Forms.Screen.FromHandle(_parentHandle).WorkingArea;

				// change the position of the form
				if (_parentHandle != IntPtr.Zero)
				{
					CarmelWin32APIs.WINDOWPLACEMENT wp = new CarmelWin32APIs.WINDOWPLACEMENT();
					CarmelWin32APIs.GetWindowPlacement(_parentHandle, ref wp);

					// While the parent is not minimized the strip sits 104 pixels higher; e.g.
					// with a working area whose right edge is 1920 and bottom is 1040, it goes to
					// (1676, 882), and to (1676, 986) when the parent is minimized.
					if (wp.showCmd != SW_MINIMIZE	&& wp.showCmd != SW_SHOWMINIMIZED)
					{
						this.Location = new Point(workingArea.Right - this.minimizedSize.Width - 4, workingArea.Bottom - this.minimizedSize.Height - 4 - 104);
						cornerPosition = true;
					}
				}

				if (!cornerPosition)
				{
					this.Location = new Point(workingArea.Right - this.minimizedSize.Width - 4, workingArea.Bottom - this.minimizedSize.Height - 4);
				}

			}
			else if (!this_Size.IsEmpty)
			{
				// avoid any move or size change of the window
				Rectangle boundsRect = new Rectangle(this_Location, this_Size);
				if (this.Bounds != boundsRect)
				{
					this.Bounds = boundsRect;
				}
			}
		}

		/// <summary>
		/// Resets every caption and the parent title, then closes the form when the whole queue is
		/// done.
		/// </summary>
		void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
		{
			_owner.Text = System.Windows.Forms.Application.ProductName;
			processAnim.Stop();
			this.progressBarRender.Value = 0;

			labelRenderPercent.Text = "0%";
			labelRenderTime.Text = "";
			labelExporting.Tag = "";

			this.labelExporting.Text = Localization.useString("strSaving");
			Close();
		}

		void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
		{
			this.progressBarRender.Value = 0;
			processAnim.Start();

			labelBenefit.Visible = false;
			this.panelNoGPU.Visible = false;

			if (_owner != this)
			{
				this.Owner = _owner;
			}
		}

		void processVideo_ProcessingTerminated(object sender, ProcessVideoEventArgs e)
		{
		}

		void processVideo_ProcessingFinished(object sender, ProcessVideoEventArgs e)
		{
		}

		DateTime timeStartRender;

		/// <summary>
		/// The bar counts milliseconds of the item's range; an end of 0 means the whole duration,
		/// so a 12.5 s clip from 0 gives a maximum of 12501.
		/// </summary>
		void processVideo_ProcessingStarted(object sender, ProcessVideoEventArgs eventArgs)
		{
			timeStartRender = System.DateTime.Now;
			// Reset so the first progress event of this video is not dropped by the one-second
			// throttle (no elapsed second matches -1).
			this.oldSecsRendered = -1;

			this.progressBarRender.Value = 0;
			this.buttonCancelRendering.Enabled = true;

			double endTimestamp = eventArgs.item.toolConfig.endTimestamp == 0 ? 
				eventArgs.item.toolConfig.duration : eventArgs.item.toolConfig.endTimestamp;

			progressBarRender.Value = 0;
			progressBarRender.Maximum = (int)((endTimestamp - eventArgs.item.toolConfig.startTimestamp) * 1000 + 1);

			// global processing properties
			this._currentVideoIndex = (uint)eventArgs.item.toolConfig.currentVideoIndex;
			this._currentVideoCount = (uint)eventArgs.item.toolConfig.currentVideoCount;
		}

		void processVideo_ProcessingOpened(object sender, ProcessVideoEventArgs e)
		{
		}

		/// <summary>
		/// Any processing error is shown to the user and ends the progress display.
		/// </summary>
		void processVideo_ProcessingError(object sender, ProcessVideoErrorEventArgs eventArgs)
		{
			
			MessageBox.Show(eventArgs.Error.Message);
			_owner.Text = System.Windows.Forms.Application.ProductName;
			processAnim.Stop();
			Close();
		}

		/// <summary>
		/// Builds the localized "saving name (n of m)" caption and, if it is wider than the label,
		/// drops one character at a time until caption plus "..." fits; the Tag keeps the untrimmed
		/// name.
		/// </summary>
		void SetFileNameText(string text, uint index, uint count)
		{
			string msgSaving = Localization.useString("strSaving");
			string msgOf = Localization.useString("strOf");
			string newLabelText = String.Format(msgSaving + " " + text + " ({0} " + msgOf + " {1})", index + 1, count);

			// add ellipsis to the text if it's too long
			Graphics g = null;
			try
			{
				labelExporting.Tag = text;
				Font font = labelExporting.Font;
				g = labelExporting.CreateGraphics();
				float textWidth = g.MeasureString(newLabelText, font).Width;
				float ellipsisWidth = g.MeasureString("...", font).Width;


				// Measurement or trimming failures land in the catch, leaving the name as it was
				// when the failure happened.
				if (textWidth > labelExporting.Width)
				{

					bool found = false;
					while (!found)
					{
						text = text.Substring(0, text.Length - 1);
						Console.WriteLine(text);
						newLabelText = String.Format(msgSaving + " " + text + " ({0} " + msgOf + " {1})", index + 1, count);
						textWidth = g.MeasureString(newLabelText, font).Width;

						if (textWidth + ellipsisWidth < labelExporting.Width)
						{
							found = true;
							text = text + "...";
						}
					}

				}

			}
			catch (Exception)
			{
				// unable to measure a string width might just be an exception of the system
			}
			finally
			{
				if (g != null)
					g.Dispose();
			}

			newLabelText = String.Format(msgSaving + " " + text + " ({0} " + msgOf + " {1})", index + 1, count);

			this.labelExporting.Text = newLabelText;
		}

		double oldSecsRendered = 0;

		/// <summary>
		/// Treats eventArgs.Value as seconds processed against a bar maximum in milliseconds: Value
		/// 5 with maximum 12501 gives 5 * 100 / 12.501, about 40%.
		/// </summary>
		void processVideo_Processing(object sender, ProcessVideoEventArgs eventArgs)
		{
			if (this.progressBarRender.Maximum == 0)
				return;

			double pctProcessed = eventArgs.Value * 100 / (progressBarRender.Maximum / 1000.0);

			double secsRendered = ((System.DateTime.Now.Ticks - timeStartRender.Ticks) / 10000000.0);

			// At most one update per whole elapsed second; other events are dropped.
			if ((int)secsRendered == (int)oldSecsRendered)
			{
				return;
			}

			oldSecsRendered = secsRendered;

			// the filename has changed, update the name and the index
			if (_videoQueueChanged)
			{
				string filename;

				// get video filename from item
				filename = eventArgs.item.toolConfig.outputFile;

				// remove everything before the last backslash
				filename = System.IO.Path.GetFileName(filename);
				
				SetFileNameText(filename, _currentVideoIndex, _currentVideoCount);

				_videoQueueChanged = false;
			}

			// bar representation
			int newValue = (int)(eventArgs.Value * 1000);

			// Values at or past the maximum are skipped; e.g. 12.501 s gives 12501, which equals
			// the maximum and is not shown.
			if (newValue >= this.progressBarRender.Minimum && newValue < this.progressBarRender.Maximum)
				this.progressBarRender.Value = newValue;

			// time and percent representation
			if (pctProcessed <= 0 || pctProcessed >= 100 || secsRendered < 3)
				return;

			// Extrapolates from elapsed time: 20 s at 40% leaves 20 * 60 / 40 = 30 s; 3725 s is
			// shown as 01:02:05.
			int secondsRemaining = (int)(secsRendered * (100 - pctProcessed) / pctProcessed);

			// text representation

			this.labelRenderPercent.Text = String.Format("{0}%", (int)pctProcessed);

			string msg = Localization.useString("strTimeRemaining");
			this.labelRenderTime.Text = string.Format(msg + " {0:00}:{1:00}:{2:00}",
																 secondsRemaining / 3600,
																 (secondsRemaining / 60) % 60,
																 (secondsRemaining % 60));


            // A device with no reported GPU memory shows the no-GPU panel and leaves the benefit
            // label untouched.
            if (DraneNia.Core.CUDA.TotalGPUMemory(eventArgs.item.toolConfig.CUDADeviceId) == 0)
            {
                panelNoGPU.Visible = true;
            }
            else if (eventArgs.item.toolConfig.useGPU)
			{
				// Estimated saving compares both profiles: each ratio is processing duration over
				// real duration, and the range length in seconds is divided by it; range 120 with
				// CPU ratio 0.5 and GPU ratio 2 gives (240 - 60) / 60 = 3 minutes.
				if (eventArgs.item.cpuProfilingData.processingDuration != TimeSpan.Zero)
				{
					double minutesSaved = 0;

					if (eventArgs.item.gpuProfilingData.processingDuration.TotalSeconds > 1)
					{
						double totalframes = progressBarRender.Maximum / 1000.0;

						double fps_cpu = eventArgs.item.cpuProfilingData.processingDuration.TotalSeconds / eventArgs.item.cpuProfilingData.realDuration.TotalSeconds;
						double secs_cpu = totalframes / fps_cpu;

						double fps_gpu = eventArgs.item.gpuProfilingData.processingDuration.TotalSeconds / eventArgs.item.gpuProfilingData.realDuration.TotalSeconds;
						double secs_gpu = totalframes / fps_gpu;

						minutesSaved = (secs_cpu - secs_gpu)/60 /*minutes*/;
					}
				
					if (minutesSaved > 0.5)
					{
						string minutosGuardados = Localization.useString("strMinutesSaved");

						// Savings under 1.5 minutes round to 1 and use the singular wording;
						// savings of 0.5 or less show only the GPU-on message.
						if ((int)(minutesSaved + 0.5) <= 1)
						{
							string minuto = Localization.useString("strMinute");
							labelBenefit.Text = minuto + " " + minutosGuardados;
						}
						else
						{
							string minutos = Localization.useString("strMinutes");
							labelBenefit.Text = String.Format("{0} " + minutos + " " + minutosGuardados, (int)(minutesSaved + 0.5));
						}

					}
					else
					{
						this.labelBenefit.Text = Localization.useString("strGPUOn");

					}

					labelBenefit.Visible = true;
					
				}
				else
				{
					this.labelBenefit.Text = Localization.useString("strGPUOn");
					labelBenefit.Visible = true;
				}
			}
			else
			{
				this.labelBenefit.Text = Localization.useString("strActivateGPU");
				labelBenefit.Visible = true;
			}

			// The parent title mirrors the caption and percentage, for example "... - 40%".
			this._owner.Text = labelExporting.Text + " - " + labelRenderPercent.Text;
		}

		/// <summary>
		/// During the test pass the value is truncated to an integer, and the bar's maximum itself
		/// is accepted.
		/// </summary>
		void processVideo_ProcessingTestRunning(object sender, ProcessVideoEventArgs eventArgs)
		{
			if ((int)eventArgs.Value >= progressBarRender.Minimum && (int)eventArgs.Value <= progressBarRender.Maximum)
				this.progressBarRender.Value = (int)eventArgs.Value;
		}

		/// <summary>
		/// The test pass sets the bar's maximum from the event value and disables cancelling; the
		/// next video start enables it again.
		/// </summary>
		void processVideo_ProcessingTestStarted(object sender, ProcessVideoEventArgs eventArgs)
		{
			this.labelExporting.Text = Localization.useString("strCalculating");

			this.progressBarRender.Value = 0;
			this.progressBarRender.Maximum =
				(Int32)eventArgs.Value;

			this.buttonCancelRendering.Enabled = false;
		}

		/// <summary>
		/// Terminate runs only after the user confirms with Yes.
		/// </summary>
		private void buttonCancelRendering_Click(object sender, EventArgs e)
		{
			
			string cancelarRender = Localization.useString("strCancelSave");
			if (MessageBox.Show(cancelarRender,
				System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_processVideo.Terminate();
			}
        }

		private void buttonMinimize_Click(object sender, EventArgs e)
		{
			this.Minimized = true;
		}

		bool isMoving = false;
		Point ptOffset;

		/// <summary>
		/// Stores the press point in form coordinates so dragging keeps the cursor at the same spot
		/// on the borderless form.
		/// </summary>
		void panelHandle_MouseDown(object sender, MouseEventArgs e)
		{
			isMoving = true;
			ptOffset = new Point(e.X + panelHandle.Left, e.Y + panelHandle.Top);

		}

		void panelHandle_MouseMove(object sender, MouseEventArgs e)
		{
			if (isMoving)
			{
				Point newPosition = this.panelHandle.PointToScreen(e.Location);
				this.Left = newPosition.X - ptOffset.X;
				this.Top = newPosition.Y - ptOffset.Y;
			}

		}

		void panelHandle_MouseUp(object sender, MouseEventArgs e)
		{
			isMoving = false;
		}

		/// <summary>
		/// Opens a web page about GPU use; any failure is ignored.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				
				DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.video-enhancer.example/gpu");
			}
			catch (Exception)
			{

			}
		}

		private void buttonMaximize_Click(object sender, EventArgs e)
		{
			this.Minimized = false;
		}

		/// <summary>
		/// Fires once: it disables itself before hiding the form.
		/// </summary>
		private void timerDelayHide_Tick(object sender, EventArgs e)
		{
			timerDelayHide.Enabled = false;
			this.Hide();
		}

		/// <summary>
		/// Minimizes this form while the parent is minimized and returns it to normal once the
		/// parent is shown again.
		/// </summary>
		private void timerCheckMainWindow_Tick(object sender, EventArgs e)
		{
			if (_parentHandle != IntPtr.Zero)
			{
				CarmelWin32APIs.WINDOWPLACEMENT wp = new CarmelWin32APIs.WINDOWPLACEMENT();
				CarmelWin32APIs.GetWindowPlacement(_parentHandle, ref wp);

				// change the visible state of this form depending on the visibility of the parent
				if (wp.showCmd == SW_MINIMIZE || wp.showCmd == SW_SHOWMINIMIZED)
				{
					if (this.WindowState != FormWindowState.Minimized)
					{
						this.WindowState = FormWindowState.Minimized;
					}
				}

				if (wp.showCmd != SW_MINIMIZE && wp.showCmd != SW_SHOWMINIMIZED)
				{
					if (this.WindowState == FormWindowState.Minimized)
					{
						this.WindowState = FormWindowState.Normal;
					}
				}
			}
		}

		/// <summary>
		/// The component container owns the image list and both timers, so disposing it also stops
		/// the timers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout: sizes and positions come from the form's resources, the check
		/// timer starts enabled, and the form is borderless, double-buffered and top-most, with its
		/// Layout event wired to RenderProgressForm_Layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenderProgressForm));
			this.imageListAnim = new System.Windows.Forms.ImageList(this.components);
			this.panelHandle = new System.Windows.Forms.Panel();
			this.timerDelayHide = new System.Windows.Forms.Timer(this.components);
			this.buttonMaximize = new TalvaTia.CarmelButton();
			this.panelNoGPU = new TalvaTia.CarmelPanel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label1 = new DrareLio.Controls.LabelIgnoreMouse();
			this.buttonMinimize = new TalvaTia.CarmelRenderedButton();
			this.panelRendering = new TalvaTia.CarmelPanel();
			this.labelRenderTime = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelRenderPercent = new DrareLio.Controls.LabelIgnoreMouse();
			this.labelExporting = new DrareLio.Controls.LabelIgnoreMouse();
			this.progressBarRender = new TalvaTia.CarmelProgressBar();
			this.processAnim = new DrareLio.Controls.AnimationIgnoreMouse();
			this.panel1 = new TalvaTia.CarmelPanel();
			this.buttonCancelRendering = new TalvaTia.CarmelButton();
			this.labelBenefit = new DrareLio.Controls.LabelIgnoreMouse();
			this.timerCheckMainWindow = new System.Windows.Forms.Timer(this.components);
			this.panelNoGPU.SuspendLayout();
			this.panelRendering.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListAnim
			// 
			this.imageListAnim.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAnim.ImageStream")));
			this.imageListAnim.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListAnim.Images.SetKeyName(0, "render_anim01.png");
			this.imageListAnim.Images.SetKeyName(1, "render_anim02.png");
			this.imageListAnim.Images.SetKeyName(2, "render_anim03.png");
			this.imageListAnim.Images.SetKeyName(3, "render_anim04.png");
			// 
			// panelHandle
			// 
			this.panelHandle.BackgroundImage = global::DrareLio.Properties.Resources.render_minimized_handle;
			resources.ApplyResources(this.panelHandle, "panelHandle");
			this.panelHandle.Name = "panelHandle";
			this.panelHandle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseMove);
			this.panelHandle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseDown);
			this.panelHandle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHandle_MouseUp);
			// 
			// timerDelayHide
			// 
			this.timerDelayHide.Interval = 200;
			this.timerDelayHide.Tick += new System.EventHandler(this.timerDelayHide_Tick);
			// 
			// buttonMaximize
			// 
			resources.ApplyResources(this.buttonMaximize, "buttonMaximize");
			this.buttonMaximize.BackColor = System.Drawing.Color.Transparent;
			this.buttonMaximize.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonMaximize.DoDPIResize = true;
			this.buttonMaximize.DrawBorder = false;
			this.buttonMaximize.Image = global::DrareLio.Properties.Resources.save_maximize_up;
			this.buttonMaximize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMaximize.ImageDisabled = global::DrareLio.Properties.Resources.save_maximize_up;
			this.buttonMaximize.ImageDown = global::DrareLio.Properties.Resources.save_maximize_down;
			this.buttonMaximize.ImageOver = global::DrareLio.Properties.Resources.save_maximize_over;
			this.buttonMaximize.Name = "buttonMaximize";
			this.buttonMaximize.NeighborButton = null;
			this.buttonMaximize.TabStop = false;
			this.buttonMaximize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonMaximize.TextLeftOffset = 0;
			this.buttonMaximize.TextTopOffset = 0;
			this.buttonMaximize.Click += new System.EventHandler(this.buttonMaximize_Click);
			// 
			// panelNoGPU
			// 
			this.panelNoGPU.BackColor = System.Drawing.Color.Transparent;
			this.panelNoGPU.BackgroundImageClient = null;
			this.panelNoGPU.BackgroundImageTop = null;
			this.panelNoGPU.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panelNoGPU.Controls.Add(this.linkLabel1);
			this.panelNoGPU.Controls.Add(this.label1);
			resources.ApplyResources(this.panelNoGPU, "panelNoGPU");
			this.panelNoGPU.Name = "panelNoGPU";
			this.panelNoGPU.ReceiveMouseEvents = false;
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.linkLabel1.ForeColor = System.Drawing.Color.Transparent;
			this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.TabStop = true;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.ReceiveMouseEvents = false;
			// 
			// buttonMinimize
			// 
			this.buttonMinimize.BackColor = System.Drawing.Color.FromArgb(208, 208, 208);
			this.buttonMinimize.ButtonSkinHeight = -1;
			this.buttonMinimize.ButtonSkinWidth = 76;
			this.buttonMinimize.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonMinimize.DisabledIconOpacity = 255;
			this.buttonMinimize.DisabledOpacity = 255;
			this.buttonMinimize.DoDPIResize = true;
			this.buttonMinimize.DrawBorder = false;
			resources.ApplyResources(this.buttonMinimize, "buttonMinimize");
			this.buttonMinimize.Image = ((System.Drawing.Image)(resources.GetObject("buttonMinimize.Image")));
			this.buttonMinimize.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMinimize.ImageDisabled = null;
			this.buttonMinimize.ImageDown = null;
			this.buttonMinimize.ImageIcon = null;
			this.buttonMinimize.ImageIconDisabled = null;
			this.buttonMinimize.ImageIconDown = null;
			this.buttonMinimize.ImageIconDownOver = null;
			this.buttonMinimize.ImageIconOver = null;
			this.buttonMinimize.ImageIconPosition = new System.Drawing.Point(0, 0);
			this.buttonMinimize.ImageOver = null;
			this.buttonMinimize.Name = "buttonMinimize";
			this.buttonMinimize.NeighborButton = null;
			this.buttonMinimize.PreRendered = false;
			this.buttonMinimize.RenderButtonOnTextChange = true;
			this.buttonMinimize.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
			this.buttonMinimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonMinimize.TextLeftOffset = 0;
			this.buttonMinimize.TextTopOffset = 0;
			this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
			// 
			// panelRendering
			// 
			this.panelRendering.BackColor = System.Drawing.Color.Transparent;
			this.panelRendering.BackgroundImageClient = null;
			resources.ApplyResources(this.panelRendering, "panelRendering");
			this.panelRendering.BackgroundImageTop = null;
			this.panelRendering.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panelRendering.Controls.Add(this.labelRenderTime);
			this.panelRendering.Controls.Add(this.labelRenderPercent);
			this.panelRendering.Controls.Add(this.labelExporting);
			this.panelRendering.Controls.Add(this.progressBarRender);
			this.panelRendering.Controls.Add(this.processAnim);
			this.panelRendering.Name = "panelRendering";
			this.panelRendering.ReceiveMouseEvents = false;
			// 
			// labelRenderTime
			// 
			resources.ApplyResources(this.labelRenderTime, "labelRenderTime");
			this.labelRenderTime.BackColor = System.Drawing.Color.Transparent;
			this.labelRenderTime.Name = "labelRenderTime";
			this.labelRenderTime.ReceiveMouseEvents = false;
			// 
			// labelRenderPercent
			// 
			resources.ApplyResources(this.labelRenderPercent, "labelRenderPercent");
			this.labelRenderPercent.BackColor = System.Drawing.Color.Transparent;
			this.labelRenderPercent.Name = "labelRenderPercent";
			this.labelRenderPercent.ReceiveMouseEvents = false;
			// 
			// labelExporting
			// 
			this.labelExporting.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelExporting, "labelExporting");
			this.labelExporting.Name = "labelExporting";
			this.labelExporting.ReceiveMouseEvents = false;
			// 
			// progressBarRender
			// 
			resources.ApplyResources(this.progressBarRender, "progressBarRender");
			this.progressBarRender.ImageEmpty = global::DrareLio.Properties.Resources.render_progress_blank_middle;
			this.progressBarRender.ImageEmptyLeft = global::DrareLio.Properties.Resources.render_progress_blank_left;
			this.progressBarRender.ImageEmptyRight = global::DrareLio.Properties.Resources.render_progress_blank_right;
			this.progressBarRender.ImageFull = global::DrareLio.Properties.Resources.render_progress_fill_middle;
			this.progressBarRender.ImageFullLeft = global::DrareLio.Properties.Resources.render_progress_fill_left;
			this.progressBarRender.ImageFullRight = global::DrareLio.Properties.Resources.render_progress_fill_right;
			this.progressBarRender.Maximum = 100;
			this.progressBarRender.Minimum = 0;
			this.progressBarRender.Name = "progressBarRender";
			this.progressBarRender.ReceiveMouseEvents = false;
			this.progressBarRender.Value = 20;
			// 
			// processAnim
			// 
			this.processAnim.BackColor = System.Drawing.Color.Transparent;
			this.processAnim.Images = ((System.Collections.ArrayList)(resources.GetObject("processAnim.Images")));
			this.processAnim.Interval = 100;
			resources.ApplyResources(this.processAnim, "processAnim");
			this.processAnim.Name = "processAnim";
			this.processAnim.ReceiveMouseEvents = false;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = global::DrareLio.Properties.Resources.nvidia_logo;
			this.panel1.BackgroundImageClient = null;
			this.panel1.BackgroundImageTop = null;
			this.panel1.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
			this.panel1.Name = "panel1";
			this.panel1.ReceiveMouseEvents = false;
			// 
			// buttonCancelRendering
			// 
			resources.ApplyResources(this.buttonCancelRendering, "buttonCancelRendering");
			this.buttonCancelRendering.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancelRendering.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonCancelRendering.DoDPIResize = true;
			this.buttonCancelRendering.DrawBorder = false;
			this.buttonCancelRendering.Image = global::DrareLio.Properties.Resources.close_btn;
			this.buttonCancelRendering.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonCancelRendering.ImageDisabled = global::DrareLio.Properties.Resources.close_btn_disabled;
			this.buttonCancelRendering.ImageDown = global::DrareLio.Properties.Resources.close_btn_down;
			this.buttonCancelRendering.ImageOver = global::DrareLio.Properties.Resources.close_btn_over;
			this.buttonCancelRendering.Name = "buttonCancelRendering";
			this.buttonCancelRendering.NeighborButton = null;
			this.buttonCancelRendering.TabStop = false;
			this.buttonCancelRendering.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancelRendering.TextLeftOffset = 0;
			this.buttonCancelRendering.TextTopOffset = 0;
			this.buttonCancelRendering.Click += new System.EventHandler(this.buttonCancelRendering_Click);
			// 
			// labelBenefit
			// 
			resources.ApplyResources(this.labelBenefit, "labelBenefit");
			this.labelBenefit.BackColor = System.Drawing.Color.Transparent;
			this.labelBenefit.Name = "labelBenefit";
			this.labelBenefit.ReceiveMouseEvents = false;
			// 
			// timerCheckMainWindow
			// 
			this.timerCheckMainWindow.Enabled = true;
			this.timerCheckMainWindow.Tick += new System.EventHandler(this.timerCheckMainWindow_Tick);
			// 
			// RenderProgressForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this.BackgroundImage = global::DrareLio.Properties.Resources.background;
			this.Controls.Add(this.buttonMaximize);
			this.Controls.Add(this.panelNoGPU);
			this.Controls.Add(this.labelBenefit);
			this.Controls.Add(this.buttonMinimize);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.buttonCancelRendering);
			this.Controls.Add(this.panelRendering);
			this.Controls.Add(this.panelHandle);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "RenderProgressForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.TopMost = true;
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.RenderProgressForm_Layout);
			this.panelNoGPU.ResumeLayout(false);
			this.panelNoGPU.PerformLayout();
			this.panelRendering.ResumeLayout(false);
			this.ResumeLayout(false);
			ldr.g.load_resources(this);
		}
	}
}
