// Stand-in for Infragistics.Win.UltraWinEditors (not served by any package registry):
// UltraCurrencyEditor, a TextBox whose Value is the amount typed (decimal), and
// UltraControlContainerEditor, a component that holds the control it belongs to. Appearance, mask
// and button settings only hold their values.
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCurrencyEditor : TextBox, ISupportInitialize
    {
        private UIElementBorderStyle eBorderStyle;

        public UltraCurrencyEditor()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            TextAlign = HorizontalAlignment.Right;
        }

        public Appearance Appearance { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public string MaskInput { get; set; }
        public MaskMode MaskDisplayMode { get; set; }
        public char PromptChar { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return eBorderStyle; }
            set
            {
                eBorderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        /// <summary>The amount in the text ("12.50", "$12.50"); 0 when the text is no amount.</summary>
        public decimal Value
        {
            get
            {
                decimal decValue;
                decimal.TryParse(Text, NumberStyles.Currency, CultureInfo.CurrentCulture, out decValue);
                return decValue;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UltraControlContainerEditor : Component, ISupportInitialize
    {
        public UltraControlContainerEditor(IContainer container)
        {
            container.Add(this);
        }

        public Control ContainingControl { get; set; }
        public string Name { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
