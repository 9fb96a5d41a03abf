using System;
using System.Reflection;
using System.Windows.Forms;

namespace DrareLio.Controls
{
    /// <summary>
    /// One action shown twice, as a menu item and as a button: Enabled and Checked are set on both.
    /// The button may be any control; Checked reaches it only when it has a Checked property.
    /// </summary>
    public class ActionItem
    {
        private ToolStripMenuItem _menuItem;
        private Control _button;

        public ActionItem(ToolStripMenuItem menuItem, Control button)
        {
            _menuItem = menuItem;
            _button = button;
        }

        public bool Enabled
        {
            get { return _menuItem.Enabled; }
            set
            {
                _menuItem.Enabled = value;
                _button.Enabled = value;
            }
        }

        public bool Checked
        {
            get { return _menuItem.Checked; }
            set
            {
                _menuItem.Checked = value;
                // Set only on a change: the button's CheckedChanged handlers set this property again.
                PropertyInfo property = _button.GetType().GetProperty("Checked", typeof(bool));
                if (property != null && (bool)property.GetValue(_button, null) != value)
                    property.SetValue(_button, value, null);
            }
        }
    }
}
