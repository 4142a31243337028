/*
 * Label subclass whose constructor fixes a transparent background, a bold 8.25-point font and
 * black text, so forms need not set them.
 */
namespace Library.Components
{
    using System.Windows.Forms;
    using System.Drawing;

    public sealed class StyledLabel : Label
    {
        public StyledLabel() : base()
        {
            this.BackColor = Color.Transparent;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Black;
        }
    }
}
