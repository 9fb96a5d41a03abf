/*
 * Manages a set of floating transparent panels laid over a player. A bottom info line shows file
 * name, modification date, video size, frame rate and GPU state. Short-lived labels show zoom, a
 * performance warning, limited enhancement, the full-screen Esc hint and the compare-mode
 * captions. The constructor only subscribes to player events; panels and timers are built on the
 * first PlayerShown, and the other handlers return early while panelInfo is still null. Layout
 * events and a 500 ms timer recompute text and positions, while one-shot timers hide the
 * short-lived labels by setting their opacity to 0.
 */
namespace DrareLio.Player
{
	public class CarmelPlayerDecorator
	{
		/// <summary>
		/// Stays null until the first PlayerShown; the handlers and PositionInfoPanels test it as
		/// the sign that every panel and timer exists, because all are created together in one
		/// call.
		/// </summary>
		public TalvaTia.CarmelTransparentPanel panelInfo;
		private TalvaTia.CarmelTransparentPanel panelZoom;
		private TalvaTia.CarmelTransparentPanel panelWarning;
		private TalvaTia.CarmelTransparentPanel panelLimited;
		private TalvaTia.CarmelTransparentPanel panelEsc;
		private TalvaTia.CarmelTransparentPanel panelOriginal;
		private TalvaTia.CarmelTransparentPanel panelEnhanced;

		private System.Timers.Timer timerFramerate;
		private System.Timers.Timer timerZoom;
		private System.Timers.Timer timerPressEsc;
		private System.Timers.Timer timerOrigEnh;

		private Player _player;
		private System.Windows.Forms.Form _owner;

		/// <summary>
		/// Last measured real frame rate, refreshed in UpdateInfoDisplay only while playing with a
		/// positive measurement.
		/// </summary>
		private double prevRealFramerate;
		private bool showFramerate = true; // Show Framerate Info?

		public CarmelPlayerDecorator(Player player, System.Windows.Forms.Form owner)
		{
			_player = player;
			_owner = owner;

			// Panels and timers are not created here, so until the player is first shown the
			// guarded handlers below do nothing.
			player.ZoomChanged += ((sender, e) => player_ZoomChanged(sender, e));
			player.Layout += ((sender, e) => player_Layout(sender, e));
			player.CompareModeChanged += ((sender, e) => player_CompareModeChanged(sender, e));
			player.PlayerShown += ((sender, e) => player_PlayerShown(sender, e));
			player.PlayerHidden += ((sender, e) => player_PlayerHidden(sender, e));
		}

		void player_PlayerHidden(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		void player_PlayerShown(object sender, System.EventArgs e)
		{
			// The first show builds panels, then timers, then assigns owners; SetOwner and Show
			// both need the panels to exist already.
			if (panelInfo == null)
			{
				CreateInfoPanels();
				CreateTimers();
				SetOwner(_owner);
			}
			this.Show();
		}

		void player_CompareModeChanged(object sender, System.EventArgs e)
		{
			if (panelInfo == null)
			{
				return;
			}
			// Only entering compare mode shows the Original/Enhanced labels; leaving it does
			// nothing here, and the labels disappear when timerOrigEnh fires.
			if (_player.CompareMode)
			{
				ShowOrigEnhPanels();
			}
		}

		void player_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if (panelInfo == null)
			{
				return;
			}
			UpdateInfoDisplay();
			PositionInfoPanels();
		}

		void player_ZoomChanged(object sender, System.EventArgs e)
		{
			if (panelInfo == null)
			{
				return;
			}
			// Display Zoom level for a while at the top left
			string zt = Localization.useString("strZoomTo");
			// The zoom factor becomes a whole percentage, padded to two digits: 1.5 gives "150%"
			// and 0.05 gives "05%".
			panelZoom.Text = zt + string.Format("{0:00}%", (int)(_player.Zoom * 100));
			panelZoom.Opacity = 220;
			// Disabling then re-enabling restarts the countdown, so the label stays up for 2
			// seconds after the last zoom change rather than the first.
			timerZoom.Enabled = false;
			timerZoom.Enabled = true;
		}

		public void Show()
		{
			UpdateInfoDisplay();
			ResizeInfoPanels();
			ShowInfoPanels();
		}

		public void Hide()
		{
			// Only the info, zoom, warning and limited panels are faded here; the Esc and compare
			// labels are left to their own timers.
			if (panelInfo != null)
			{
				panelInfo.Opacity = 0;
				panelZoom.Opacity = 0;
				panelWarning.Opacity = 0;
				panelLimited.Opacity = 0;
			}
		}

