/*
 * Subclasses SplitContainer to paint its own splitter bar and to expose whether a mouse button is
 * down on the control. With no image, OnPaint fills the splitter rectangle with SplitterColor
 * unless that equals BackColor. With an image, it draws a dark and a light line along each long
 * edge and centres the image at its natural size. Moved is set on mouse down and cleared on mouse
 * up.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
    public class WelvifenSplitContainer : SplitContainer
    {
        private System.ComponentModel.IContainer components;

        public WelvifenSplitContainer()
        {
            // Starting from BackColor instead of the field's White initializer means the no-image
            // path draws nothing until SplitterColor is changed.
            _splitterColor = BackColor;
            InitializeComponent();
            // Repaints on every resize, so the custom splitter drawing follows the moved splitter
            // rectangle.
            this.ResizeRedraw = true;
        }


        private Image _splitterImage;

        public Image SplitterImage
        {
            get { return _splitterImage; }
            set { _splitterImage = value; }
        }

        private bool _moved;

        public bool Moved
        {
            get { return _moved; }
            set { _moved = value; }
        }


        private Color _splitterColor = Color.White;

        public Color SplitterColor
        {
            get { return _splitterColor;}
            set { _splitterColor = value; }
        } // SplitterColor

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            if (SplitterImage == null)
            {
				if( SplitterColor != BackColor )
				{
					using( SolidBrush brush = new SolidBrush( SplitterColor ) )
						g.FillRectangle( brush, SplitterRectangle );
				}

                return;
            }

            Pen darkPen = new Pen(Color.FromArgb(153, 153, 153));
            Pen lightPen = new Pen(Color.FromArgb(249, 249, 249));

            Rectangle r = SplitterRectangle;

            if (Orientation == Orientation.Vertical)
            {
                g.DrawLine(darkPen, r.Left, r.Top, r.Left, r.Bottom);
                // Dark lines fall on the first column and the third from the right, each with a
                // light line beside it; a 4-wide splitter at Left 100 gets dark at 100 and 102,
                // light at 101 and 103.
                g.DrawLine(darkPen, r.Right - 2, r.Top, r.Right - 2, r.Bottom);
                g.DrawLine(lightPen, r.Left + 1, r.Top, r.Left + 1, r.Bottom);
                g.DrawLine(lightPen, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
            }
            else
            {
                g.DrawLine(darkPen, r.Left, r.Top, r.Right, r.Top);
                g.DrawLine(darkPen, r.Left, r.Bottom - 2, r.Right, r.Bottom - 2);
                g.DrawLine(lightPen, r.Left, r.Top + 1, r.Right, r.Top + 1);
                g.DrawLine(lightPen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
            darkPen.Dispose();
            lightPen.Dispose();
            int w = SplitterImage.Width;
            int h = SplitterImage.Height;
            // For a 4-wide splitter and an 8-wide image, x is Left minus 2, so the image overhangs
            // both sides; the equal source and destination sizes draw it unscaled.
            int x = r.Left + (r.Width - w) / 2;
            int y = r.Top + (r.Height - h) / 2;
			g.DrawImage(SplitterImage, new Rectangle(x, y, w, h), new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set before the base call so MouseDown handlers already see Moved as true.
            _moved = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Cleared only after the base call, so MouseUp handlers still see Moved as true.
            _moved = false;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
