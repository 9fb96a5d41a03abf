// Placeholder until the gallery issues (Organize tab) join: only the declarations that
// FixPlayer.player_MouseDown and Comparisons name, with no behaviour. No BrowseWorkspace is
// created until the Organize tab joins, so nothing here is reached. Delete this file and its
// Compile line when BrowseWorkspace, VideoBrowser, VideoFolderBrowser and VideoListView join.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrareLio
{
	public class BrowseWorkspace : Form
	{
		public VideoBrowser videoBrowser;
	}

	public class VideoBrowser : UserControl
	{
		public VideoFolderBrowser SelectedFolderBrowser;
		public bool contextMenuIsOpenedFromPlayer;
	}

	public class VideoFolderBrowser : UserControl
	{
		public List<ListViewItem> SelectedItems;
		public VideoListView listView;
		public ContextMenuStrip thumbsContextMenu;
		public EventFolder EventFolder;
	}

	public class VideoListView : Control
	{
		public int FocusedItemIndex;
		public int RMouseUpThumbIndex;
		public List<ListViewItem> Items;

		public void AddSelection(int index)
		{
		}

		public void SetFocused(int index)
		{
		}
	}
}