		private void CreateTimers()
		{

			// Floating panels
			timerFramerate = new System.Timers.Timer();
			timerZoom = new System.Timers.Timer();
			timerPressEsc = new System.Timers.Timer();
			timerOrigEnh = new System.Timers.Timer();

			// Only this timer runs from the start; the other three are one-shot, enabled when
			// their panel is shown and disabled again by their own Elapsed handler.
			timerFramerate.Enabled = true;
			// With the player as SynchronizingObject, Elapsed is marshalled onto the player's
			// thread, so the handlers can change panel properties directly.
			timerFramerate.SynchronizingObject = _player;
			timerFramerate.Interval = 500;
			timerFramerate.Elapsed += ((sender, e) => timerFramerate_Elapsed(sender, e));

			timerZoom.Interval = 2000;
			timerZoom.SynchronizingObject = _player;
			timerZoom.Elapsed += ((sender, e) => timerZoom_Elapsed(sender, e));

			timerPressEsc.Interval = 1000;
			timerPressEsc.SynchronizingObject = _player;
			timerPressEsc.Elapsed += ((sender, e) => timerPressEsc_Elapsed(sender, e));

			timerOrigEnh.Interval = 1000;
			timerOrigEnh.SynchronizingObject = _player;
			timerOrigEnh.Elapsed += ((sender, e) => timerOrigEnh_Elapsed(sender, e));
		}

		private void CreateInfoPanels()
		{
			// Bottom middle info panel
			panelInfo = new TalvaTia.CarmelTransparentPanel();
			panelInfo.MinimumSize = new System.Drawing.Size(0, 20);
			panelInfo.Name = "panelInfo";
			panelInfo.Opacity = 0;
			panelInfo.FadeOpacity = true;
			panelInfo.Visible = true;
			panelInfo.Font = _player.Font;
			panelInfo.ForeColor = _player.ForeColor;

			// Top left panel: Zoom info
			panelZoom = new TalvaTia.CarmelTransparentPanel();
			panelZoom.MinimumSize = new System.Drawing.Size(0, 20);
			panelZoom.Name = "panelZoom";
			panelZoom.Opacity = 0;
			panelZoom.FadeOpacity = true;
			panelZoom.Text = "100%";
			panelZoom.Font = _player.Font;
			panelZoom.ForeColor = _player.ForeColor;

			string s1, s2, s3, s4, s5, s6, s7;
			s1 = Localization.useString("strWarning1");
			s2 = Localization.useString("strWarning2");
			// The two warning lines are joined with CRLF here, while ResizeWarningPanel measures
			// the same two strings separately to size the panel.
			s7 = s1 + "\r\n" + s2;
			s3 = Localization.useString("strLimited");
			s4 = Localization.useString("strPressEsc");
			s5 = Localization.useString("strOriginalFlash");
			s6 = Localization.useString("strEnhancedFlash");

			// Top middle panel: Enhancement Warning
			panelWarning = new TalvaTia.CarmelTransparentPanel();
			panelWarning.Name = "panelWarning";
			panelWarning.Text = s7;
			panelWarning.Opacity = 0;
			panelWarning.FadeOpacity = true;
			panelWarning.Font = new System.Drawing.Font(_player.Font.FontFamily, 8.25F, System.Drawing.FontStyle.Regular);
			panelWarning.ForeColor = _player.ForeColor;

			// Top middle panel: Enhancement Limited
			panelLimited = new TalvaTia.CarmelTransparentPanel();
			panelLimited.Name = "panelLimited";
			panelLimited.Text = s3;
			panelLimited.Opacity = 0;
			panelLimited.FadeOpacity = true;
			panelLimited.Font = new System.Drawing.Font(_player.Font.FontFamily, 8.25F, System.Drawing.FontStyle.Regular);
			panelLimited.ForeColor = _player.ForeColor;

			panelEsc = new TalvaTia.CarmelTransparentPanel();
			panelEsc.Name = "panelEsc";
			panelEsc.Text = s4;
			panelEsc.Opacity = 0;
			panelEsc.FadeOpacity = true;
			panelEsc.Font = new System.Drawing.Font(_player.Font.FontFamily, 12F, System.Drawing.FontStyle.Regular);
			panelEsc.ForeColor = _player.ForeColor;

			panelOriginal = new TalvaTia.CarmelTransparentPanel();
			panelOriginal.Name = "panelOriginal";
			panelOriginal.Text = s5;
			panelOriginal.Opacity = 0;
			panelOriginal.FadeOpacity = true;
			panelOriginal.Font = _player.Font;
			panelOriginal.ForeColor = _player.ForeColor;

			panelEnhanced = new TalvaTia.CarmelTransparentPanel();
			panelEnhanced.Name = "panelEnhanced";
			panelEnhanced.Text = s6;
			panelEnhanced.Opacity = 0;
			panelEnhanced.FadeOpacity = true;
			panelEnhanced.Font = _player.Font;
			panelEnhanced.ForeColor = _player.ForeColor;

			panelInfo.Visible = true;
			panelZoom.Visible = true;
			panelWarning.Visible = true;
			panelLimited.Visible = true;
			panelEsc.Visible = true;
			panelOriginal.Visible = true;
			panelEnhanced.Visible = true;
		}

