/*
 * Plays a media file inside a Windows Forms control by connecting a MediaStreamPlayer, a
 * MediaStream and separate audio and video renderers. Open creates a new MediaStream for each
 * file, but creates the player only once, wires its BufferReady, EndOfStream and PositionChanged
 * events, and starts it with Run. After that, each BufferReady event routes the stream's newest
 * buffers to the matching renderer. Video buffers trigger a repaint that OnPaint draws, and audio
 * buffers are queued for sound output. Play, Pause, Stop and seeking keep the audio renderer in
 * step with the player, and Close releases the stream and swaps in a fresh audio renderer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using DrareLio.Core;
using DrareLio.Player;

namespace DrareLio.Player
{
    public class OverlayPlayer
        : EmbeddedPlayer
    {
        /// <summary>
        /// Replaced on each Open and set to null by Close, so members that read it must allow for
        /// no file being open.
        /// </summary>
        private MediaStream _mediaStream;
        /// <summary>
        /// Created on the first Open only and reused for every later file.
        /// </summary>
        private MediaStreamPlayer mediaStreamPlayer;
        private AudioRenderer audioRenderer;
        private VideoRenderer videoRenderer;
        private object bufferReadyLock = new object();

        /// <summary>
        /// Kept here so the level survives renderer replacement and is reapplied to each audio
        /// buffer; it starts at full volume, 100.
        /// </summary>
        private int _volume = 100;
        private IContainer components;

        public OverlayPlayer()
        {
            InitializeComponent();
            SetStyle(ControlStyles.Selectable, true);

            // Both renderers are built once here, before any file is open, and are given this
            // control.
            videoRenderer = new VideoRenderer(this);
            audioRenderer = new AudioRenderer(this);
        }

        void mediaStreamPlayer_EndOfStream(object sender, EventArgs e)
        {
            // Audio is stopped before listeners hear about the end, so queued sound does not keep
            // playing past it.
            audioRenderer.Stop();
            OnEndOfStream();
        }

        void mediaStreamPlayer_BufferReady(object sender, BufferReadyEventArgs e)
        {
            switch (e.streamType)
            { 
                case StreamType.video:
                    // Both the original and the enhanced frame are handed over, so the renderer
                    // can draw either one or compare them.
                    videoRenderer.SetBuffers(_mediaStream.getVideoBuffer(BufferType.original), _mediaStream.getVideoBuffer(BufferType.enhanced));
                    // Only schedules a repaint; the frame is actually drawn later in OnPaint.
                    Invalidate();
                    break;

                case StreamType.audio:
                    if (audioRenderer != null)
                    {
                        // While playing, audio is muted when the frame rate is under 95 percent of
                        // target (90 gives volume 0, 95 gives the stored Volume), and this is
                        // rechecked for every audio buffer.
                        if (Playing && mediaStreamPlayer.FrameratePercent < 95)
                        {
                            audioRenderer.Volume = 0;
                        }
                        else
                        {
                            audioRenderer.Volume = Volume;
                        }

                        audioRenderer.AddBuffer((AudioBuffer)_mediaStream.getBuffer(StreamType.audio, BufferType.original));
                    }

                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.DesignMode)
                return;

            // Skips drawing until some frame size is known, so nothing is rendered before a file
            // is opened or after Close.
            if (getBufferVideoSize().IsEmpty)
                return;

            // The source rectangle uses the stream's size, and the target is the client area in
            // screen coordinates.
            Rectangle r = new Rectangle(new Point(0, 0), VideoSize);
            Rectangle r2 = RectangleToScreen(ClientRectangle);
            videoRenderer.SetSize(r, r2);
            videoRenderer.Render(e.Graphics);
            OnPostPaint(e);
        }

        public Size getBufferVideoSize()
        {
            if (_mediaStream == null)
                return Size.Empty;

            // A valid enhanced frame's size wins, then a valid original frame's size, and
            // otherwise the size the stream reports.
            VideoBuffer o = _mediaStream.getVideoBuffer(BufferType.original);
            VideoBuffer e = _mediaStream.getVideoBuffer(BufferType.enhanced);
            if (e != null && e.valid)
                return e.getSize();
            else if (o != null && o.valid)
                return o.getSize();

            return _mediaStream.VideoSize;
        }


        #region Impl
        public override int Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                // The renderer gets the new level at once, but the next audio buffer may still set
                // it to 0 if the frame rate is low.
                _volume = value;
                if (audioRenderer != null)
                    audioRenderer.Volume = value;
            }
        }

        public override MediaInfo MediaInfo
        {
            get
            {
                return _mediaStream._streamInfo;
            }
        }

        public override bool CompareMode
        {
            get
            {
                if (videoRenderer != null)
                    return videoRenderer.CompareMode;
                
                return false;
               
            }
            set
            {
                if (videoRenderer != null)
                    videoRenderer.CompareMode = value;
            }
        }

        public override DrareLio.Player.EmbeddedPlayer.PlaybackStats Stats
        {
            get
            {
                // Each read returns a new snapshot of the player's current figures.
                PlaybackStats s = new PlaybackStats();
                s.RealFramerate = mediaStreamPlayer.RealFramerate;
                s.FrameratePercent = mediaStreamPlayer.FrameratePercent;
                return s;
                
            }
        }

        public override DrareLio.Core.FilterConfig GetFilterConfig(StreamType streamType)
        {
            return _mediaStream.GetFilterConfig();
        }

        public override void SetFilterConfig(DrareLio.Core.FilterConfig filterConfig, StreamType streamType, bool needFlush)
        {
            mediaStreamPlayer.SetFilterConfig(filterConfig, needFlush);
        }

        /// <summary>
        /// Получает или задает текущую позицию в формате double в секундах
        /// </summary>
        public override double Position
        {
            get
            {
                if (this.DesignMode || _mediaStream == null)
                    return 0;
                return _mediaStream.GetPos();
            }
            set
            {
                if (this.DesignMode) return;

                // Seeking is ignored when no file is open, and audio is halted around the seek so
                // stale sound is not played against the new position.
                if (Opened)
                {
                    if (mediaStreamPlayer.Playing)
                    {
                        audioRenderer.Stop();
                    }

                    mediaStreamPlayer.Seek(value);

                    if (mediaStreamPlayer.Playing)
                    {
                        audioRenderer.Play();
                    }
                }
            }
        }

        public override bool EOS
        {
            get 
            {
                throw new Exception("not implemented");
            }
        }

        public override bool Playing
        {
            get 
            {
                return mediaStreamPlayer != null && mediaStreamPlayer.Playing;
            }
        }

        public override bool Opened
        {
            get 
            {
                return _mediaStream != null && _mediaStream.Opened;
            }
            
        }

        public override Size VideoSize
        {
            get 
            {
                return _mediaStream.VideoSize;
            }
        }

        public override int LinePosition
        {
            get
            {
                return videoRenderer.LinePosition ;
            }
            set
            {
                videoRenderer.LinePosition = value;
                // While playing, every video buffer already repaints the control, so a manual
                // repaint is needed only when paused or stopped.
                if (!this.Playing)
                    Invalidate();
            }
        }

        public override void Open(string fileName)
        {

            try
            {
                // A new stream is made on every call, while the player below is kept and only
                // pointed at it.
                _mediaStream = new MediaStream();

                if (mediaStreamPlayer == null)
                {
                    mediaStreamPlayer = new MediaStreamPlayer(this);
                    mediaStreamPlayer.BufferReady +=new MediaStreamPlayer.BufferReadyEventHandler(mediaStreamPlayer_BufferReady);
                    mediaStreamPlayer.EndOfStream +=new EventHandler(mediaStreamPlayer_EndOfStream);
                    mediaStreamPlayer.PositionChanged += new EventHandler(mediaStreamPlayer_PositionChanged);
                    // Handlers are attached only when the player is first created, so repeated
                    // Open calls do not add duplicate subscriptions.
                    mediaStreamPlayer.Run();
                }

                mediaStreamPlayer.MediaStream = _mediaStream;
                mediaStreamPlayer.Open(fileName);
                this.Visible = true;

                if (audioRenderer != null)
                {
                    // Audio format values are read from the stream info after the player's Open
                    // has run.
                    audioRenderer.SoundParams(Microsoft.DirectX.DirectSound.WaveFormatTag.Pcm, (short)_mediaStream._streamInfo.Audio.numChannels, _mediaStream._streamInfo.Audio.sampleRate, (short)_mediaStream._streamInfo.Audio.bitsPerSample);
                }

            }
            catch (Exception e)
            {
                // On failure the player is closed and the partly opened stream is released before
                // the exception is thrown on to the caller.
                if (mediaStreamPlayer != null)
                    mediaStreamPlayer.Close();

                if (_mediaStream != null)
                {
                    _mediaStream.Dispose();
                    _mediaStream = null;
                }

                throw e;
            }
        }

        void mediaStreamPlayer_PositionChanged(object sender, EventArgs e)
        {
            OnPositionChanged();
        }


        public override void Close()
        {

            if (audioRenderer != null)
            {
                audioRenderer.Stop();
                audioRenderer.Dispose();
                // A new renderer takes the disposed one's place, so the next Open has sound again.
                audioRenderer = new AudioRenderer(this);
            }

            if (mediaStreamPlayer != null)
                mediaStreamPlayer.Close();

            if(_mediaStream != null)
            {
                _mediaStream.Dispose();
                _mediaStream = null;
            }

            // Forces an immediate repaint; with the stream now null, OnPaint returns before
            // drawing anything.
            Refresh();
        }

        public override void Play()
        {
            // Video is started before audio, and Pause and Stop below halt audio first.
            mediaStreamPlayer.Play();
            audioRenderer.Play();
        }

        public override void Pause()
        {
            audioRenderer.Pause();
            mediaStreamPlayer.Pause();
        }

        public override void Stop()
        {
            audioRenderer.Stop();
            mediaStreamPlayer.Stop();
        }

        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        public override void Snapshot(string fileName, int width, int height)
        {
            Bitmap bmp = videoRenderer.GetBitmap(BufferType.enhanced);
            // The enhanced frame is scaled to the requested width and height and saved as a JPEG
            // at quality 100.
            Bitmap resized = new Bitmap(bmp, width, height);

            ImageCodecInfo jpgEncoder = GetEncoder(ImageFormat.Jpeg);


            System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            System.Drawing.Imaging.EncoderParameter qualityParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            myEncoderParameters.Param[0] = qualityParam;

            resized.Save(fileName, jpgEncoder, myEncoderParameters);
            resized.Dispose();
            
        }

        public override void Destroy()
        {
            // Stops the player started by Run in Open, if one was ever created.
            if(mediaStreamPlayer != null)
                mediaStreamPlayer.Terminate();
        }

        #endregion Impl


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
        }
    }
}
