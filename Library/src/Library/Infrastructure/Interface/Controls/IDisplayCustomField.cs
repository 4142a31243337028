using System.Windows.Forms;

namespace Library.Infrastructure.Interface.Controls
{
    /// <summary>
    /// Summary description for IDisplayCustomField
    /// </summary>
    public interface IDisplayCustomField
    {
        /// <summary>
        /// Getters only: callers change the labels' contents, not replace the Label objects.
        /// </summary>
        Label FieldName { get; }
        Label FieldValue { get; }
    }
}