		private void SetOwner(System.Windows.Forms.Form owner)
		{
			panelInfo.Owner = owner;
			panelZoom.Owner = owner;
			panelWarning.Owner = owner;
			panelLimited.Owner = owner;
			panelEsc.Owner = owner;
			panelOriginal.Owner = owner;
			panelEnhanced.Owner = owner;
		}

		private void ShowOrigEnhPanels()
		{
			// The labels sit 16 px in from the bottom-left and bottom-right corners of picFrame,
			// converted to screen coordinates because the panels are positioned on screen, not
			// inside the player.
			panelOriginal.Location = _player.picFrame.PointToScreen(new System.Drawing.Point(16, _player.picFrame.Height - panelOriginal.Height - 16));
			panelOriginal.Opacity = 220;
			panelEnhanced.Location = _player.picFrame.PointToScreen(new System.Drawing.Point(_player.picFrame.Width - panelEnhanced.Width - 16, _player.picFrame.Height - panelEnhanced.Height - 16));
			panelEnhanced.Opacity = 220;
			timerOrigEnh.Enabled = true;
		}

		private void ShowInfoPanels()
		{
			panelInfo.Opacity = 220;
			// The limited label is shown when enhancement is not allowed for the video's height,
			// and is explicitly cleared otherwise.
			if (!FixConfig.AllowEnhance(_player.MediaInfo.Video.Height))
			{
				panelLimited.Opacity = 220;
			}
			else
			{
				panelLimited.Opacity = 0;
			}
		}

		private void DrawPanelBackImage(System.Windows.Forms.Control panel)
		{
			// The existing background is assumed to be a Bitmap; it is disposed before replacement
			// because every render produces a new image sized to the panel.
			if (panel.BackgroundImage != null)
			{
				System.Drawing.Bitmap oldImage = (System.Drawing.Bitmap)panel.BackgroundImage;
				oldImage.Dispose(); // Prevent memory leaks
			}
			panel.BackgroundImage = TalvaTia.CarmelSkinRenderer.RenderPanel(panel);
		}

		public void PositionInfoPanels()
		{
			if (panelInfo == null)
			{
				return;
			}
			// Panel Positioning (bottom middle)
			System.Drawing.Point loc = _player.PointToScreen(System.Drawing.Point.Empty);
			// For example, with the player 800x600 at screen (100,50) and the panel 400x20, the
			// panel lands at (300,614): centred, 16 px above the bottom edge.
			System.Drawing.Point np = new System.Drawing.Point(loc.X + _player.Width / 2 - panelInfo.Width / 2, loc.Y + _player.Height - panelInfo.Height - 16);
			// Locations are only assigned when they differ, so the repeated calls from the 500 ms
			// timer do not move panels needlessly.
			if (np != panelInfo.Location)
			{
				panelInfo.Location = np;
			}

			System.Drawing.Point np4 = new System.Drawing.Point(loc.X + 16, loc.Y + 16);
			if (panelZoom.Location != np4)
			{
				panelZoom.Location = np4;
			}
			System.Drawing.Point np2 = new System.Drawing.Point();
			np2.X = loc.X + _player.Width / 2 - panelWarning.Width / 2;
			// The warning drops to 56 px down when it would not fit beside the zoom label. For
			// example, with a 640 px player and a 100 px zoom panel, a 400 px warning gives 616
			// and stays at 16 px, while a 450 px warning gives 666 and drops.
			if ((panelWarning.Width + panelZoom.Width * 2) + 16 > _player.Width)
			{
				np2.Y = loc.Y + 56;
			}
			else
			{
				np2.Y = loc.Y + 16;
			}
			if (panelWarning.Location != np2)
			{
				panelWarning.Location = np2;
			}

			System.Drawing.Point np3 = new System.Drawing.Point(loc.X + _player.Width / 2 - panelLimited.Width / 2, loc.Y + 16);
			if (panelLimited.Location != np3)
			{
				panelLimited.Location = np3;
			}

			// Centred from the player's width and height alone, without adding loc as the other
			// panels do.
			panelEsc.Location = new System.Drawing.Point((_player.Width / 2) - (panelEsc.Width / 2), (_player.Height / 2) - (panelEsc.Height / 2));
		}

