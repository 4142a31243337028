/*
 * Edits a csEmployees record by reflection: each name in aFields is both a property name and a
 * textbox suffix. Setting EmployeeId loads the record into the textboxes. Save copies the values
 * back, inserts when the id is 0 and updates otherwise. It then reloads the list and closes, or
 * shows the error and stays open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Employees.Controls;

namespace Employees
{
	/// <summary>
	/// Edits one employee (EmployeeId set) or adds a new one, then reloads the list that opened it.
	/// Fields not shown here keep the values loaded from the database.
	/// </summary>
	public class frmEmployeeDetails : Form
	{
		/// <summary>
		/// Each name must match a string property of csEmployees exactly, including case, because
		/// GetProperty is case-sensitive here; that is why "country" stays lowercase.
		/// </summary>
		private static readonly string[] aFields = { "Firstname", "Middlename", "Lastname", "Title", "Addr1", "Addr2", "City",
			"State", "Zip", "country", "HomePhone", "FaxPhone", "EmailAddr", "EmergNotify", "Comments" };

		private csEmployees oEmployee = new csEmployees();
		private ucEmployeeList ucList;
		private TableLayoutPanel tlpFields;
		private CheckBox chkActive;

		public frmEmployeeDetails()
		{
			InitializeComponent();
		}

		public ucEmployeeList EmpList
		{
			set { ucList = value; }
		}

		public long EmployeeId
		{
			set
			{
				oEmployee.EmployeeId = value;
				oEmployee.SelectEmployees();
				foreach (string sField in aFields)
					tlpFields.Controls["txt" + sField].Text = (string)Property(sField).GetValue(oEmployee, null);
				chkActive.Checked = oEmployee.Active;
			}
		}

		private static PropertyInfo Property(string sField)
		{
			return typeof(csEmployees).GetProperty(sField);
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			foreach (string sField in aFields)
				Property(sField).SetValue(oEmployee, tlpFields.Controls["txt" + sField].Text, null);
			oEmployee.Active = chkActive.Checked;
			if (oEmployee.EmployeeId == 0)
				oEmployee.InsertEmployees();
			else
				oEmployee.UpdateEmployees();
			if (oEmployee.ErrorReturn != "")
			{
				MessageBox.Show(oEmployee.ErrorReturn, "Employee");
				return;
			}
			// EmpList must be set before Save, or this line throws.
			ucList.LoadEmployees();
			Close();
		}

		private void InitializeComponent()
		{
			tlpFields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
			foreach (string sField in aFields)
			{
				tlpFields.Controls.Add(new Label { Text = sField, AutoSize = true, Anchor = AnchorStyles.Left });
				tlpFields.Controls.Add(new TextBox { Name = "txt" + sField, Width = 260 });
			}
			chkActive = new CheckBox { Name = "chkActive", Text = "Active" };
			tlpFields.Controls.Add(chkActive, 1, aFields.Length);
			Button cmdSave = new Button { Name = "cmdSave", Text = "Save" };
			Button cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
			cmdSave.Click += new EventHandler(cmdSave_Click);
			FlowLayoutPanel pnButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			pnButtons.Controls.AddRange(new Control[] { cmdCancel, cmdSave });
			Controls.Add(tlpFields);
			Controls.Add(pnButtons);
			AcceptButton = cmdSave;
			CancelButton = cmdCancel;
			ClientSize = new System.Drawing.Size(400, 520);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Employee Details";
		}
	}
}
