// Stand-in for Infragistics.Win.Misc (not served by any package registry): UltraGroupBox,
// UltraButton and UltraDropDownButton on the WinForms GroupBox and Button. Appearance, ButtonStyle
// and ImageSize only hold their values.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public Appearance Appearance { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UltraButton : Button
    {
        public Appearance Appearance { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Size ImageSize { get; set; }
    }

    public class UltraDropDownButton : Button
    {
    }
}
