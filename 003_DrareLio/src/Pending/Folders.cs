// Placeholder until the folders issue joins FolderManagerDialog.cs: only the members that
// BrowseWorkspace names. The dialog answers Cancel without showing, so the watched folders stay
// those of monitor.xml. Delete this file and its Compile line when FolderManagerDialog joins.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio
{
	public class FolderManagerDialog : Form
	{
		public List<string> folders = new List<string>();
		public List<string> notMonitoredFolders = new List<string>();

		public void Init(List<string> monfolders, List<string> nmfolders)
		{
			folders = new List<string>(monfolders);
			notMonitoredFolders = new List<string>(nmfolders);
		}

		public void SetSizeAndLocation(Size _size, Point _location)
		{
		}

		public new DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
