using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalvaTia
{
	/// <summary>
	/// Caption drawn as a skinned button that takes no focus.
	/// </summary>
	public class CarmelCaptionLabel : CarmelButton, ISupportInitialize
	{
		private Control _backgroundControl;
		private Control _foregroundControl;
		private string _imageLocation;

		public CarmelCaptionLabel()
		{
			SetStyle(ControlStyles.Selectable,false);
		}

		public Control BackgroundControl
		{
			get {return _backgroundControl;}
			set {_backgroundControl=value;}
		}
		public Control ForegroundControl
		{
			get {return _foregroundControl;}
			set {_foregroundControl=value;}
		}
		public string ImageLocation
		{
			get {return _imageLocation;}
			set {_imageLocation=value;}
		}

		void ISupportInitialize.BeginInit()
		{
		}
		void ISupportInitialize.EndInit()
		{
		}
	}
}
