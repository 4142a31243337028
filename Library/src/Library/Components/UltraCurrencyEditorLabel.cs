/*
 * Currency editor set up to act as a display-only label: transparent, borderless, read-only and
 * skipped by Tab, so it shows a formatted amount without taking input.
 */
namespace Library.Components
{
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;

    /// <summary>
    /// A lightweight UltraCurrencyEditor.
    /// </summary>
    public sealed class UltraCurrencyEditorLabel : Infragistics.Win.UltraWinEditors.UltraCurrencyEditor
    {
        public UltraCurrencyEditorLabel()
            : base()
        {
            this.BeginInit();
            {
                Appearance appearance1 = new Appearance();
                appearance1.BackColor = System.Drawing.Color.Transparent;
                this.Appearance = appearance1;
                this.BackColor = System.Drawing.Color.Transparent;
                this.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
                this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // The mask allows a minus sign, up to nine integer digits and two decimal places;
                // the space prompt character leaves unfilled positions blank.
                this.MaskInput = "{currency:-9.2}";
                this.PromptChar = ' ';
                this.ReadOnly = true;
                this.TabStop = false;
            }
            this.EndInit();
        }
    }
}
