/*
 * A borderless, topmost popup that starts a five-second countdown each time it becomes visible,
 * then fades out by 0.2 opacity every 50 ms until it hides. Its position is pinned near the lower
 * right corner of VirtualOwner or, if that is null or minimized, of the primary screen's working
 * area.
 */
using System;
using System.Windows.Forms;
using DrareLio.Tools;

namespace DrareLio.Share
{
	public partial class SaveCompleteForm : Form

	{
		public Form VirtualOwner;

		public SaveCompleteForm()
		{
			InitializeComponent();
			FontPatcher.SetSystemFont(this);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void timerHide_Tick(object sender, EventArgs e)
		{
			timerHide.Enabled = false;
			timerFadeout.Enabled = true;
		}

		private void timerFadeout_Tick(object sender, EventArgs e)
		{
			Opacity -= 0.2;
			// From 0.9, five steps reach -0.1, which the Opacity setter clamps to 0; the form then
			// hides and gets its starting opacity back for the next showing.
			if (Opacity == 0)
			{
				timerFadeout.Enabled = false;
				Hide();
				Opacity = 0.9;
			}
		}

		private void SaveCompleteForm_Layout(object sender, LayoutEventArgs e)
		{
			if (VirtualOwner != null && VirtualOwner.WindowState != FormWindowState.Minimized)
			{
				// The owner keeps a 4-pixel right margin and a 135-pixel bottom margin.
				Left = VirtualOwner.Location.X + VirtualOwner.Width - Width - 4;
				Top = VirtualOwner.Location.Y + VirtualOwner.Height - Height - 135;
			}
			else
			{
				Left = Screen.PrimaryScreen.WorkingArea.Width - Width - 4;
				Top = Screen.PrimaryScreen.WorkingArea.Height - Height - 4;
			}
		}

		private void SaveCompleteForm_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				timerHide.Enabled = true;
		}
	}
}
