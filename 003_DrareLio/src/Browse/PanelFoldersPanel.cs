using System;
using System.Drawing;
using System.Windows.Forms;
using TalvaTia;

namespace DrareLio.Browse
{
    /// <summary>
    /// The scrolling panel of the VideoBrowser. In ScrollBar mode the VideoBrowser places the
    /// folder browsers itself (RepositionFolderBrowsers); after each layout this panel gives its
    /// scroll bar the height of what they show. Its children are all VideoFolderBrowsers.
    /// </summary>
    public class PanelFoldersPanel : CarmelScrollablePanel
    {
        private Size _laidOutSize;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Mono lays out a resized panel without naming it as the affected control; the
            // VideoBrowser places its browsers again only for layouts that name the panel.
            if (levent.AffectedControl == null && Size != _laidOutSize)
                levent = new LayoutEventArgs(this, "Bounds");
            _laidOutSize = Size;
            base.OnLayout(levent);
            if (VScrollMode != CarmelPanelVScrollMode.ScrollBar || VScrollBar == null)
                return;

            // Only valid browsers are stacked; the others wait below the view.
            int contentHeight = 0;
            foreach (VideoFolderBrowser vfb in Controls)
            {
                if (vfb.Valid)
                    contentHeight = Math.Max(contentHeight, vfb.Bottom + VerticallyScrolledPosition);
            }
            if (Math.Max(ClientSize.Height, contentHeight) != VScrollBar.Maximum)
                SetVerticallyScrolledPosition(VerticallyScrolledPosition, contentHeight);
        }
    }
}
