/*
 * Checks the settings layer against a freshly built test database. It covers stored settings and
 * the credit note counter, payment types and terms, search fields, email hosts, custom fields,
 * backup settings and email bodies. Values are usually written through one object and read back
 * through another or through SettingsService, so each test shows that a save reached the database
 * and did not just stay on the object. Custom fields also pass through CustomFieldTools and
 * DataRowHelper, showing how defined fields become extra report columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Services;
using Library.Tools;
using Library.Tools.Helpers;
using Settings;
using TaltaTia;
using Xunit;

namespace Library.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void J34_SettingsAreSavedAndReadBack_AndTheCreditNoteNumberIncrements()
        {
            TestDb.Create();
            var s = new csSettings();
            s.SelectSettings();
            Assert.Equal("", s.ErrorReturn);
            Assert.Equal("CN", s.CreditNote_Prefix);
            s.Company_Name = "Acme";
            s.Next_Customer_Number = 41;
            s.Tax_shipping = true;
            s.Invoice_Email_Port = 587;
            s.UpdateSettings();
            Assert.Equal("", s.ErrorReturn);

            var svc = new SettingsService(true);
            var read = svc.GetSettings();
            Assert.Equal("Acme", read.Company_Name);
            Assert.Equal(41, read.Next_Customer_Number);
            Assert.True(read.Tax_shipping);
            // Tax_Shipping_Tax2 was read and written back unchanged, so it reads back false.
            Assert.False(read.Tax_Shipping_Tax2);
            Assert.Equal(587, read.Invoice_Email_Port);
            // Each call returns the new counter as text and stores it: two calls give 2 then 3,
            // and the stored Next_CreditNote_Number is then 3.
            Assert.Equal("2", svc.IncrementCreditNoteNumber());
            Assert.Equal("3", svc.IncrementCreditNoteNumber());
            Assert.Equal(3, svc.GetSettings().Next_CreditNote_Number);
        }

        [Fact]
        public void J35_APaymentTypeIsAddedUpdatedListedAndDeleted_AndAFailingCallSetsErrorReturn()
        {
            TestDb.Create();
            new csPaymentTypes { Option_Name = "Cash" }.InsertPaymentTypes();
            new csPaymentTypes { Option_Name = "Check" }.InsertPaymentTypes();
            var all = new csPaymentTypes();
            all.SelectPaymentTypesAll();
            // The id is the first column of the list table.
            Assert.Equal("Payment_ID", all.DataOut.Columns[0].ColumnName);
            Assert.Equal(new[] { "Cash", "Check" }, all.DataOut.Rows.Cast<DataRow>().Select(r => r["Option_Name"].ToString()));

            var id = Convert.ToInt64(all.DataOut.Rows[0]["Payment_ID"]);
            var one = new csPaymentTypes { Payment_ID = id, Option_Name = "Cash on delivery" };
            one.UpdatePaymentTypes();
            var back = new csPaymentTypes { Payment_ID = id };
            back.SelectPaymentTypes();
            Assert.Equal("Cash on delivery", back.Option_Name);

            var del = new csPaymentTypes { Payment_ID = id };
            del.DeletePaymentTypes();
            Assert.Equal("", del.ErrorReturn);
            all.SelectPaymentTypesAll();
            Assert.Equal("Check", all.DataOut.Rows.Cast<DataRow>().Single()["Option_Name"]);

            // Dropping the terms table makes the next select fail. The failure shows up as a
            // non-empty ErrorReturn, not as a thrown exception.
            csData.ExecuteSql(csGlobal.ConnectionString, "DROP TABLE tblPaymentTerms");
            var terms = new csPaymentTerms();
            terms.SelectPaymentTermsAll();
            Assert.NotEqual("", terms.ErrorReturn);
        }

        [Fact]
        public void J35_SearchFieldsAreListedPerTable_AndAnEmailHostIsStoredWithoutAddedQuotes()
        {
            TestDb.Create();
            var fields = new SettingsService(true).GetSearchFields("tblProducts");
            // Only the fields of the named table are listed, in this order.
            Assert.Equal(new[] { "Product_Name", "Product_Number", "SKU" }, fields.Select(f => f.SearchField));
            var field = new csSearchFields { SearchTable = "tblProducts", DisplayAs = "Product Number" };
            // Looking up by table and display name gives back the stored field name.
            field.SelectSearchSettingsField();
            Assert.Equal("Product_Number", field.SearchField);

            // Host 1 exists in a fresh database. It is read first and then renamed, and the values
            // read back must match exactly, with no quotes added.
            var host = new csEmailHosts { EmailHostsID = 1 };
            host.SelectEmailHosts();
            host.EmailHostsName = "Mail";
            host.EmailHostsSMTP = "smtp.example.org";
            host.UpdateEmailHosts();
            var back = new csEmailHosts { EmailHostsID = 1 };
            back.SelectEmailHosts();
            Assert.Equal("Mail", back.EmailHostsName);
            Assert.Equal("smtp.example.org", back.EmailHostsSMTP);
        }

        [Fact]
        public void J36_ACustomFieldIsDefinedFilledAndSaved_AndReadBackAsInlineReportColumns()
        {
            TestDb.Create();
            var svc = new SettingsService(true);
            var define = new GroupForSetCustomField(new CheckBox { Checked = true }, new TextBox { Text = "Colour" }, new TextBox());
            var unused = new GroupForSetCustomField(new CheckBox(), new TextBox(), new TextBox());
            // Only the ticked group with a display name is saved. The unused group gets no id,
            // while the saved one has its new id written into its id box.
            CustomFieldTools.SaveCustomFields(CustomFieldType.Invoice, new List<GroupForSetCustomField> { define, unused });
            Assert.Equal("", unused.IdFieldControl.Text);
            var field = Assert.Single(svc.GetCustomFields());
            Assert.Equal(define.IdFieldControl.Text, field.CustomFieldId.ToString());
            Assert.Equal((int)CustomFieldType.Invoice, field.CustomFieldTypeId);
            Assert.True(field.IsSelected);

            var edit = new GroupForEditCustomField(new TextBox(), new Label(), new TextBox());
            var form = new List<GroupForEditCustomField> { edit };
            // Filling for invoice 7 puts each active invoice field's display name into the edit
            // group.
            CustomFieldTools.FillCustomFieldsOnForm(CustomFieldType.Invoice, 7, form);
            Assert.Equal("Colour", edit.DisplayNameFieldControl.Text);
            edit.ValueFieldControl.Text = "Blue";
            CustomFieldTools.SaveCustomFieldsOnForm(7, form);
            edit.ValueFieldControl.Text = "Red";
            // Saving twice for the same invoice keeps a single value, the last one, as the report
            // below shows.
            CustomFieldTools.SaveCustomFieldsOnForm(7, form);

            var store = new Dictionary<long, DataTable>();
            svc.LoadAndStoreCustomFields(store, CustomFieldType.Invoice, 7);
            var report = new DataTable();
            report.Columns.Add("Invoice_ID", typeof(long));
            report.Rows.Add(7L);
            report.Rows.Add(8L);
            // JoinRows adds the stored custom field columns to each report row by matching
            // Invoice_ID, giving Invoice_ID plus ten added columns. Invoice 8 has no stored
            // values, so its value cell is DBNull.
            DataRowHelper.JoinRows(report, store, "Invoice_ID");
            Assert.Equal(11, report.Columns.Count);
            Assert.Equal("Colour", report.Rows[0]["Invoice_CustomField1_Name"]);
            Assert.Equal("Red", report.Rows[0]["Invoice_CustomField1_Value"]);
            Assert.Equal(DBNull.Value, report.Rows[1]["Invoice_CustomField1_Value"]);
            // An active field is still listed for an invoice that has no value, with an empty
            // string as its value.
            Assert.Equal("", Assert.Single(svc.GetActiveCustomFieldsAndValues(CustomFieldType.Invoice, 8)).Value);
            Assert.Empty(svc.GetActiveCustomFieldsAndValues(CustomFieldType.Customer, 7));

            var shown = new List<GroupForSetCustomField> { new GroupForSetCustomField(new CheckBox(), new TextBox(), new TextBox()) };
            // This overload fills the setting groups from the given field list rather than loading
            // it.
            CustomFieldTools.FillCustomFieldsOnForm(CustomFieldType.Invoice, svc.GetCustomFields(), shown);
            Assert.True(shown[0].SelectedFieldControl.Checked);
            shown[0].SelectedFieldControl.Checked = false;
            // Unticking keeps the definition but makes it inactive, so invoice 7 then lists no
            // active fields.
            CustomFieldTools.SaveCustomFields(CustomFieldType.Invoice, shown);
            Assert.Single(svc.GetCustomFields());
            Assert.Empty(svc.GetActiveCustomFieldsAndValues(CustomFieldType.Invoice, 7));
            shown[0].DisplayNameFieldControl.Text = "";
            shown[0].SelectedFieldControl.Checked = true;
            // A ticked field with an empty display name makes the save throw; Assert.Throws
            // requires exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => CustomFieldTools.SaveCustomFields(CustomFieldType.Invoice, shown));
        }

        [Fact]
        public void J37_BackupSettingsAreSavedAndReadBack_WithTheWhichWeekOptions()
        {
            TestDb.Create();
            var svc = new SettingsService(true);
            var b = svc.GetBackupSettings();
            // A fresh database has backups disabled.
            Assert.Equal((int)FrequencyOptionEnum.Disable, b.FrequencyId);
            b.Location = "/tmp/backups";
            b.FrequencyId = (int)FrequencyOptionEnum.Monthly;
            b.WeekOptionId = (int)WhichWeekOptionEnum.Second;
            b.Day = "Tuesday";
            b.Hour = "3";
            b.Minute = "30";
            b.TimeFormat = "PM";
            svc.UpdateBackupSettings(b);

            var back = svc.GetBackupSettings();
            // Monthly and Second read back as 4 and 2. Hour and minute are stored as text.
            Assert.Equal(new object[] { "/tmp/backups", 4, 2, "Tuesday", "3", "30", "PM" },
                new object[] { back.Location, back.FrequencyId, back.WeekOptionId, back.Day, back.Hour, back.Minute, back.TimeFormat });
            Assert.Equal(new[] { 1, 2, 3 }, svc.GetBackupWhichWeekOptions().Select(w => w.WeekOptionId));
        }

        /// <summary>
        /// A minimal IPrintable with a fixed number and due date, so the email body test knows what
        /// each placeholder must become.
        /// </summary>
        private class Document : IPrintable
        {
            public string Template { get; set; }
            public DateTime? Emailed_On { get; set; }
            public DateTime? Printed_On { get; set; }
            public string Customer_Name { get; set; }
            public string Customer_Email { get; set; }
            public decimal BalanceDue { get; set; }
            public string GetNumber() { return "INV-7"; }
            public string GetDueDate() { return "2026-02-01"; }
            /// <summary>
            /// Update does nothing, so no stored document is touched.
            /// </summary>
            public void Update() { }
        }

        [Fact]
        public void J38_AnEmailBodyHasItsPlaceholdersFilledFromTheDocument()
        {
            TestDb.Create();
            var s = new csSettings();
            s.SelectSettings();
            s.Invoice_Email_Body = "Dear {Customer_Name}, invoice {Invoice_Number} of {Balance_Due} is due {Date_Due}.";
            s.Company_Name = "Acme";
            s.Invoice_Email_From = "bills@acme.test";
            s.Quote_Email_Subject = "Your quote";
            s.UpdateSettings();

            var svc = new SettingsService(true);
            var doc = new Document { Customer_Name = "Ann", BalanceDue = 12.5m };
            // Each brace placeholder is replaced from the document: Customer_Name, GetNumber,
            // BalanceDue printed as 12.5, and GetDueDate.
            Assert.Equal("Dear Ann, invoice INV-7 of 12.5 is due 2026-02-01.", svc.GetEmailBody(ProductItemTypeEnum.Invoice, doc));
            // The quote and credit note bodies were not set here, yet their text holds the type
            // name and the number joined by a non-breaking space.
            Assert.Contains("Quote&nbsp;INV-7", svc.GetEmailBody(ProductItemTypeEnum.Quote, doc));
            Assert.Contains("Credit Note&nbsp;INV-7", svc.GetEmailBody(ProductItemTypeEnum.CreditNote, doc));
            // A null document gives an empty body.
            Assert.Equal("", svc.GetEmailBody(ProductItemTypeEnum.Invoice, null));

            // The quote's email settings take the subject from the quote setting, while the
            // reply-to and sender name come from the invoice sender address and the company name.
            var mail = svc.GetEmailSettings(ProductItemTypeEnum.Quote);
            Assert.Equal("Your quote", mail.sSubject);
            Assert.Equal("bills@acme.test", mail.sEmailReplyTo);
            Assert.Equal("Acme", mail.sEmailFromName);
        }
    }
}
