/*
 * Overlays a video player with transparent panels, a full-screen button and a looping preloader
 * animation, and keeps them in step with the player's events. Nothing is built in the constructor:
 * the first PlayerShown creates the controls, the timers and the panel owners, and until then the
 * event handlers return early while panelInfo is null. A 500 ms timer rebuilds the info line (file
 * name, date, resolution, framerate and GPU state) and repositions every panel. The zoom, Esc and
 * compare-mode labels are shown at opacity 220 and hidden again by one-shot timers. All timers use
 * the player as SynchronizingObject, so their Elapsed handlers run on the player's UI thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DraneNia.Player;
using DraneNia.Core;
using TalvaTia;
using System.Timers;

namespace DrareLio
{
    /// <summary>
    /// Works only through a FixPlayer and its inner Player, and through the owner form that holds
    /// the info panels.
    /// </summary>
    public class CarmelPlayerDecorator
    {
        /// <summary>
        /// Componentes transparentes utilizados pelo leitor
        /// </summary>
        public CarmelTransparentButton buttonFullScreen;
        /// <summary>
        /// Created with opacity 0 and kept running; ShowAnimPreloader and HideAnimPreloader change
        /// only its opacity and location.
        /// </summary>
        public CarmelTransparentAnimation animPreloader;
        /// <summary>
        /// Holds the single info line. Its width is recomputed by UpdateInfoDisplay, and
        /// PositionInfoPanels centres it at the bottom of the player.
        /// </summary>
        public CarmelTransparentPanel panelInfo;
        /// <summary>
        /// All six are created together with panelInfo in CreateInfoPanels, so a non-null panelInfo
        /// means every panel here exists too.
        /// </summary>
        private CarmelTransparentPanel panelZoom, panelWarning, panelLimited, panelEsc, panelOriginal, panelEnhanced;
        /// <summary>
        /// Raised from buttonFullScreen_Click with the button as sender.
        /// </summary>
        public event EventHandler ButtonFullScreenClick;

        /// <summary>
        /// Timers utilizados pelos painéis transparentes
        /// </summary>
        private System.Timers.Timer timerFramerate, timerZoom, timerPressEsc, timerOrigEnh;

        /// <summary>
        /// Player privado utilizado por esta classe
        /// </summary>
        private Player _player;
        /// <summary>
        /// Owns buttonFullScreen and animPreloader, and supplies the screen origin for the button,
        /// panelEsc and the preloader.
        /// </summary>
        private FixPlayer _fixPlayer;
        /// <summary>
        /// Becomes the Owner of the seven panels in SetOwner, on the first PlayerShown.
        /// </summary>
        private Form _owner;
        /// <summary>
        /// While true, UpdateInfoDisplay replaces the nominal framerate with the measured
        /// framerate, percentage and GPU state during playback.
        /// </summary>
        private bool showFramerate = true;
        /// <summary>
        /// Holds the last positive measured framerate; it picks between the one-decimal and the
        /// integer fps format.
        /// </summary>
        private double prevRealFramerate;

        /// <summary>
        /// Construtor da classe CarmelPlayerDecorator
        /// </summary>
        /// <param name="fixPlayer"></param>
        /// <param name="owner"></param>
        public CarmelPlayerDecorator(FixPlayer fixPlayer, Form owner)
        {
            // Only event subscriptions happen here. Controls, timers and owners are created on the
            // first PlayerShown, once the player is on screen.
            _player = fixPlayer.player;
            _fixPlayer = fixPlayer;
            _owner = owner;
            _player.ZoomChanged += new EventHandler(player_ZoomChanged);
            _player.Layout += new LayoutEventHandler(player_Layout);

            _player.CompareModeChanged += new EventHandler(player_CompareModeChanged);
            _player.PlayerShown += new EventHandler(player_PlayerShown);
            _player.PlayerHidden += new EventHandler(player_PlayerHidden);

        }

        /// <summary>
        /// Fades out the four main panels; the Esc, compare-mode and preloader panels are left as
        /// they are.
        /// </summary>
        void player_PlayerHidden(object sender, EventArgs e)
        {
            Hide();
        }

        void player_PlayerShown(object sender, EventArgs e)
        {

            // Lazy one-time setup. CreateInfoPanels must come first because CreateTimers starts
            // the framerate timer at once, and its handler reads the panels. SetOwner also needs
            // the panels to exist.
            if (panelInfo == null)
            {
                CreateInfoPanels();
                CreateTimers();
                SetOwner(_owner);
            }
            // Runs on every show, so the text, sizes and positions are rebuilt each time the
            // player appears.
            Show();
        }

        void player_CompareModeChanged(object sender, EventArgs e)
        {
            if (panelInfo == null) { return; }
            // Only entering compare mode shows the labels. Leaving it does nothing here, because
            // timerOrigEnh already hides them one second after they appear.
            if (_player.CompareMode)
            {
                ShowOrigEnhPanels();
            }
        }

        void player_Layout(object sender, LayoutEventArgs e)
        {
            if (panelInfo == null) { return; }
            // The text goes first because it sets panelInfo's width, and the centred position is
            // computed from that width.
            UpdateInfoDisplay();
            PositionInfoPanels();
        }

        void player_ZoomChanged(object sender, EventArgs e)
        {
            if (panelInfo == null) { return; }
            String zoomTo = Localization.useString("strZoomTo");
            // The zoom factor is scaled to a percent and truncated: 1.5 gives "150%", 1.234 gives
            // "123%", and 0.05 gives "05%" because of the two-digit format.
            panelZoom.Text = zoomTo + String.Format("{0:00}%", (int)(_player.Zoom * 100));
            panelZoom.FadeOpacity = true;
            // The label appears at 220 opacity and fades out when timerZoom fires, 2 seconds
            // after the latest change: a running timer is restarted.
            panelZoom.Opacity = 220;
            timerZoom.Enabled = false;
            timerZoom.Enabled = true;
        }

        /// <summary>
        /// The order matters. UpdateInfoDisplay sizes panelInfo, then ResizeInfoPanels sizes and
        /// renders the other panels and positions them all, and only then are the panels made
        /// visible.
        /// </summary>
        public void Show()
        {
            UpdateInfoDisplay();
            ResizeInfoPanels();
            ShowInfoPanels();
        }

        public void Hide()
        {
            // desabilita os paineis transparentes fazendo-os sumir do player

            if (panelInfo != null)
            {
                // FadeOpacity is switched off so the zero opacity applies at once, then switched
                // back on so later shows and hides fade as before.
                panelInfo.FadeOpacity = false;
                panelZoom.FadeOpacity = false;
                panelWarning.FadeOpacity = false;
                panelLimited.FadeOpacity = false;

                panelInfo.Opacity = 0;
                panelZoom.Opacity = 0;
                panelWarning.Opacity = 0;
                panelLimited.Opacity = 0;

                panelInfo.FadeOpacity = true;
                panelZoom.FadeOpacity = true;
                panelWarning.FadeOpacity = true;
                panelLimited.FadeOpacity = true;
            }
        }

        /// <summary>
        /// Cria os Timers
        /// </summary>
        private void CreateTimers()
        {
            // Runs once, from the first PlayerShown, after the panels exist.
            timerFramerate = new System.Timers.Timer();
            timerZoom = new System.Timers.Timer();
            timerPressEsc = new System.Timers.Timer();
            timerOrigEnh = new System.Timers.Timer();

            // The framerate timer is the only one started here. The others are started by the Show
            // and Hide message methods and by ShowOrigEnhPanels.
            timerFramerate.Enabled = true;
            timerFramerate.SynchronizingObject = _player;
            // A 500 ms period means the info line and panel positions refresh twice a second while
            // a file is open.
            timerFramerate.Interval = 500;
            timerFramerate.Elapsed += new System.Timers.ElapsedEventHandler(timerFramerate_Elapsed);

            // The zoom, Esc and compare-mode timers keep AutoReset but act as one-shots, since
            // each Elapsed handler disables its own timer.
            timerZoom.Interval = 2000;
            timerZoom.SynchronizingObject = _player;
            timerZoom.Elapsed += new System.Timers.ElapsedEventHandler(timerZoom_Elapsed);

            timerPressEsc.Interval = 1000;
            timerPressEsc.SynchronizingObject = _player;
            timerPressEsc.Elapsed += new System.Timers.ElapsedEventHandler(timerPressEsc_Elapsed);

            timerOrigEnh.Interval = 1000;
            timerOrigEnh.SynchronizingObject = _player;
            timerOrigEnh.Elapsed += new System.Timers.ElapsedEventHandler(timerOrigEnh_Elapsed);
        }

        /// <summary>
        /// Inicializa os botões de transparência do player
        /// </summary>
        private void InitializeTransparentControls()
        {
            //
            // buttonFullScreen
            //
            this.buttonFullScreen = new TalvaTia.CarmelTransparentButton();
            // 220 is the opacity this class uses for a shown control throughout, and 0 for a
            // hidden one.
            this.buttonFullScreen.Opacity = ((byte)(220));
            this.buttonFullScreen.Image = null;
            this.buttonFullScreen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonFullScreen.ImageDisabled = null;
            this.buttonFullScreen.ImageDown = null;
            this.buttonFullScreen.ImageIcon = DrareLio.Properties.Resources.fullscreen_icon;
            this.buttonFullScreen.ImageIconDisabled = DrareLio.Properties.Resources.fullscreen_icon_disabled;
            this.buttonFullScreen.ImageIconDown = DrareLio.Properties.Resources.fullscreen_icon;
            this.buttonFullScreen.ImageIconDownOver = DrareLio.Properties.Resources.fullscreen_icon;
            this.buttonFullScreen.ImageIconOver = DrareLio.Properties.Resources.fullscreen_icon;
            this.buttonFullScreen.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.buttonFullScreen.ImageOver = null;
            this.buttonFullScreen.Name = "buttonFullScreen";
            this.buttonFullScreen.PreRendered = false;
            this.buttonFullScreen.RenderButtonOnTextChange = true;
            this.buttonFullScreen.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Medium;
            this.buttonFullScreen.TabStop = false;
            this.buttonFullScreen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Tooltip para o botão de tela cheia
            String tooltip = Localization.useString("strFullScreen");
            buttonFullScreen.ToolTip = tooltip;

            this.buttonFullScreen.Click += new System.EventHandler(this.buttonFullScreen_Click);
            // The button belongs to _fixPlayer, not to the form, and is placed in screen
            // coordinates: 16 pixels below the player's top edge and 48 pixels in from its right
            // edge. PositionTransparentControls later uses 56 pixels instead.
            this.buttonFullScreen.Owner = _fixPlayer;
            this.buttonFullScreen.Top = _fixPlayer.PointToScreen(Point.Empty).Y + 16;
            this.buttonFullScreen.Left = _fixPlayer.PointToScreen(Point.Empty).X + _fixPlayer.Width - 48;
            this.buttonFullScreen.Size = new System.Drawing.Size(48, 32);
            this.buttonFullScreen.Visible = true;

            // Novo botão do FixPlayer
            _fixPlayer.actionFullScreen = new DrareLio.Controls.ActionItem(_fixPlayer.fullScreenToolStripMenuItem, buttonFullScreen);
            _fixPlayer.EnableActions();

            //
            // animPreloader
            //
            this.animPreloader = new TalvaTia.CarmelTransparentAnimation();
            this.animPreloader.MinimumSize = new System.Drawing.Size(20, 20);
            this.animPreloader.Name = "animPreloader";
            this.animPreloader.Owner = _fixPlayer;
            // The 24 frames are added in order; the animation cycles through this list.
            this.animPreloader.Images = new System.Collections.ArrayList();
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_01);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_02);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_03);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_04);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_05);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_06);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_07);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_08);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_09);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_10);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_11);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_12);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_13);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_14);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_15);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_16);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_17);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_18);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_19);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_20);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_21);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_22);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_23);
            this.animPreloader.Images.Add(DrareLio.Properties.Resources.preloader_24);
            // The first frame also sets the control's size, so the frames are assumed to share one
            // size.
            this.animPreloader.BackgroundImage = animPreloader.Images[0] as System.Drawing.Image;
            this.animPreloader.Size = this.animPreloader.BackgroundImage.Size;
            // Starts hidden but running, with fading off, so ShowAnimPreloader makes it appear at
            // once.
            this.animPreloader.Opacity = 0;
            this.animPreloader.FadeOpacity = false;
            this.animPreloader.Visible = true;
            this.animPreloader.Start();
        }

        /// <summary>
        /// Cria os painéis de informação transparente
        /// </summary>
        private void CreateInfoPanels()
        {
            // chama a rotina que inicializa todos os componentes de transparência
            InitializeTransparentControls();

            //
            // panelInfo
            //
            this.panelInfo = new TalvaTia.CarmelTransparentPanel();
            // A 20-pixel minimum height is kept because panelInfo and panelZoom are only ever
            // given a width, never a height.
            this.panelInfo.MinimumSize = new System.Drawing.Size(0, 20);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Opacity = 0;
            this.panelInfo.FadeOpacity = true;
            this.panelInfo.Visible = true;
            this.panelInfo.Font = _player.Font;
            this.panelInfo.ForeColor = _player.ForeColor;

            //
            // panelZoom
            //
            this.panelZoom = new TalvaTia.CarmelTransparentPanel();
            this.panelZoom.MinimumSize = new System.Drawing.Size(0, 20);
            this.panelZoom.Name = "panelZoom";
            this.panelZoom.Opacity = 0;
            this.panelZoom.FadeOpacity = true;
            // Placeholder only; player_ZoomChanged replaces the text on the first zoom change.
            this.panelZoom.Text = "100%";
            this.panelZoom.Font = _player.Font;
            this.panelZoom.ForeColor = _player.ForeColor;

            // Textos dos painéis
            String warning1 = Localization.useString("strWarning1");
            String warning2 = Localization.useString("strWarning2");
            // The warning has two lines, and ResizeWarningPanel measures each line separately to
            // size the panel.
            String strWarning = warning1 + "\r\n" + warning2;
            String strLimited = Localization.useString("strLimited");
            String strPressEsc = Localization.useString("strPressEsc");
            String strOriginalFlash = Localization.useString("strOriginalFlash");
            String strEnhancedFlash = Localization.useString("strEnhancedFlash");

            //
            // panelWarning
            //
            this.panelWarning = new TalvaTia.CarmelTransparentPanel();
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Text = strWarning;
            this.panelWarning.Opacity = 0;
            this.panelWarning.FadeOpacity = true;
            // Uses a fixed 8.25-point size in the player's font family and style, so it does not
            // scale with the player's font.
            this.panelWarning.Font = new Font(_player.Font.FontFamily, 8.25F, _player.Font.Style);
            this.panelWarning.ForeColor = _player.ForeColor;

            //
            // panelLimited
            //
            this.panelLimited = new TalvaTia.CarmelTransparentPanel();
            this.panelLimited.Name = "panelLimited";
            this.panelLimited.Text = strLimited;
            this.panelLimited.Opacity = 0;
            this.panelLimited.FadeOpacity = true;
            this.panelLimited.Font = new Font(_player.Font.FontFamily, 8.25F, _player.Font.Style);
            this.panelLimited.ForeColor = _player.ForeColor;

            //
            // panelEsc
            //
            this.panelEsc = new TalvaTia.CarmelTransparentPanel();
            this.panelEsc.Name = "panelEsc";
            this.panelEsc.Text = strPressEsc;
            this.panelEsc.Opacity = 0;
            this.panelEsc.FadeOpacity = true;
            // Uses a larger 12-point font for the centred full-screen hint.
            this.panelEsc.Font = new Font(_player.Font.FontFamily, 12, _player.Font.Style);
            this.panelEsc.ForeColor = _player.ForeColor;

            //
            // panelOriginal
            //
            this.panelOriginal = new TalvaTia.CarmelTransparentPanel();
            this.panelOriginal.Name = "panelOriginal";
            this.panelOriginal.Text = strOriginalFlash;
            this.panelOriginal.Opacity = 0;
            this.panelOriginal.FadeOpacity = true;
            this.panelOriginal.Font = _player.Font;
            this.panelOriginal.ForeColor = _player.ForeColor;

            //
            // panelEnhanced
            //
            this.panelEnhanced = new TalvaTia.CarmelTransparentPanel();
            this.panelEnhanced.Name = "panelEnhanced";
            this.panelEnhanced.Text = strEnhancedFlash;
            this.panelEnhanced.Opacity = 0;
            this.panelEnhanced.FadeOpacity = true;
            this.panelEnhanced.Font = _player.Font;
            this.panelEnhanced.ForeColor = _player.ForeColor;

            // 
            // visible
            //
            this.panelInfo.Visible = true;
            this.panelZoom.Visible = true;
            this.panelWarning.Visible = true;
            this.panelLimited.Visible = true;
            this.panelEsc.Visible = true;
            this.panelOriginal.Visible = true;
            this.panelEnhanced.Visible = true;
        }

        /// <summary>
        /// Seta o owner dos paineis transparentes
        /// </summary>
        /// <param name="owner">Form pai dos componentes</param>
        private void SetOwner(Form owner)
        {
            // The panels are owned by the form, while the button and preloader are owned by
            // _fixPlayer.
            this.panelInfo.Owner = owner;
            this.panelZoom.Owner = owner;
            this.panelWarning.Owner = owner;
            this.panelLimited.Owner = owner;
            this.panelEsc.Owner = owner;
            this.panelOriginal.Owner = owner;
            this.panelEnhanced.Owner = owner;
        }

        /// <summary>
        /// Posiciona e demonstra os paineis de comparação do player
        /// </summary>
        private void ShowOrigEnhPanels()
        {
            // Places the labels 16 pixels in from the bottom-left and bottom-right corners of the
            // player, using the sizes set in ResizeInfoPanels.
            panelOriginal.Location = _player.PointToScreen(new Point(16, _player.Height - panelOriginal.Height - 16));
            panelOriginal.Opacity = 220;
            panelEnhanced.Location = _player.PointToScreen(new Point(_player.Width - panelEnhanced.Width - 16, _player.Height - panelEnhanced.Height - 16));
            panelEnhanced.Opacity = 220;
            // Must run after both opacities are raised, because UpdateInfoDisplay subtracts the
            // width of visible compare labels from the room left for the file name.
            this.Show(); // atualiza as informações de panelLimited
            // Both labels are cleared one second later by timerOrigEnh_Elapsed.
            timerOrigEnh.Enabled = true;
        }

        /// <summary>
        /// Posiciona e demonstra os paineis de informação do player
        /// </summary>
        private void ShowInfoPanels()
        {
            panelInfo.Opacity = 220;
            // The limited notice depends only on the video height accepted by
            // FixConfig.AllowEnhance. While it shows, UpdateInfoDisplay leaves panelWarning alone,
            // so the two top-centre panels are not set visible together.
            if (!FixConfig.AllowEnhance(_player.MediaInfo.Video.Height))
            {
                panelLimited.Opacity = 220;
            }
            else
            {
                panelLimited.Opacity = 0;
            }
        }

        /// <summary>
        /// Desenha na imagem de background do control o conteúdo de Graphics
        /// </summary>
        /// <param name="panel">Control que será pintado</param>
        private void DrawPanelBackImage(Control panel)
        {
            // The old background is disposed before it is replaced so each re-render releases its
            // bitmap. The cast assumes every background here was produced by RenderPanel as a
            // Bitmap.
            if (panel.BackgroundImage != null)
            {
                Bitmap b = (Bitmap)panel.BackgroundImage;
                b.Dispose();
            }
            // The background is rendered from the panel's current size and text, so this must
            // follow any change to either.
            panel.BackgroundImage = CarmelSkinRenderer.RenderPanel(panel);
        }

        /// <summary>
        /// Reposiciona o botão de tela cheia do player
        /// </summary>
        public void PositionTransparentControls()
        {
            // Null until the first PlayerShown, so this is safe to call from PositionInfoPanels at
            // any time.
            if (buttonFullScreen != null)
            {
                this.buttonFullScreen.Top = _fixPlayer.PointToScreen(Point.Empty).Y + 16;
                this.buttonFullScreen.Left = _fixPlayer.PointToScreen(Point.Empty).X + _fixPlayer.Width - 56;
            }
        }

        /// <summary>
        /// Reposiciona os paines de informações do player
        /// </summary>
        public void PositionInfoPanels()
        {
            // Atualiza a localização da tela cheia
            PositionTransparentControls();

            // The button is repositioned before this check, so it moves even when the panels don't
            // exist yet.
            if (panelInfo == null) { return; }
            Point pPlayer = _player.PointToScreen(Point.Empty);

            // posição central inferior do panelInfo
            Point pInfo = new Point(
                pPlayer.X + _player.Width / 2 - panelInfo.Width / 2,
                pPlayer.Y + _player.Height - panelInfo.Height - 16);

            // Locations are only assigned when they differ, so the 500 ms refresh does not move
            // panels that are already in place.
            if (pInfo != panelInfo.Location) { panelInfo.Location = pInfo; }

            // panelZoom
            Point pZoom = new Point(pPlayer.X + 16, pPlayer.Y + 16);
            if (panelZoom.Location != pZoom) panelZoom.Location = pZoom;

            // panelWarning
            Point pWarning = new Point();
            pWarning.X = pPlayer.X + _player.Width / 2 - panelWarning.Width / 2;
            // The warning moves down to 56 pixels when it cannot fit between two zoom-panel widths
            // plus 16: with a player 600 wide, a warning 300 wide and a zoom panel 150 wide, 300 +
            // 300 + 16 = 616 > 600, so Y becomes 56.
            if (panelWarning.Width + panelZoom.Width * 2 + 16 > _player.Width)
            {
                pWarning.Y = pPlayer.Y + 56;
            }
            else
            {
                pWarning.Y = pPlayer.Y + 16;
            }
            if (panelWarning.Location != pWarning) panelWarning.Location = pWarning;

            // panelLimited
            Point pLimited = new Point(pPlayer.X + _player.Width / 2 - panelLimited.Width / 2, pPlayer.Y + 16);
            if (panelLimited.Location != pLimited) panelLimited.Location = pLimited;

            // panelEsc

            int x = _player.Width / 2 - panelEsc.Width / 2;
            int y = _player.Height / 2 - panelEsc.Height / 2;

            panelEsc.Location = _fixPlayer.PointToScreen(new Point(x, y));

            // Posiciona o painel do preloader no centro
            //

            x = _player.Width / 2 - animPreloader.Width / 2;
            y = _player.Height / 2 - animPreloader.Height / 2;
            animPreloader.Location = _fixPlayer.PointToScreen(new Point(x, y));

            // panelOriginal e panelEnhanced são controlados por timer
        }

        /// <summary>
        /// Redimensiona os paineis transparentes
        /// </summary>
        private void ResizeInfoPanels()
        {
            //
            // panelZoom
            //
            this.panelZoom.Width = (int)TalvaTia.CarmelTools.getMeasureGraphics(this.panelZoom).MeasureString(Localization.useString("strZoomTo") + " 100%", this.panelZoom.Font).Width;

            //
            // panelLimited
            //
            this.panelLimited.Size = new System.Drawing.Size(280, 32);

            //
            // panelEsc
            //
            SizeF szTemp = TalvaTia.CarmelTools.getMeasureGraphics(this.panelEsc).MeasureString(this.panelEsc.Text, this.panelEsc.Font);
            int tempWidth = (int)szTemp.Width;
            // Measured text width plus 16 pixels of padding, with a fixed height of 24.
            this.panelEsc.Size = new System.Drawing.Size(tempWidth + 16, 24);

            //
            // panelOriginal
            //
            szTemp = TalvaTia.CarmelTools.getMeasureGraphics(this.panelOriginal).MeasureString(this.panelOriginal.Text, this.panelOriginal.Font);
            int oriWidth = (int)szTemp.Width;
            // Measured text width plus 8 pixels of padding; panelEnhanced below uses the same
            // rule.
            this.panelOriginal.Size = new System.Drawing.Size(oriWidth + 8, 24);

            //
            // panelEnhanced
            //
            int enhWidth = (int)TalvaTia.CarmelTools.getMeasureGraphics(this.panelEnhanced).MeasureString(this.panelEnhanced.Text, this.panelEnhanced.Font).Width;
            this.panelEnhanced.Size = new System.Drawing.Size(enhWidth + 8, 24);

            // Desenha o resultado em memoria
            DrawPanelBackImage(panelLimited);
            DrawPanelBackImage(panelZoom);
            DrawPanelBackImage(panelEsc);
            DrawPanelBackImage(panelOriginal);
            DrawPanelBackImage(panelEnhanced);
            ResizeWarningPanel();

            // posiciona os paineis transparentes
            this.PositionInfoPanels();
        }

        /// <summary>
        /// Redimensiona o painel de aviso conforme o tamanho dos textos
        /// </summary>
        private void ResizeWarningPanel()
        {
            // The width is the wider of the two lines and the height is the sum of both, matching
            // the two-line text set in CreateInfoPanels.
            String strWarning1 = Localization.useString("strWarning1");
            String strWarning2 = Localization.useString("strWarning2");
            SizeF size1 = TalvaTia.CarmelTools.getMeasureGraphics(this.panelZoom).MeasureString(strWarning1, panelWarning.Font);
            SizeF size2 = TalvaTia.CarmelTools.getMeasureGraphics(this.panelZoom).MeasureString(strWarning2, panelWarning.Font);
            Size tempSz = new Size((int)Math.Max(size1.Width, size2.Width), (int)(size1.Height + size2.Height));
            Size newSz;
            if (tempSz.Width + 4 > _player.Width - 8)
            {
                newSz = new Size(_player.Width - 8, 44);
            }
            else
            {
                newSz = new Size(tempSz.Width + 4, tempSz.Height + 8);
            }

            // Only a visible warning is resized and re-rendered. UpdateInfoDisplay sets the
            // warning's opacity before calling this, so a warning shown in that pass is sized in
            // the same pass.
            if (newSz != panelWarning.Size && panelWarning.Opacity > 0)
            {
                panelWarning.Size = newSz;
                DrawPanelBackImage(panelWarning);
            }
        }

        /// <summary>
        /// Atualiza infos de panelInfo
        /// </summary>
        private void UpdateInfoDisplay()
        {
            // Each part is empty unless filled below, so with no file open the text stays as it
            // was and only the framerate part can change.
            String displayFileName = "";
            String displayFramerate = "";
            String displayResolution = "";
            String displayGPUOn = "";

            if (_player.Opened)
            {
                // This shows the nominal framerate from the media info; during playback the block
                // below replaces it with the measured one.
                displayFramerate = String.Format("     {0:0.0} fps", _player.MediaInfo.Video.frameRate);
                // If VideoSize throws, the resolution part stays empty and the rest of the line is
                // still built.
                try
                {
                    Size videoSize = _player.VideoSize;
                    displayResolution = String.Format("     {0}x{1}", videoSize.Width, videoSize.Height);
                }
                catch (Exception)
                { }
            }

            // The measured-framerate form applies only while playing with a positive measured
            // rate, so a stalled or paused player keeps the nominal rate.
            if (showFramerate && _player.Playing && _player.Stats.RealFramerate > 0)
            {
                prevRealFramerate = _player.Stats.RealFramerate;
                double percent = _player.Stats.FrameratePercent;

                // The percentage is capped at 100, so the displayed value never exceeds [100%].
                if (percent > 100)
                {
                    percent = 100;
                }

                String gpuNo = Localization.useString("strGPUNo");
                String gpuOn = Localization.useString("strGPUOn");
                String gpuOff = Localization.useString("strGPUOff");

                displayGPUOn = gpuNo;

                // "strGPUNo" is used unless the CUDA device reports memory above zero; then UseGPU
                // picks between the on and off strings.
                if (CUDA.TotalGPUMemory(_player.CUDADeviceId) > 0)
                {
                    if (_fixPlayer.UseGPU)
                        displayGPUOn = gpuOn;
                    else
                        displayGPUOn = gpuOff;
                }

                // Below 5 fps one decimal is kept, so 3.46 shows as "3.5 fps". At 5 fps and above
                // the value is truncated, so 29.97 shows as "29 fps".
                if (prevRealFramerate < 5)
                {
                    displayFramerate = String.Format("     {0:0.0} fps [{1}%]   {2}", prevRealFramerate, (int)percent, displayGPUOn);
                }
                else
                {
                    displayFramerate = String.Format("     {0} fps [{1}%]   {2}", (int)prevRealFramerate, (int)percent, displayGPUOn);
                }

                // The warning shows only while the limited notice is hidden: at 85% with filters
                // it becomes 220, at 92% or with no filters it becomes 0.
                if (panelLimited.Opacity == 0)
                {
                    panelWarning.Opacity = (percent < 90 && _fixPlayer.HasFilters) ? (byte)220 : (byte)0;
                }
            }

            if (_player.Opened)
            {
                //formatação da data

                DateTimeFormatInfo dateFormat = Program.systemCulture.DateTimeFormat;

                DateTime modifiedDate = _player.DateModified;

                string displayDate = modifiedDate.ToString("d", dateFormat);
                string displayTime = modifiedDate.ToString("t", dateFormat);
                string strModifiedDate = "     " + displayDate + ", " + displayTime;

                // This measuring Graphics is disposed after the last measurement, just before the
                // text is assigned.
                Graphics gDc = Graphics.FromHwnd(_player.Handle);

                // Widths are reserved from fixed samples rather than the actual resolution and fps
                // strings, so the panel width does not shift as those numbers change.
                int wdResolution = (int)gDc.MeasureString("   1920x1080", this.panelInfo.Font).Width;
                int wdFramerate = (int)gDc.MeasureString("   30.0 fps [100%]   " + displayGPUOn, this.panelInfo.Font).Width;
                int wdDateModified = (int)gDc.MeasureString(strModifiedDate, this.panelInfo.Font).Width;

                // Visible compare labels at the bottom corners take their width plus a 16-pixel
                // gap from the space left for the file name.
                int panelWidth = 0;
                if (panelOriginal.Opacity > 0)
                {
                    panelWidth += panelOriginal.Width + 16;
                }
                if (panelEnhanced.Opacity > 0)
                {
                    panelWidth += panelEnhanced.Width + 16;
                }

                // Remaining width for the name: a 1000-pixel player with parts 80, 150 and 120
                // leaves 1000 - 32 - 350 = 618. Below 150 the date is dropped: a 500-pixel player
                // leaves 118, so the name gets 500 - 32 - 230 = 238.
                int wdFileTitle = _player.Width - 32 - wdResolution - wdFramerate - wdDateModified - panelWidth;
                if (wdFileTitle < 150)
                {
                    strModifiedDate = "";
                    wdDateModified = 0;
                    wdFileTitle = _player.Width - 32 - wdResolution - wdFramerate - panelWidth;
                }

                try
                {
                    // The name is shortened with an ellipsis to fit. If Path.GetFileName throws,
                    // the whole name is shortened instead.
                    displayFileName = TalvaTia.CarmelTools.TrimStringEllipsis(Path.GetFileName(_player.MediaInfo.Format.name), this.panelInfo, wdFileTitle);
                }
                catch (Exception)
                {
                    displayFileName = TalvaTia.CarmelTools.TrimStringEllipsis(_player.MediaInfo.Format.name, this.panelInfo, wdFileTitle);
                }

                // The measured width of the shortened name replaces the budget, so the panel fits
                // the text actually shown.
                wdFileTitle = (int)gDc.MeasureString(displayFileName, this.panelInfo.Font).Width;
                gDc.Dispose();

                this.panelInfo.Text = displayFileName + strModifiedDate + displayResolution + displayFramerate;
                // The panel width is the sum of the four parts. The background is re-rendered only
                // when that width changes, but the panel is always invalidated to redraw the new
                // text.
                if (this.panelInfo.Width != wdFileTitle + wdDateModified + wdResolution + wdFramerate)
                {
                    this.panelInfo.Width = wdFileTitle + wdDateModified + wdResolution + wdFramerate;
                    DrawPanelBackImage(panelInfo);
                }
                this.panelInfo.Invalidate();

                // Runs after the warning's opacity was updated above, so a newly shown warning
                // gets its size at once.
                ResizeWarningPanel();
            }
        }
        #region Animação do preloader

        // faz o panel de animação aparecer ao centro
        internal void ShowAnimPreloader()
        {
            // Does nothing before the first PlayerShown creates the animation.
            if (animPreloader == null) return;
            int x = _player.Width / 2 - animPreloader.Width / 2;
            int y = _player.Height / 2 - animPreloader.Height / 2;
            animPreloader.Location = _fixPlayer.PointToScreen(new Point(x, y));
            // FadeOpacity stays false from creation, so the animation appears at once, centred
            // like in PositionInfoPanels.
            animPreloader.Opacity = 220;
        }

        // faz o panel de animação desaparecer
        internal void HideAnimPreloader()
        {
            if (animPreloader == null) return;
            animPreloader.Opacity = 0;
        }
        #endregion 

        #region Menssagem de Tela cheia

        /// <summary>
        /// There is no null check here, so this needs the panels created by the first PlayerShown.
        /// </summary>
        internal void ShowFullScreenMessage()
        {
            panelEsc.FadeOpacity = true;
            panelEsc.Opacity = 220;
            // The hint fades out one second later in timerPressEsc_Elapsed.
            timerPressEsc.Enabled = true;
        }

        internal void HideFullScreenMessage()
        {
            // Hides the hint at once, without fading, and stops any pending fade-out.
            panelEsc.FadeOpacity = false;
            panelEsc.Opacity = 0;
            timerPressEsc.Enabled = false;
        }

        #endregion

        #region Mensagem de ZOOM

        /// <summary>
        /// Hides the zoom label at once, without fading, and cancels the pending 2-second fade-out.
        /// </summary>
        internal void HideZoomMessage()
        {
            panelZoom.FadeOpacity = false;
            panelZoom.Opacity = 0;
            timerZoom.Enabled = false;
        }

        #endregion

        #region Rotinas dos Timers

        /// <summary>
        /// After the labels hide, the next refresh stops reserving their width, so the file name
        /// can grow again.
        /// </summary>
        private void timerOrigEnh_Elapsed(object sender, ElapsedEventArgs e)
        {
            panelOriginal.Opacity = 0;
            panelEnhanced.Opacity = 0;
            timerOrigEnh.Enabled = false;
        }

        /// <summary>
        /// Fades the Esc hint out and disables the timer, so the hint is shown once per
        /// ShowFullScreenMessage.
        /// </summary>
        private void timerPressEsc_Elapsed(object sender, ElapsedEventArgs e)
        {
            panelEsc.FadeOpacity = true;
            panelEsc.Opacity = 0;
            timerPressEsc.Enabled = false;
        }

        /// <summary>
        /// Fades the zoom label out; it fires 2 seconds after the last zoom change because
        /// player_ZoomChanged restarts the timer.
        /// </summary>
        private void timerZoom_Elapsed(object sender, ElapsedEventArgs e)
        {
            panelZoom.FadeOpacity = true;
            panelZoom.Opacity = 0;
            timerZoom.Enabled = false;
        }

        /// <summary>
        /// Runs on the player's UI thread through SynchronizingObject; with no file open, the
        /// panels keep their last text and position.
        /// </summary>
        private void timerFramerate_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_player.Opened)
            {
                UpdateInfoDisplay();
                PositionInfoPanels();
            }
        }

        #endregion

        #region Eventos dos Botôes

        /// <summary>
        /// The button is hidden while the handlers run, then reset to opacity 0 without fading
        /// before it becomes Visible again, so it comes back transparent. Focus returns to
        /// _fixPlayer.
        /// </summary>
        private void buttonFullScreen_Click(object sender, EventArgs e)
        {
            buttonFullScreen.Visible = false;
            if (ButtonFullScreenClick != null)
            {
                ButtonFullScreenClick(sender, e);
            }
            _fixPlayer.Focus();
            buttonFullScreen.FadeOpacity = false;
            buttonFullScreen.Opacity = 0;
            buttonFullScreen.Visible = true;
            buttonFullScreen.Refresh();
        }
        #endregion
    }
}
