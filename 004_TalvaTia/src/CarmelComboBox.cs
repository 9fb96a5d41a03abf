using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelComboBox
	/// <summary>
	/// Combo box of the skinned forms. DrawItem is an EventHandler whose arguments are the
	/// DrawItemEventArgs.
	/// </summary>
	public class CarmelComboBox : System.Windows.Forms.ComboBox
	{
		private Image _buttonImage;
		private Image _buttonImageOver;
		private Image _buttonImageDown;
		private int _buttonWidth;

		public new event EventHandler DrawItem;

		public Image ButtonImage
		{
			get {return _buttonImage;}
			set {_buttonImage=value;}
		}
		public Image ButtonImageOver
		{
			get {return _buttonImageOver;}
			set {_buttonImageOver=value;}
		}
		public Image ButtonImageDown
		{
			get {return _buttonImageDown;}
			set {_buttonImageDown=value;}
		}
		public int ButtonWidth
		{
			get {return _buttonWidth;}
			set {_buttonWidth=value;}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if(DrawItem!=null)
				DrawItem(this,e);
		}
	}
	#endregion
}