		private void ResizeInfoPanels()
		{
			// The width is measured from a fixed "100%" sample rather than the current zoom text.
			panelZoom.Width = (int)TalvaTia.CarmelTools.getMeasureGraphics(panelZoom).MeasureString(Localization.useString("strZoomTo") + " 100%", panelZoom.Font).Width;
			panelLimited.Size = new System.Drawing.Size(280, 32);

			System.Drawing.SizeF textSize = TalvaTia.CarmelTools.getMeasureGraphics(panelEsc).MeasureString(panelEsc.Text, panelEsc.Font);
			int textWidth = (int)textSize.Width;
			panelEsc.Size = new System.Drawing.Size(textWidth + 16, 24);

			System.Drawing.SizeF textSizeOrig = TalvaTia.CarmelTools.getMeasureGraphics(panelOriginal).MeasureString(panelOriginal.Text, panelOriginal.Font);
			int textWidthOrig = (int)textSizeOrig.Width;
			panelOriginal.Size = new System.Drawing.Size(textWidthOrig + 8, 24);

			int textWidthEnhanced = (int)TalvaTia.CarmelTools.getMeasureGraphics(panelEnhanced).MeasureString(panelEnhanced.Text, panelEnhanced.Font).Width;
			panelEnhanced.Size = new System.Drawing.Size(textWidthEnhanced + 8, 24);

			// Backgrounds are re-rendered only after all sizes are set, and positioning runs last
			// because it depends on the new widths.
			DrawPanelBackImage(panelLimited);
			DrawPanelBackImage(panelZoom);
			DrawPanelBackImage(panelEsc);
			DrawPanelBackImage(panelOriginal);
			DrawPanelBackImage(panelEnhanced);

			ResizeWarningPanel();

			PositionInfoPanels();
		}

		private void ResizeWarningPanel()
		{
			string s1, s2;
			s1 = Localization.useString("strWarning1");
			s2 = Localization.useString("strWarning2");
			System.Drawing.SizeF tSize1 = TalvaTia.CarmelTools.getMeasureGraphics(panelZoom).MeasureString(s1, panelWarning.Font);
			System.Drawing.SizeF tSize2 = TalvaTia.CarmelTools.getMeasureGraphics(panelZoom).MeasureString(s2, panelWarning.Font);
			System.Drawing.Size size = new System.Drawing.Size((int)System.Math.Max(tSize1.Width, tSize2.Width), (int)(tSize1.Height + tSize2.Height));
			System.Drawing.Size newSize;
			if (size.Width + 4 > _player.Width - 8)
			{
				newSize = new System.Drawing.Size(_player.Width - 8, 44);
			}
			else
			{
				newSize = new System.Drawing.Size(size.Width + 4, size.Height + 8);
			}
			// Resizing and redrawing happen only while the warning is visible, so a hidden warning
			// keeps its old size until it is next shown.
			if ((newSize != panelWarning.Size) && (panelWarning.Opacity > 0))
			{
				panelWarning.Size = newSize;
				DrawPanelBackImage(panelWarning);
			}
		}

