/*
 * Edits or adds one payment type. Setting Payment_ID loads that type's name into the text box.
 * Save inserts while the id is still 0 and updates otherwise.
 */
using System;
using System.Windows.Forms;
using Settings.Controls;

namespace Settings.Forms
{
	/// <summary>
	/// Edits one payment type (Payment_ID set) or adds a new one, then reloads the list that opened it.
	/// </summary>
	public class frmPaymentTypes : Form
	{
		private long lngPayment_ID = 0;
		private ucPaymentTypes ucList;
		private TextBox txtOption_Name;
		private Button cmdSave;
		private Button cmdCancel;

		public frmPaymentTypes()
		{
			InitializeComponent();
		}

		public ucPaymentTypes PaymentTypes
		{
			set { ucList = value; }
		}

		public long Payment_ID
		{
			set
			{
				lngPayment_ID = value;
				csPaymentTypes oPaymentTypes = new csPaymentTypes();
				oPaymentTypes.Payment_ID = value;
				oPaymentTypes.SelectPaymentTypes();
				txtOption_Name.Text = oPaymentTypes.Option_Name;
			}
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			csPaymentTypes oPaymentTypes = new csPaymentTypes();
			oPaymentTypes.Payment_ID = lngPayment_ID;
			oPaymentTypes.Option_Name = txtOption_Name.Text;
			if (lngPayment_ID == 0) {
				oPaymentTypes.InsertPaymentTypes();
			} else {
				oPaymentTypes.UpdatePaymentTypes();
			}
			// On an error the form stays open with the typed name, so the user can retry or
			// cancel.
			if (oPaymentTypes.ErrorReturn != "") {
				MessageBox.Show(oPaymentTypes.ErrorReturn, "Payment Types");
				return;
			}
			// PaymentTypes must be set before a successful Save, since the list is reloaded
			// through it here.
			ucList.LoadPaymentTypes();
			Close();
		}

		private void InitializeComponent()
		{
			Label lblOption_Name = new Label { Text = "Payment Type", Location = new System.Drawing.Point(12, 15), AutoSize = true };
			txtOption_Name = new TextBox { Name = "txtOption_Name", Location = new System.Drawing.Point(110, 12), Width = 200 };
			cmdSave = new Button { Name = "cmdSave", Text = "Save", Location = new System.Drawing.Point(154, 45) };
			cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", Location = new System.Drawing.Point(235, 45), DialogResult = DialogResult.Cancel };
			cmdSave.Click += new EventHandler(cmdSave_Click);
			Controls.AddRange(new Control[] { lblOption_Name, txtOption_Name, cmdSave, cmdCancel });
			AcceptButton = cmdSave;
			CancelButton = cmdCancel;
			ClientSize = new System.Drawing.Size(322, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Payment Type";
		}
	}
}
