using System;
using System.Drawing;
using System.Windows.Forms;


namespace DrareLio.Controls
{
    /// <summary>
    /// The player's timeline, in milliseconds: a track (panelTrack), the playhead thumb and the two
    /// selection markers (pictMarkerLeft, pictMarkerRight). The thumb finds its siblings by these
    /// names to draw them into itself.
    /// </summary>
    public class CarmelTimeline : UserControl
    {
        private CustomTrack panelTrack;
        private CustomThumb thumb;
        private PictureBox pictMarkerLeft;
        private PictureBox pictMarkerRight;

        private int _maximum = 1000;
        private int _value;
        private int _selectionStart;
        private int _selectionEnd = 1000;
        private int _minimumSelection;
        private int _markerLeftPosition;
        private int _markerRightPosition;
        private bool _selection;
        private bool _markersVisible = true;

        // the child being dragged: thumb (the position), pictMarkerLeft or pictMarkerRight
        private Control _dragged;
        // pixels between the pointer and the dragged position
        private int _grabOffset;

        /// <summary>
        /// Raised only when the user moves the position; setting Value from code raises nothing, as
        /// the player sets it on every frame.
        /// </summary>
        public event EventHandler PositionChanged;
        public event EventHandler SelectionStartChanged;
        public event EventHandler SelectionEndChanged;
        /// <summary>
        /// Raised while the user drags a marker, before the selection takes its position.
        /// </summary>
        public event EventHandler MarkerLeftChanged;
        public event EventHandler MarkerRightChanged;

        public CarmelTimeline()
        {
            this.DoubleBuffered = true;

            thumb = new CustomThumb();
            thumb.Name = "thumb";
            thumb.TabStop = false;
            thumb.BackColor = Color.FromArgb(70, 70, 70);
            thumb.Size = new Size(11, 24);

            pictMarkerLeft = new PictureBox();
            pictMarkerLeft.Name = "pictMarkerLeft";
            pictMarkerRight = new PictureBox();
            pictMarkerRight.Name = "pictMarkerRight";

            panelTrack = new CustomTrack();
            panelTrack.Name = "panelTrack";
            panelTrack.BackColor = Color.FromArgb(160, 160, 160);
            panelTrack.Paint += new PaintEventHandler(panelTrack_Paint);

            // the thumb lies over the markers, the markers over the track
            this.Controls.Add(thumb);
            foreach (PictureBox marker in new PictureBox[] { pictMarkerLeft, pictMarkerRight })
            {
                marker.BackColor = Color.FromArgb(64, 64, 64);
                marker.Size = new Size(5, 24);
                marker.Cursor = Cursors.SizeWE;
                this.Controls.Add(marker);
            }
            this.Controls.Add(panelTrack);

            foreach (Control c in new Control[] { this, panelTrack, thumb, pictMarkerLeft, pictMarkerRight })
            {
                c.MouseDown += new MouseEventHandler(timeline_MouseDown);
                c.MouseMove += new MouseEventHandler(timeline_MouseMove);
                c.MouseUp += new MouseEventHandler(timeline_MouseUp);
            }
            thumb.TraverseMouseDown += new MouseEventHandler(thumb_TraverseMouseDown);
            thumb.TraverseMouseMove += new MouseEventHandler(timeline_MouseMove);
            thumb.TraverseMouseUp += new MouseEventHandler(timeline_MouseUp);

            LayoutTimeline();
        }

