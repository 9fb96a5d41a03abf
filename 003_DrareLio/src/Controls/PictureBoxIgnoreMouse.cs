using System;
using System.Windows.Forms;

namespace DrareLio.Controls
{
    /// <summary>
    /// A picture box that can let the mouse through to the control underneath, as WelvifenPanel does.
    /// </summary>
    public class PictureBoxIgnoreMouse : PictureBox
    {
        private bool _receiveMouseEvents = true;

        /// <summary>
        /// Does the picture box receive mouse messages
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
