// Placeholder until the Share tab issue joins Share/ShareSavePopup.cs and Share/SaveUpgradeForm.cs:
// only the members that BrowseWorkspace.SaveToDisk (the folder header's Save) names. Both dialogs
// answer Cancel without showing, so nothing is queued from the gallery until then. Delete this
// file and its Compile line when those two files join.
using System.Drawing;
using System.Windows.Forms;
using DraneNia.Core;

namespace DrareLio.Share
{
	public class ShareSavePopup : Form
	{
		public Size InputFrameSize;
		public bool BatchSavingMode;
		public bool KeepOriginal;
		public Size SelectedFrameSize;
		public string Format = "avi";
		public Common.QualitySettings QualitySettings = new Common.QualitySettings();
		public bool Clean2xSuperRes;

		internal void SetDialog()
		{
		}

		public new DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}

	public class SaveUpgradeForm : Form
	{
		public SaveUpgradeForm(bool save, bool hd, bool clean, bool vintage, bool superRes)
		{
		}

		public new DialogResult ShowDialog()
		{
			return DialogResult.Cancel;
		}
	}
}
