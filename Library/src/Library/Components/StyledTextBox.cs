/*
 * TextBox subclass whose constructor presets a white background, a flat single border and a
 * 10-point regular font.
 */
namespace Library.Components
{
    using System.Drawing;
    using System.Windows.Forms;

    public sealed class StyledTextBox : TextBox
    {
        public StyledTextBox() : base()
        {
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        }
    }
}
