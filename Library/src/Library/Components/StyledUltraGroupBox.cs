/*
 * Group box subclass whose constructor gives it a transparent background and a bold 10-point
 * caption font.
 */
namespace Library.Components
{
    using Infragistics.Win;
    using Infragistics.Win.Misc;

    /// <summary>
    /// A lightweight UltraGroupBox.
    /// </summary>
    public sealed class StyledUltraGroupBox : UltraGroupBox
    {
        public StyledUltraGroupBox()
            : base()
        {
            this.BeginInit();
            this.SuspendLayout();
            {
                Appearance appearance = new Appearance();
                appearance.BackColor = System.Drawing.Color.Transparent;
                appearance.FontData.BoldAsString = "True";
                appearance.FontData.SizeInPoints = 10F;
                this.Appearance = appearance;
            }
            this.EndInit();
            // ResumeLayout(false) defers layout, and the following PerformLayout then runs one
            // pass after initialization has ended.
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
