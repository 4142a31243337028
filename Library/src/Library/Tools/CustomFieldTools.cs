/*
 * Moves custom field definitions and values between a SettingsService and groups of WinForms
 * controls, one group per field. The Fill overloads write fields into the groups in list order,
 * and the Save methods read the groups back and write through the same service. A hidden id text
 * box in each group carries the custom field id from filling to saving, so an empty id box means
 * the group holds no field yet.
 */
using System;
using System.Collections.Generic;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Models;
using Library.Services;
using Library.Infrastructure.Interface.Controls;
using CustomField = Library.Infrastructure.Models.CustomField;

namespace Library.Tools
{
	public static class CustomFieldTools
	{
		/// <summary>
		/// Created once in the static constructor and used for every service call in this class.
		/// </summary>
		private static readonly SettingsService _settingsService;

		static CustomFieldTools()
		{
			_settingsService = new SettingsService();
		}

		#region Common methods

		private static void SetCustomField(CustomFieldAndValue field, System.Windows.Forms.TextBox txtCustomField,
			System.Windows.Forms.Label lblCustomField, System.Windows.Forms.TextBox hdnCustomField)
		{
			hdnCustomField.Text = field.Id.ToString();
			txtCustomField.Text = field.Value;
			txtCustomField.Visible = true;
			lblCustomField.Visible = true;
			lblCustomField.Text = field.DisplayName;
		}

		private static void CheckCustomField(
			int entityId,
			System.Windows.Forms.TextBox txtCustomField,
			System.Windows.Forms.TextBox hdnCustomField)
		{
			// An empty id box means no field was filled into this group, so there is nothing to
			// update.
			if (String.IsNullOrEmpty(hdnCustomField.Text))
			{
				return;
			}
			// int.Parse throws if the id box holds non-numeric text.
			var customFieldId = int.Parse(hdnCustomField.Text);
			_settingsService.UpdateCustomFieldValue(customFieldId, entityId, txtCustomField.Text);
		}

		#endregion

		#region Fill custom fields

		public static void FillCustomFieldsOnForm(CustomFieldType type, int entityId,
			List<GroupForEditCustomField> formFields)
		{
			var fieldsAndValues = _settingsService.GetActiveCustomFieldsAndValues(type, entityId);
			// The loop runs over the service's fields, so formFields must hold at least as many
			// groups as there are active fields, and any extra groups are left untouched. The
			// counter starts at 1, so each index is shifted back by one.
			for (var i = 1; i <= fieldsAndValues.Count; i++)
			{
				var field = fieldsAndValues[i - 1];
				System.Windows.Forms.TextBox txtCustomField = formFields[i - 1].ValueFieldControl;
				System.Windows.Forms.Label lblCustomField = formFields[i - 1].DisplayNameFieldControl;
				System.Windows.Forms.TextBox hdnCustomField = formFields[i - 1].IdFieldControl;
				SetCustomField(field, txtCustomField, lblCustomField, hdnCustomField);
			}
		}

		public static void FillCustomFieldsOnForm(CustomFieldType type, List<CustomField> fields,
												  List<GroupForSetCustomField> formFields)
		{
			// Only fields whose type id equals the enum value are shown; with 5 fields of which 2
			// match, only formFields[0] and formFields[1] are written.
			List<CustomField> filteredFields = fields.FindAll(f => f.CustomFieldTypeId == (int)type);
			for (var i = 0; i < filteredFields.Count; i++)
			{
				CustomField field = filteredFields[i];
				formFields[i].DisplayNameFieldControl.Text = field.FieldDisplayName;
				formFields[i].SelectedFieldControl.Checked = field.IsSelected;
				formFields[i].IdFieldControl.Text = field.CustomFieldId.ToString();
			}
		}

		public static void FillCustomFieldsOnForm(CustomFieldType type, int entityId,
			List<GroupForDispayCustomField> formFields)
		{
			var fieldsAndValues = _settingsService.GetActiveCustomFieldsAndValues(type, entityId);
			for (var i = 0; i < fieldsAndValues.Count; i++)
			{
				var field = fieldsAndValues[i];
				System.Windows.Forms.Label lblCustomField = formFields[i].DisplayNameFieldControl;
				System.Windows.Forms.Label lblCustomFieldValue = formFields[i].ValueFieldControl;
				lblCustomFieldValue.Text = field.Value;
				lblCustomFieldValue.Visible = true;
				lblCustomField.Visible = true;
				lblCustomField.Text = field.DisplayName;
			}
		}

		#endregion

		#region Save methods

		public static void SaveCustomFieldsOnForm(int entityId, List<GroupForEditCustomField> formFields)
		{
			foreach (GroupForEditCustomField field in formFields)
			{
				CheckCustomField(entityId, field.ValueFieldControl, field.IdFieldControl);
			}
		}

		public static void SaveCustomFields(CustomFieldType fieldType, List<GroupForSetCustomField> formFields)
		{
			for (int i = 0; i < formFields.Count; i++)
			{
				System.Windows.Forms.TextBox txtCustomFieldName = formFields[i].DisplayNameFieldControl;
				System.Windows.Forms.CheckBox chkSelected = formFields[i].SelectedFieldControl;
				System.Windows.Forms.TextBox hdnCustomField = formFields[i].IdFieldControl;

				string name = txtCustomFieldName.Text;
				// A checked box with an empty name throws. The message numbers groups from 1, so
				// index 2 reads as Custom Field 3. Groups before this one have already been saved
				// when it throws.
				if (String.IsNullOrEmpty(name) && chkSelected.Checked)
				{
					throw new Exception(
						string.Format("Please enter a value, or de-select the checkbox if {0} Custom Field {1} is not required.",
							fieldType, i+1));
				}

				// With no id, a field is added only if a name was entered, and the new id goes
				// into the box so that a later save updates the field instead of adding it again.
				// With an id, the field is updated even if its name is now empty.
				if (String.IsNullOrEmpty(hdnCustomField.Text))
				{
					if (!String.IsNullOrEmpty(name))
					{
						hdnCustomField.Text = (_settingsService.AddCustomField(name, chkSelected.Checked, fieldType)).ToString();
					}
				}
				else
				{
					var customFieldId = Convert.ToInt32(hdnCustomField.Text);
					_settingsService.UpdateCustomField(customFieldId, name, chkSelected.Checked);
				}
			}
		}

		#endregion

	}
}
