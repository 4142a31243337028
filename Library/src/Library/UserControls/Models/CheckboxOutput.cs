/*
 * Exposes a wrapped CheckBox's text and checked state as plain properties, with every read and
 * write going straight to the box passed in.
 */
using System.Windows.Forms;

namespace Library.UserControls.Models
{
    public class CheckboxOutput
    {
        private readonly CheckBox _box;
        public string Text
        { 
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public bool Checked {get { return _box.Checked; }
                             set { _box.Checked = value; }
        }

        public CheckboxOutput(CheckBox box)
        {
            _box = box;
        }
    }
}