        #region Properties
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = Math.Max(value, 0);
                // what lies beyond the new end moves back to it
                _value = Math.Min(_value, _maximum);
                if (_selectionEnd > _maximum)
                    SelectionEnd = _maximum;
                if (_selectionStart > _maximum)
                    SelectionStart = _maximum;
                LayoutTimeline();
            }
        }

        /// <summary>
        /// The position. Setting it from code moves the thumb only, and not while the user drags it.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                value = Clamp(value);
                if (_dragged == thumb || _value == value)
                    return;
                _value = value;
                LayoutTimeline();
            }
        }

        public int SelectionStart
        {
            get { return _selectionStart; }
            set
            {
                value = Clamp(value);
                if (_selectionStart == value)
                    return;
                _selectionStart = value;
                LayoutTimeline();
                if (SelectionStartChanged != null)
                    SelectionStartChanged(this, EventArgs.Empty);
            }
        }

        public int SelectionEnd
        {
            get { return _selectionEnd; }
            set
            {
                value = Clamp(value);
                if (_selectionEnd == value)
                    return;
                _selectionEnd = value;
                LayoutTimeline();
                if (SelectionEndChanged != null)
                    SelectionEndChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Whether a selection is shown on the track
        /// </summary>
        public bool Selection
        {
            get { return _selection; }
            set
            {
                _selection = value;
                panelTrack.Invalidate();
            }
        }

        /// <summary>
        /// The smallest selection, in milliseconds, that dragging a marker leaves
        /// </summary>
        public int MinimumSelection
        {
            get { return _minimumSelection; }
            set { _minimumSelection = value; }
        }

        public bool MarkersVisible
        {
            get { return _markersVisible; }
            set
            {
                _markersVisible = value;
                pictMarkerLeft.Visible = value;
                pictMarkerRight.Visible = value;
                thumb.Invalidate();
            }
        }

        /// <summary>
        /// Where the left marker is being dragged to; the selection start takes it when the drag ends
        /// </summary>
        public int MarkerLeftPosition
        {
            get { return _markerLeftPosition; }
            set { _markerLeftPosition = value; }
        }

        public int MarkerRightPosition
        {
            get { return _markerRightPosition; }
            set { _markerRightPosition = value; }
        }

        public int ThumbHeight
        {
            get { return thumb.Height; }
            set
            {
                thumb.Height = value;
                pictMarkerLeft.Height = value;
                pictMarkerRight.Height = value;
                LayoutTimeline();
            }
        }
        #endregion

        /// <summary>
        /// Turns the selection on and shows it where it stands.
        /// </summary>
        public void ForceSelection()
        {
            Selection = true;
            LayoutTimeline();
        }

        private int Clamp(int value)
        {
            return Math.Min(Math.Max(value, 0), _maximum);
        }

        // The track spans the width less half a thumb at each end, so the thumb's centre reaches both
        // ends of the track.
        private int TrackLeft
        {
            get { return thumb.Width / 2; }
        }

        private int TrackWidth
        {
            get { return Math.Max(this.Width - thumb.Width, 1); }
        }

        private int ToPixel(int position)
        {
            return _maximum == 0 ? TrackLeft : TrackLeft + (int)((long)position * TrackWidth / _maximum);
        }

        private int ToPosition(int x)
        {
            return Clamp((int)((long)(x - TrackLeft) * _maximum / TrackWidth));
        }

        private void LayoutTimeline()
        {
            int trackHeight = 6;
            panelTrack.SetBounds(TrackLeft, (this.Height - trackHeight) / 2, TrackWidth, trackHeight);
            int markerTop = (this.Height - pictMarkerLeft.Height) / 2;
            int left = _dragged == pictMarkerLeft ? _markerLeftPosition : _selectionStart;
            int right = _dragged == pictMarkerRight ? _markerRightPosition : _selectionEnd;
            // the left marker stands just before its position, the right one just after
            pictMarkerLeft.Location = new Point(ToPixel(left) - pictMarkerLeft.Width, markerTop);
            pictMarkerRight.Location = new Point(ToPixel(right), markerTop);
            thumb.Location = new Point(ToPixel(_value) - thumb.Width / 2, (this.Height - thumb.Height) / 2);
            panelTrack.Invalidate();
            thumb.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutTimeline();
        }

        /// <summary>
        /// The selection is a darker band on the track, between the markers.
        /// </summary>
        private void panelTrack_Paint(object sender, PaintEventArgs e)
        {
            if (!_selection)
                return;
            int x0 = pictMarkerLeft.Right - panelTrack.Left;
            int x1 = pictMarkerRight.Left - panelTrack.Left;
            using (Brush brush = new SolidBrush(Color.FromArgb(90, 120, 170)))
                e.Graphics.FillRectangle(brush, x0, 0, x1 - x0, panelTrack.Height);
        }

        #region Mouse
        // Every child passes its mouse events here; x is taken in the timeline's coordinates. A press
        // on a marker drags it, on the thumb drags the position, elsewhere moves the position to the
        // pointer and drags it.
        private int TimelineX(object sender, MouseEventArgs e)
        {
            return sender == this ? e.X : ((Control)sender).Left + e.X;
        }

        private void timeline_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (sender == pictMarkerLeft || sender == pictMarkerRight)
            {
                // a marker is held where it was taken, from its current place
                _dragged = (Control)sender;
                _markerLeftPosition = _selectionStart;
                _markerRightPosition = _selectionEnd;
                _grabOffset = ToPixel(sender == pictMarkerLeft ? _selectionStart : _selectionEnd) - TimelineX(sender, e);
            }
            else if (sender == thumb)
            {
                // so is the thumb
                _dragged = thumb;
                _grabOffset = ToPixel(_value) - TimelineX(sender, e);
            }
            else
            {
                // a press on the track moves the position there at once
                _dragged = thumb;
                _grabOffset = 0;
                timeline_MouseMove(sender, e);
            }
        }

        /// <summary>
        /// A press the thumb passes on (outside its hovered area) moves the position as a press on
        /// the track does.
        /// </summary>
        private void thumb_TraverseMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            _dragged = thumb;
            _grabOffset = 0;
            timeline_MouseMove(sender, e);
        }

        private void timeline_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragged == null)
                return;
            int position = ToPosition(TimelineX(sender, e) + _grabOffset);
            if (_dragged == thumb)
            {
                if (position == _value)
                    return;
                _value = position;
                LayoutTimeline();
                if (PositionChanged != null)
                    PositionChanged(this, EventArgs.Empty);
            }
            else if (_dragged == pictMarkerLeft)
            {
                position = Math.Max(Math.Min(position, _selectionEnd - _minimumSelection), 0);
                if (position == _markerLeftPosition)
                    return;
                _markerLeftPosition = position;
                LayoutTimeline();
                if (MarkerLeftChanged != null)
                    MarkerLeftChanged(this, EventArgs.Empty);
            }
            else
            {
                position = Math.Min(Math.Max(position, _selectionStart + _minimumSelection), _maximum);
                if (position == _markerRightPosition)
                    return;
                _markerRightPosition = position;
                LayoutTimeline();
                if (MarkerRightChanged != null)
                    MarkerRightChanged(this, EventArgs.Empty);
            }
        }

        private void timeline_MouseUp(object sender, MouseEventArgs e)
        {
            if (_dragged == null)
                return;
            Control dragged = _dragged;
            _dragged = null;
            // the selection takes the marker's place
            if (dragged == pictMarkerLeft)
                SelectionStart = _markerLeftPosition;
            else if (dragged == pictMarkerRight)
                SelectionEnd = _markerRightPosition;
            LayoutTimeline();
        }
        #endregion
    }
}
