using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DrareLio.Share
{
    /// <summary>
    /// Base of the share panels: a form that is either embedded in the Share tab or shown as a
    /// dialog. It knows the source frame size and the chosen output size, and marks the output
    /// sizes that need the premium version (taller than 576 lines).
    /// </summary>
    public abstract class ISharePopup : Form
    {
        /// <summary>
        ///     Frame Size of the source
        /// </summary>
        public abstract Size InputFrameSize { get; set; }

        /// <summary>
        ///     Chosen output size; Size.Empty keeps the source size
        /// </summary>
        public abstract Size SelectedFrameSize { get; }

        public abstract void ResetForm();

        /// <summary>
        ///     Marker drawn beside the premium frame sizes
        /// </summary>
        public abstract string GetPremiumIdentificatorString();

        /// <summary>
        /// 2x super-resolution is offered only for an SD source (576 lines or less) saved to a
        /// larger frame size.
        /// </summary>
        protected bool AllowUpscale()
        {
            return InputFrameSize.Height <= 576
                && SelectedFrameSize != Size.Empty
                && SelectedFrameSize.Height > InputFrameSize.Height;
        }

        /// <summary>
        /// Draws a frame-size item; an item whose height (the last number of its text, or the
        /// source height when it has none) is over 576 lines gets the premium marker on the right.
        /// </summary>
        protected void ComboBox_DrawItem(object sender, EventArgs eventArgs)
        {
            DrawItemEventArgs e = eventArgs as DrawItemEventArgs;
            ComboBox comboBox = sender as ComboBox;
            if(e == null || comboBox == null || e.Index < 0 || e.Index >= comboBox.Items.Count)
                return;

            string text = comboBox.Items[e.Index].ToString();
            MatchCollection numbers = Regex.Matches(text, "[0-9]+");
            int height = numbers.Count > 0 ? int.Parse(numbers[numbers.Count - 1].Value) : InputFrameSize.Height;

            Brush brush = (e.State & DrawItemState.Selected) != 0 ? SystemBrushes.HighlightText : SystemBrushes.WindowText;
            e.DrawBackground();
            e.Graphics.DrawString(text, comboBox.Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            if(height > 576)
            {
                string premium = GetPremiumIdentificatorString();
                using(Font bold = new Font(comboBox.Font, FontStyle.Bold))
                {
                    SizeF size = e.Graphics.MeasureString(premium, bold);
                    e.Graphics.DrawString(premium, bold, Brushes.DarkOrange, e.Bounds.Right - size.Width - 2, e.Bounds.Y);
                }
            }
            e.DrawFocusRectangle();
        }
    }
}
