/*
 * Holds one editable custom field's controls: a value text box, a name label, and a text box
 * carrying the field id from filling to saving.
 */
using System.Windows.Forms;

namespace Library.Tools
{
	public class GroupForEditCustomField
	{
		#region Ctors

		public GroupForEditCustomField()
		{
		}

		public GroupForEditCustomField(TextBox value, Label name, TextBox id)
		{
			ValueFieldControl = value;
			DisplayNameFieldControl = name;
			IdFieldControl = id;
		}

		#endregion

		public TextBox ValueFieldControl { get; set; }
		public Label DisplayNameFieldControl { get; set; }
		public TextBox IdFieldControl { get; set; }
	}
}
