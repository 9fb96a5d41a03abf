using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalvaTia
{
	/// <summary>
	/// Start-up splash screen. It runs on a thread of its own, so the program's thread creates no
	/// window before its visual style settings, and stays up until the main window closes it once
	/// loaded (CloseSplashScreen).
	/// </summary>
	public class CarmelSplashForm : Form
	{
		private static CarmelSplashForm _splash;
		private ManualResetEvent _shown = new ManualResetEvent(false);

		private CarmelSplashForm(bool activated)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			Size = new Size(400, 240);
			BackColor = Color.FromArgb(32, 32, 32);

			Label labelProduct = new Label();
			labelProduct.Text = Application.ProductName;
			labelProduct.ForeColor = Color.White;
			labelProduct.Font = new Font(Font.FontFamily, 20F, FontStyle.Bold);
			labelProduct.TextAlign = ContentAlignment.MiddleCenter;
			labelProduct.SetBounds(0, 70, 400, 50);
			Controls.Add(labelProduct);

			// An unregistered copy says so under the name.
			Label labelEdition = new Label();
			labelEdition.Text = activated ? "" : "Trial version";
			labelEdition.ForeColor = Color.Silver;
			labelEdition.TextAlign = ContentAlignment.MiddleCenter;
			labelEdition.SetBounds(0, 130, 400, 24);
			Controls.Add(labelEdition);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			_shown.Set();
		}

		/// <summary>
		/// Shows the splash screen and returns once it is on screen; a second call does nothing.
		/// </summary>
		public static void ShowSplashScreen(bool activated)
		{
			if (_splash != null)
				return;
			_splash = new CarmelSplashForm(activated);
			Thread thread = new Thread(new ThreadStart(delegate { Application.Run(_splash); }));
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			_splash._shown.WaitOne(5000, false);
		}

		public static void CloseSplashScreen()
		{
			if (_splash == null)
				return;
			CarmelSplashForm splash = _splash;
			_splash = null;
			if (splash.IsHandleCreated)
				splash.BeginInvoke(new MethodInvoker(splash.Close));
		}
	}
}