		private void UpdateInfoDisplay()
		{
			// Framerate Display
			string vFramePerSecond = "";
			string strSprocketFile = "";
			string sSize = "";
			string stGPU = "";

			if (_player.Opened)
			{
				vFramePerSecond = string.Format("     {0:0.0} fps", _player.picFrame.MediaInfo.Video.frameRate);

				try
				{
					// Any exception while reading the video size is swallowed and leaves the size
					// text empty.
					System.Drawing.Size sizeInfo = _player.picFrame.VideoSize;
					sSize = string.Format("     {0}x{1}", sizeInfo.Width, sizeInfo.Height);
				}
				catch (System.Exception)
				{
				}
			}

			// While playing, the measured frame rate replaces the nominal one taken from the media
			// info above.
			if (showFramerate && _player.Playing && _player.picFrame.Stats.RealFramerate > 0)
			{

				prevRealFramerate = _player.picFrame.Stats.RealFramerate;
				double framePercent = _player.picFrame.Stats.FrameratePercent;
				if (framePercent > 100)
				{
					//	Just set it to 100 if it's greater than that.
					framePercent = 100.0;
				}
				string strGPUNo = Localization.useString("strGPUNo");
				string strGPUOn = Localization.useString("strGPUOn");
				string strGPUOff = Localization.useString("strGPUOff");

				stGPU = strGPUNo;

				// The label stays on the "no GPU" text unless CUDA reports some GPU memory; only
				// then does _useGPU choose between on and off.
				if (Welsano.Core.CUDA.TotalGPUMemory > 0)
				{
					if (_player._useGPU == true)
					{
						stGPU = strGPUOn;
					}
					else
					{
						stGPU = strGPUOff;
					}
				}
				// Below 5 fps one decimal is kept, so 3.46 shows as "3.5". At or above 5 the value
				// is truncated, so 24.7 shows as "24".
				if (prevRealFramerate < 5)
				{
					vFramePerSecond = string.Format("     {0:0.0} fps [{1}%]   {2}", prevRealFramerate, (int)framePercent, stGPU);
				}
				else
				{

					vFramePerSecond = string.Format("     {0} fps [{1}%]   {2}", (int)prevRealFramerate, (int)framePercent, stGPU);
				}

				// The performance warning is only managed while the limited label is hidden. It
				// appears when under 90% of the frame rate is reached with filters active.
				if (panelLimited.Opacity == 0)
				{
					if ((framePercent < 90) && (_player._fixConfig.HasFilters))
					{
						panelWarning.Opacity = 220;
					}
					else
					{
						panelWarning.Opacity = 0;
					}
				}
			}

			if (_player.Opened)
			{
				System.Globalization.DateTimeFormatInfo vcSystemDateTimeInfo = Program.systemCulture.DateTimeFormat;
				System.DateTime tc = _player.DateModified;
				// The modification time is shown as short date plus short time in the system
				// culture.
				string s = tc.ToString("d", vcSystemDateTimeInfo);
				string st = tc.ToString("t", vcSystemDateTimeInfo);

				string dt = "     " + s + ", " + st;
				System.Drawing.Graphics meas = System.Drawing.Graphics.FromHwnd(_player.Handle);
				int sw, amw, dtw, trimWidth;
				// Size and frame-rate widths come from fixed sample strings, so the panel width
				// does not change as the numbers vary; only the GPU label and date are measured as
				// they are.
				amw = (int)meas.MeasureString("   1920x1080", panelInfo.Font).Width;
				System.Drawing.SizeF framerateSize = meas.MeasureString("   30.0 fps [100%]   " + stGPU, panelInfo.Font);
				sw = (int)framerateSize.Width;
				System.Drawing.SizeF dateSize = meas.MeasureString(dt, panelInfo.Font);
				dtw = (int)dateSize.Width;
				// For example, with an 800 px player, 90 px size, 200 px frame rate and 150 px
				// date, 328 px remain for the name. At 600 px only 128 would remain, so the date
				// is dropped and the name gets 278 px.
				trimWidth = _player.Width - 32 - amw - sw - dtw;
				if (trimWidth < 150)
				{
					dt = "";
					dtw = 0;
					trimWidth = _player.Width - 32 - amw - sw;
				}
				strSprocketFile = TalvaTia.CarmelTools.TrimStringEllipsis(System.IO.Path.GetFileName(_player.MediaInfo.Format.name), panelInfo, trimWidth);
				// trimWidth is re-measured from the trimmed name so the panel hugs the actual text
				// rather than the space that was allowed.
				trimWidth = (int)meas.MeasureString(strSprocketFile, panelInfo.Font).Width;

				meas.Dispose();

				panelInfo.Text = strSprocketFile + dt + sSize + vFramePerSecond;
				// The background is redrawn only when the width changes; the text itself is
				// repainted every time through Invalidate.
				if (panelInfo.Width != trimWidth + dtw + amw + sw)
				{
					panelInfo.Width = trimWidth + dtw + amw + sw;
					DrawPanelBackImage(panelInfo);
				}
				panelInfo.Invalidate();
				ResizeWarningPanel();
			}
		}

		internal void ShowFullScreenMessage()
		{
			// The Esc hint stays up for one second, until timerPressEsc hides it.
			panelEsc.Opacity = 220;
			timerPressEsc.Enabled = true;
		}

		void timerOrigEnh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			panelOriginal.Opacity = 0;
			panelEnhanced.Opacity = 0;
			timerOrigEnh.Enabled = false;
		}

		void timerPressEsc_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			panelEsc.Opacity = 0;
			timerPressEsc.Enabled = false;
		}

		void timerZoom_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			panelZoom.Opacity = 0;
			timerZoom.Enabled = false;
		}

		void timerFramerate_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// The refresh only runs while media is open; otherwise the panels keep their last text
			// and positions.
			if (_player.Opened)
			{
				UpdateInfoDisplay();
				PositionInfoPanels();

				//refresh overlay to update display
				_player.CompareMode = _player.CompareMode;
			}
		}
	}
}
