/*
 * Two Windows Forms controls for a timeline. CustomThumb is a button that fakes transparency: each
 * time it paints, it copies into its own BackgroundImage the part of the sibling panel named
 * "panelTrack" that lies under it, then adds any overlapping marker pictures, and lets the base
 * class paint that image. It re-raises mouse down, up and move through its Traverse events when
 * the inherited over flag is false. CustomTrack is a double-buffered panel that stretches its
 * background and then draws fixed-width end images at both edges.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;


namespace DrareLio.Controls
{
    // thumb
    public class CustomThumb:
        TalvaTia.CarmelButton
    {
        public CustomThumb()
        {
            // ImageLayout.None draws the composed background unscaled at the top-left, so the
            // pixel offsets computed in OnPaint line up with the screen.
            this.BackgroundImageLayout = ImageLayout.None;
        }

        /// <summary>
        /// Backing delegate for TraverseMouseDown; the new modifier hides any inherited member with
        /// this name.
        /// </summary>
        private MouseEventHandler TraverseMouseDownEvent;
        public new event MouseEventHandler TraverseMouseDown
        {
            add { TraverseMouseDownEvent += value; }
            remove { TraverseMouseDownEvent -= value; }
        }

        private MouseEventHandler TraverseMouseUpEvent;
        public new event MouseEventHandler TraverseMouseUp
        {
            add { TraverseMouseUpEvent += value; }
            remove { TraverseMouseUpEvent -= value; }
        }

        private MouseEventHandler TraverseMouseMoveEvent;
        public new event MouseEventHandler TraverseMouseMove
        {
            add { TraverseMouseMoveEvent += value; }
            remove { TraverseMouseMoveEvent -= value; }
        }

        protected override void OnMouseDown(MouseEventArgs me)
        {
            base.OnMouseDown(me);
            // Raised after the base handling, and only when over is false and a handler is
            // attached.
            if (!this.over && TraverseMouseDownEvent != null)
                TraverseMouseDownEvent(this, me);
        }

        protected override void OnMouseUp(MouseEventArgs me)
        {
            base.OnMouseUp(me);
            if (!this.over && TraverseMouseUpEvent != null)
                TraverseMouseUpEvent(this, me);
        }


        protected override void OnMouseMove(MouseEventArgs me)
        {
            base.OnMouseMove(me);
            // While over is true, the cursor is reset to the default and no move is forwarded.
            if (this.over)
                this.Cursor = Cursors.Default;
            else
                if (TraverseMouseMoveEvent != null)
                    TraverseMouseMoveEvent(this, me);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The bitmap is created once at the current size and reused on later paints.
            if (this.BackgroundImage == null)
                this.BackgroundImage = new Bitmap(this.Width,this.Height);
            Graphics g = Graphics.FromImage(this.BackgroundImage);
        
            // Reset the background of the image
            g.Clear(this.BackColor);
            // draw the track
            foreach (Control c in this.Parent.Controls)
            {
                if (c.Name == "panelTrack")
                {                
                    Panel p = (Panel)c;
                    Bitmap bmt = new Bitmap(p.Width, p.Height);
                    Rectangle rct = new Rectangle(0, 0, p.Width, p.Height);
                    p.DrawToBitmap(bmt, rct);
                    int dx = 0;
                    int dy = 0;
                    int w = this.Width;
                    int h = this.Height;
                    // sx and sy are the thumb's position in track coordinates. For example, a
                    // thumb at Left 5 and a track at Left 10 give sx = -5, so dx becomes 5, sx
                    // becomes 0 and w shrinks by 5, and the copy starts 5 pixels into the thumb.
                    int sx = this.Left - p.Left;
                    int sy = this.Top - p.Top;
                    if (sx < 0)
                    {
                        dx = Math.Abs(sx);
                        sx = 0;
                        w = w - dx;
                    }
                    if (sy < 0)
                    {
                        dy = Math.Abs(sy);
                        sy = 0;
                        h = h - dy;
                    }
                    g.DrawImage(bmt, dx, dy, new Rectangle(sx, sy, w, h), GraphicsUnit.Pixel);
                    bmt.Dispose();
                }
                // draw the two time markers where they overlap the thumb
                else if ((c.Name == "pictMarkerLeft")||(c.Name == "pictMarkerRight"))
                {
                    // Only markers whose horizontal span meets the thumb's are drawn. A thumb
                    // spanning 100..120 and a marker at 115 with width 10 overlap, because 125 >
                    // 100 and 115 < 120.
                    if ((c.Left + c.Width > this.Left)&&(c.Left < this.Left + this.Width))
                    {                        
                        PictureBox pb = (PictureBox)c;
                        // The cast requires the parent to be a CarmelTimeline whenever a marker
                        // overlaps the thumb.
                        if (((CarmelTimeline)this.Parent).MarkersVisible &&
                            (pb.Image != null))
                        {
                            int sx = this.Left - pb.Left;
                            int sy = 0;
                            // Destination x inside the thumb, clamped to 0 when the marker starts
                            // left of the thumb. Only one of sx and dx stays nonzero.
                            int dx = pb.Left - this.Left;
                            int dy = pb.Top - this.Top;
                            // sw is taken before sx is clamped. Continuing the example with Width
                            // 20: dx = 15, sx = -15, so sw = 35, and it is then capped to 20 - 15
                            // = 5. The marker's first 5 columns land at thumb x 15, and sh
                            // shortens by the marker's vertical offset.
                            int sw = this.Width - sx;
                            int sh = this.Height - dy;
                            if (dx < 0) dx = 0;
                            if (sx < 0) sx = 0;
                            if (sw > this.Width - dx) sw = this.Width - dx;
                            g.DrawImage(pb.Image, 
                                        new Rectangle(dx, dy, sw, sh),
                                        new Rectangle(sx, sy, sw, sh),
                                        GraphicsUnit.Pixel);
                        }
                    }
                }
            }
            // the base class paints the BackgroundImage holding what was drawn above
            g.Dispose();
            base.OnPaint(pe);

        }


    }

    ////////////////////////////////////////
    // track
    public class CustomTrack : System.Windows.Forms.Panel
    {
        public CustomTrack()
        {
            // Double buffering composes the stretched background and both end images off-screen
            // before showing them.
            this.DoubleBuffered = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
        
        /// <summary>
        /// Left end image, drawn at its own width and the full client height; null skips it.
        /// </summary>
        private Image _backgroundImageLeft;
        public Image BackgroundImageLeft
        {
            get{
                return this._backgroundImageLeft;
            }
            set{
                this._backgroundImageLeft = value;
            }
        }

        private Image _backgroundImageRight;
        public Image BackgroundImageRight
        {
            get{
                return this._backgroundImageRight;
            }
            set{
                this._backgroundImageRight = value;                
            }
        }
       
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paints the stretched BackgroundImage first, so the end images land on top
            // of it.
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            if (this.BackgroundImageLeft != null)
            {
                Rectangle dest = new Rectangle(0, 0, this.BackgroundImageLeft.Width,
                                               this.ClientRectangle.Height);
                g.DrawImage(this.BackgroundImageLeft, dest);
            }
            if (this.BackgroundImageRight != null)
            {
                Rectangle rt = this.ClientRectangle;
                // The right image is right-aligned: a client width of 200 and an image width of 12
                // give x = 188. An image wider than the client gives a negative x and is clipped
                // on the left.
                int x = rt.Width - this.BackgroundImageRight.Width;
                Rectangle dest = new Rectangle(x, 0,
                                               this.BackgroundImageRight.Width,
                                               this.ClientRectangle.Height);
                g.DrawImage(this.BackgroundImageRight, dest);
            }            
        }
    }

}
