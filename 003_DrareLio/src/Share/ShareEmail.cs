using System.Windows.Forms;

namespace DrareLio.Share
{
	public partial class ShareEmail : UserControl
	{
		/// <summary>
		/// The designer adds no child controls, only a 452 by 370 size.
		/// </summary>
		public ShareEmail()
		{
			InitializeComponent();
		}
	}
}
