/*
 * Lets the user drag a rectangular selection over a WinForms control and, when ResizeHandles is
 * set, resize it from its four corners. The selection is kept in unzoomed coordinates and scaled
 * by Zoom only for drawing and hit testing. MouseDown stores the press point, a copy of the
 * selection and the part that was hit. Each MouseMove rebuilds the selection from that copy plus
 * the pointer delta, then repaints the control and raises SelectionChanged. MouseUp ends the drag.
 * Paint draws the outline and handles, but nothing here attaches it to the control's paint event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrareLio.Controls
{
  internal class SelectTool
  {

    #region Private Members

    /// <summary>
    /// Side of each square handle in screen pixels; handles are placed on the zoomed rectangle, so
    /// their size does not change with Zoom.
    /// </summary>
    private const int handleSize = 5;
    private Rectangle _selection = new Rectangle();
    /// <summary>
    /// Selection and press point as they were at MouseDown; every move starts again from this copy,
    /// so rounding never builds up over a drag.
    /// </summary>
    private Rectangle _selection_down = new Rectangle();
    private Point _point_down = new Point();
    private Control _targetControl;
    /// <summary>
    /// Part grabbed by the current drag; it defaults to None, the enum's first member, and None
    /// means no drag is active.
    /// </summary>
    private ResizeHandle _handleClicked;

    #endregion

    #region Public Members

    /// <summary>
    /// Represents the selected area.
    /// </summary>
    public Rectangle Selection
    {
      get { return _selection; }
      set
      {
        // Setting the property notifies listeners before it repaints; the control passed to the
        // constructor must not be null, or this would throw.
        _selection = value;
        if (SelectionChanged != null)
          SelectionChanged(this, null);
        _targetControl.Invalidate();
      }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Subscribes to the control's mouse events and never unsubscribes, so the tool stays active
    /// for as long as the control raises them.
    /// </summary>
    public SelectTool(Control target)
    {
      _targetControl = target;

      _targetControl.MouseDown +=
        new MouseEventHandler(_targetControl_MouseDown);
      _targetControl.MouseUp += new MouseEventHandler(_targetControl_MouseUp);
      _targetControl.MouseMove +=
        new MouseEventHandler(_targetControl_MouseMove);
    }

    #endregion

    #region EventHandler Functions

    private void _targetControl_MouseMove(object sender, MouseEventArgs e)
    {
      MouseMove(e);
    }

    private void _targetControl_MouseUp(object sender, MouseEventArgs e)
    {
      MouseUp(e);
    }

    private void _targetControl_MouseDown(object sender, MouseEventArgs e)
    {
      MouseDown(e);
    }

    #endregion

    #region Zoom Functions

    /// <summary>
    /// Zoom factor applied between selection and screen coordinates
    /// </summary>
    public double Zoom = 1.0;

    private Rectangle Zoomed(Rectangle rect)
    {
      // Adds .5 before truncating so positive values round to the nearest pixel: at Zoom 1.5, X 3
      // gives (int)5.0 = 5.
      return new Rectangle((int)(rect.X * Zoom + 0.5),
        (int)(rect.Y * Zoom + 0.5), (int)(rect.Width * Zoom + 0.5),
        (int)(rect.Height * Zoom + 0.5));
    }

    private Rectangle UnZoomed(Rectangle rect)
    {
      // Truncates instead of rounding: at Zoom 2, X 7 gives 3.
      return new Rectangle((int)(rect.X / Zoom), (int)(rect.Y / Zoom),
                           (int)(rect.Width / Zoom),
                           (int)(rect.Height / Zoom));
    }

    #endregion

    #region Resizing 

    /// <summary>
    /// Is the selection resizable, or just movable?
    /// </summary>
    public bool ResizeHandles = false;

    /// <summary>
    /// The smallest allowable selection size
    /// </summary>
    private Size MinSelectionSize = new Size(64, 64);

    /// <summary>
    /// The largest allowable selection size
    /// </summary>
    public Size MaxSize = new Size();

    /// <summary>
    /// Desired aspect ratio (width/height)
    /// </summary>
    public double Aspect = 0;

    /// <summary>
    /// Resize handle locations
    /// </summary>
    private enum ResizeHandle
    {
      None,
      Inner,
      /// <summary>
      /// The drawing and hit-test loops walk TopLeft through BottomRight, so the four corners must
      /// stay consecutive and last.
      /// </summary>
      TopLeft,
      TopRight,
      BottomLeft,
      BottomRight
    }

    /// <summary>
    /// Calculate rect of a single corner resize handle
    /// </summary>
    private Rectangle HandleRect(ResizeHandle resizeHandle)
    {
      // Handle positions for hit testing come from the zoomed selection, to match mouse
      // coordinates.
      Rectangle selection = Zoomed(_selection);
      return HandleRect(resizeHandle, selection);
    }

    /// <summary>
    /// Calculate rect of a single corner resize handle
    /// </summary>
    private Rectangle HandleRect(ResizeHandle resizeHandle,
                                   Rectangle zsel)
    {
      switch (resizeHandle)
      {
        case ResizeHandle.TopLeft:
          return HandleRect(zsel.Left, zsel.Top);
        case ResizeHandle.TopRight:
          return HandleRect(zsel.Right, zsel.Top);
        case ResizeHandle.BottomLeft:
          return HandleRect(zsel.Left, zsel.Bottom);
        case ResizeHandle.BottomRight:
          return HandleRect(zsel.Right, zsel.Bottom);
        default:
          // Only corners have handles; None and Inner end up here.
          throw new Exception("Invalid resize handle type");
      }
    }

    /// <summary>
    /// Calculate rect of a single corner resize handle
    /// </summary>
    private Rectangle HandleRect(int X, int Y)
    {
      // handleSize/2 is integer 2, so the square runs from corner−2 to corner+2, five pixels
      // centred on the corner.
      return new Rectangle(X - (handleSize/2), Y - (handleSize/2), handleSize,
                           handleSize);
    }

    /// <summary>
    /// Render the selection tool
    /// </summary>
    public void Paint(Graphics graphics)
    {
      if (!_selection.IsEmpty)
      {
        Rectangle zsel = Zoomed(_selection);
        // The black copy is shifted one pixel down and right, and the white outline is drawn over
        // it as a shadow.
        zsel.Offset(1, 1);
        DrawSelection(graphics, zsel, Color.Black);

        zsel = Zoomed(_selection);
        DrawSelection(graphics, zsel, Color.White);
      }
    }

    private void DrawSelection(Graphics graphics, Rectangle rect,
                               Color color)
    {
      Pen SelectionPen = new Pen(color, 1.0F);
      SelectionPen.DashStyle = DashStyle.Dot;
      graphics.DrawRectangle(SelectionPen, rect);
      SelectionPen.Dispose();
      // Handles take the outline's colour, so they get the same black-under-white shadow.
      if (ResizeHandles)
      {
        SolidBrush br = new SolidBrush(color);

        for (ResizeHandle rh = ResizeHandle.TopLeft;
             rh <= ResizeHandle.BottomRight; rh++)
          graphics.FillRectangle(br, HandleRect(rh, rect));
        br.Dispose();
      }
    }

    private ResizeHandle HitTest(int X, int Y)
    {
      Point clickpt = new Point(X, Y);

      // Handles are tested before the interior, so a press on a corner handle resizes rather than
      // moves. This holds even for the half of the handle lying inside the rectangle.
      if (ResizeHandles)
        for (ResizeHandle rh = ResizeHandle.TopLeft;
             rh <= ResizeHandle.BottomRight; rh++)
        {
          Rectangle handleRect = HandleRect(rh);
          if (handleRect.Contains(clickpt))
            return rh;
        }

      if (Zoomed(_selection).Contains(clickpt))
        return ResizeHandle.Inner;

      return ResizeHandle.None;
    }

    public void MouseDown(MouseEventArgs e)
    {
      // Only the left button starts a drag; other buttons leave the drag state as it is.
      if (e.Button == MouseButtons.Left)
      {
        // The press point is kept in unzoomed selection coordinates, rounded to nearest as
        // the moves are.
        _point_down.X = (int) (e.X / Zoom + .5);
        _point_down.Y = (int) (e.Y / Zoom + .5);
        _selection_down = _selection;
        // A press outside the selection gives None, so later moves only update the cursor.
        _handleClicked = HitTest(e.X, e.Y);
      }
    }

    public void MouseMove(MouseEventArgs e)
    {
      ResizeHandle resizeHandle = _handleClicked;
      // While no drag is active, hovering chooses the cursor; None leaves the cursor as it was.
      if (resizeHandle == ResizeHandle.None)
        resizeHandle = HitTest(e.X, e.Y);

      // Set cursor
      switch (resizeHandle)
      {
        case ResizeHandle.Inner:
          _targetControl.Cursor = Cursors.SizeAll;
          break;
        case ResizeHandle.TopLeft:
        case ResizeHandle.BottomRight:
          _targetControl.Cursor = Cursors.SizeNWSE;
          break;
        case ResizeHandle.TopRight:
        case ResizeHandle.BottomLeft:
          _targetControl.Cursor = Cursors.SizeNESW;
          break;
      }

      // Adjust selection
      if (_handleClicked != ResizeHandle.None)
      {
        // Delta in selection coordinates, rounded to nearest. With Zoom 2, a press at e.X 7 stores
        // 4 and a move to 9 gives (int)(4.5 + .5) = 5, so Dx = 1.
        int Dx = (int) (e.X/Zoom + .5) - _point_down.X;
        int Dy = (int) (e.Y/Zoom + .5) - _point_down.Y;

        // The snapshot is restored first, so Dx and Dy always measure from the press, not from the
        // previous move.
        _selection = _selection_down;
        switch (_handleClicked)
        {
          case ResizeHandle.Inner:
            _selection.Offset(Dx, Dy);
            // The move is pinned to the left and top at 0, then to the right and bottom at
            // MaxSize. The right and bottom checks run last and win.
            if (_selection.X < 0)
              _selection.X = 0;
            if (_selection.Y < 0)
              _selection.Y = 0;
            if (_selection.Right > MaxSize.Width)
              _selection.X = MaxSize.Width - _selection.Width;
            if (_selection.Bottom > MaxSize.Height)
              _selection.Y = MaxSize.Height - _selection.Height;
            break;
          case ResizeHandle.TopLeft:
            {
              // Dragging the top-left corner right or down shrinks the rectangle. After
              // correction, X and Y shift by the size change so the right and bottom edges stay
              // fixed: width 100 with Dx 10 gives 90 and X += 10.
              Size size = CorrectAspect(new Size(_selection.Width - Dx,
                                                  _selection.Height - Dy));
              _selection.X += (_selection.Width - size.Width);
              _selection.Width = size.Width;
              _selection.Y += (_selection.Height - size.Height);
              _selection.Height = size.Height;
            }
            break;
          case ResizeHandle.TopRight:
            {
              // Keeps the left and bottom edges fixed; only Y moves, by the height change.
              Size size = CorrectAspect(new Size(_selection.Width + Dx,
                                                  _selection.Height - Dy));
              _selection.Width = size.Width;
              _selection.Y += (_selection.Height - size.Height);
              _selection.Height = size.Height;
            }
            break;
          case ResizeHandle.BottomLeft:
            {
              // Keeps the right and top edges fixed; only X moves, by the width change.
              Size size = CorrectAspect(new Size(_selection.Width - Dx,
                                                  _selection.Height + Dy));
              _selection.X += (_selection.Width - size.Width);
              _selection.Width = size.Width;
              _selection.Height = size.Height;
            }
            break;
          case ResizeHandle.BottomRight:
            {
              // Keeps the top-left corner fixed, so only the size changes.
              Size size = CorrectAspect(new Size(_selection.Width + Dx,
                                                  _selection.Height + Dy));
              _selection.Width = size.Width;
              _selection.Height = size.Height;
            }
            break;
        }

        if (_handleClicked != ResizeHandle.None)
        {
          // Runs once per mouse move during a drag, so listeners get an event for each step.
          _targetControl.Invalidate();
          if (SelectionChanged != null)
            SelectionChanged(this, null);
        }
      }
    }

    private Size CorrectAspect(Size size)
    {
      Size result = size;

      // Width is floored to the minimum width. With Aspect set, height is floored to minimum width
      // over Aspect, so 64 / 1.5 gives 42; without it, to the minimum height.
      if (result.Width < MinSelectionSize.Width)
        result.Width = MinSelectionSize.Width;
      if (Aspect != 0 && result.Height < (int)(MinSelectionSize.Width / Aspect))
        result.Height = (int)(MinSelectionSize.Width / Aspect);
      if (Aspect == 0 && result.Height < MinSelectionSize.Height)
        result.Height = MinSelectionSize.Height;

      // Make sure proportions are respected
      if (Aspect != 0)
      {
        // The ratio comes from the requested size, not the floored one. With Aspect 1.5, a request
        // of 150×80 has ratio 1.875, so height becomes 150/1.5 = 100. A request of 90×80 has ratio
        // 1.125, so width becomes 80×1.5 = 120.
        double aspect2 = ((double) size.Width/size.Height);
        if (aspect2 > Aspect)
          result.Height = (int)(result.Width/Aspect);
        else
          result.Width = (int)(result.Height * Aspect);
      }

      return result;
    }

    public void MouseUp(MouseEventArgs e)
    {
      // Any button release ends the drag, not only the left one.
      _handleClicked = ResizeHandle.None;
    }

    #endregion

    #region event SelectionChanged

    public event EventHandler SelectionChanged;

    #endregion

    #region Old Utility Functions

    /// <summary>
    /// Maps a rectangle inside an area of refSize through a quarter-turn rotation. With refSize
    /// 200×100, rect (10,20,30,40) at 90 gives X 20, Y 200−40 = 160, size 40×30. An empty rect, or
    /// any angle besides 0, 90, 180, 270 and 360, returns Rectangle.Empty.
    /// </summary>
    public static Rectangle RotateRect(Rectangle rect, Size refSize, int angle)
    {
      Rectangle result = Rectangle.Empty;

      if (rect.IsEmpty)
        return result;

      switch (angle)
      {
        case 0:
        case 360: // Rotate by 0
          // 0 and 360 return the rectangle unchanged.
          result = rect;
          break;
        case 90: // Rotate by 90
          result.Y = refSize.Width - rect.Right;
          result.X = rect.Top;
          result.Width = rect.Height;
          result.Height = rect.Width;
          break;
        case 180: // Rotate by 180
          result.Y = refSize.Height - rect.Bottom;
          result.X = refSize.Width - rect.Right;
          result.Width = rect.Width;
          result.Height = rect.Height;
          break;
        case 270: // Rotate by 270
          result.Y = rect.Left;
          result.X = refSize.Height - rect.Bottom;
          result.Width = rect.Height;
          result.Height = rect.Width;
          break;
      }
      return result;
    }

    #endregion
  }
}
