// Stand-in for DevExpress.XtraEditors.XtraForm (DevExpress WinForms, not served by any package
// registry): a plain Form with the Appearance that frmProductItemQuick sets. A back colour with
// Options.UseBackColor on is given to the form when it loads.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject objAppearance = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return objAppearance; }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (objAppearance.Options.UseBackColor)
            {
                BackColor = objAppearance.BackColor;
            }
            base.OnLoad(e);
        }
    }
}

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private readonly AppearanceOptions objOptions = new AppearanceOptions();

        public Color BackColor { get; set; }

        public AppearanceOptions Options
        {
            get { return objOptions; }
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
    }
}
