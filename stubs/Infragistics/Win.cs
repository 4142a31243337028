// Stand-in for the shared types of the Infragistics WinForms controls (Infragistics.Win,
// Infragistics.Win.UltraWinMaskedEdit, Infragistics.Shared; not served by any package registry).
// Only the members that Library calls. Appearance and its enums only hold the values set.
using System.Drawing;

namespace Infragistics.Win
{
    public class Appearance
    {
        private readonly FontData objFontData = new FontData();

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get; set; }
        public object Image { get; set; }

        public FontData FontData
        {
            get { return objFontData; }
        }
    }

    public class FontData
    {
        public string BoldAsString { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
    }

    /// <summary>What a grid column needs from the list it picks its values from (UltraCombo).</summary>
    public interface IValueList
    {
        object DataSource { get; }
        string DisplayMember { get; }
        string ValueMember { get; }

        /// <summary>The text the list shows for a value.</summary>
        string GetText(object value);

        /// <summary>The value of the item showing a text.</summary>
        object GetValue(string text);
    }

    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }
    public enum UIElementButtonStyle { Default, Flat, WindowsXPCommandButton }
    public enum GradientStyle { Default, Vertical, Horizontal, Elliptical }
    public enum GradientAlignment { Default, Element }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum EmbeddableElementDisplayStyle { Default, OfficeXP }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Default, Raw }
}

namespace Infragistics.Shared
{
    /// <summary>An item of a keyed collection (grid columns are found by Key).</summary>
    public abstract class KeyedSubObjectBase
    {
        public string Key { get; internal set; }
    }
}
