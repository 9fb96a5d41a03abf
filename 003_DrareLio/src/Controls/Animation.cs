using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio.Controls
{
    /// <summary>
    /// A picture box that shows the frames in Images one after another, every Interval
    /// milliseconds, between Start() and Stop().
    /// </summary>
    public class Animation : PictureBox
    {
        private ArrayList _images = new ArrayList();
        private Timer _timer = new Timer();
        private int _frame;

        public Animation()
        {
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// The frames. Never null: a null value (a frame list missing from the resources) gives an
        /// empty list that frames can be added to.
        /// </summary>
        public ArrayList Images
        {
            get { return _images; }
            set { _images = value != null ? value : new ArrayList(); }
        }

        /// <summary>
        /// Time between two frames, in milliseconds
        /// </summary>
        public int Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        /// <summary>
        /// Shows the first frame and starts the animation
        /// </summary>
        public void Start()
        {
            _frame = 0;
            ShowFrame();
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        private void ShowFrame()
        {
            if (_images.Count > 0)
                this.Image = (Image)_images[_frame % _images.Count];
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            _frame = (_frame + 1) % Math.Max(_images.Count, 1);
            ShowFrame();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An animation that can let the mouse through to the control underneath, as WelvifenPanel does.
    /// </summary>
    public class AnimationIgnoreMouse : Animation
    {
        private bool _receiveMouseEvents = true;

        /// <summary>
        /// Does the animation receive mouse messages
        /// </summary>
        public bool ReceiveMouseEvents
        {
            get { return _receiveMouseEvents; }
            set { _receiveMouseEvents = value; }
        }

        protected override void WndProc(ref Message m)
        {
            if (!DesignMode && !_receiveMouseEvents && m.Msg == (int)TalvaTia.Win32.Message.WM_NCHITTEST)
            {
                // -1 is HTTRANSPARENT: the hit test passes to the window underneath.
                m.Result = (IntPtr)(-1);
                return;
            }
            base.WndProc(ref m);
        }
    }
}
