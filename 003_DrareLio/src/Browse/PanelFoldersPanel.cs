using System;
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
        protected override void OnLayout(LayoutEventArgs levent)
        {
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
