/*
 * Pairs a label for a custom field's display name with a label for its value for read-only
 * display; the container constructor takes both labels from an IDisplayCustomField.
 */
using System.Windows.Forms;
using Library.Infrastructure.Interface.Controls;

namespace Library.Tools
{
	public class GroupForDispayCustomField
	{
		#region Ctors

		public GroupForDispayCustomField()
		{
		}

		public GroupForDispayCustomField(IDisplayCustomField container)
			: this(container.FieldName, container.FieldValue)
		{
		}

		public GroupForDispayCustomField(Label name, Label value)
		{
			DisplayNameFieldControl = name;
			ValueFieldControl = value;
		}

		#endregion

		public Label DisplayNameFieldControl { get; set; }
		public Label ValueFieldControl { get; set; }
	}
}
