/*
 * Builds a customer statement for Customer_ID. It refreshes that customer's aging balances,
 * queries the statement view for the customer's rows, joins custom-field columns for the customer
 * and for each invoice onto the result, and writes the table with its schema as an XML file under
 * the common application data folder. The two public select methods differ only in which statuses
 * they exclude and the file name they pass down. Customer_ID must be set first; on failure the
 * message goes to the inherited sErrorReturn and no file is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Library.Tools;
using Library.Infrastructure.Models;
using Library.Infrastructure.Enums;
using Library.Services;

namespace Customers
{
    public class csCustomerStatement : Library.Search.SearchDataBase
    {
        /// <summary>
        /// Used only to build the empty custom-field column sets; loading the filled values uses a
        /// separate local SettingsService.
        /// </summary>
        private readonly SettingsService _settingsService = new SettingsService(false);
        private long lngCustomer_ID = 0;
        private DataTable dtReportOut;
        /// <summary>
        /// Base query; each public select appends its own Where and Order By clauses to it.
        /// </summary>
        private string sharedSQL = "Select * From [vw_Report_CustomerStatement]";
        private DataSet dsReportOut;

        #region "CallingMethods"

        /// <summary>
        /// Shared by both public selects. The balance refresh runs before the query, so the rows
        /// read come after that update; the XML is written only when the query and the custom-field
        /// join both succeed.
        /// </summary>
        private void SelectCustomerStatementByQuery(string sSQL, string xmlReportName)
        {
            updateBalances();

            Library.Tools.csGlobal cGlobal = new Library.Tools.csGlobal();
            TaltaTia.csData cData = new TaltaTia.csData();
            cData.ConnVistaDB = cGlobal.Conn.ToString();
            cData.SQL = sSQL;
            cData.FillDataTableVistaDB();
            if (cData.ErrorReturn == "")
            {
                this.dtReportOut = cData.DataOut;
                try
                {
                    // An exception here stops the method before the file is written, leaving
                    // ReportOut with the query result and any columns joined before the failure.
                    this.LoadAndJoinCustomFieldsDataToReportOut();
                }
                catch (Exception ex)
                {
                    this.sErrorReturn = ex.Message;
                    return;
                }

                // With the name "CustomerStatement.xml" the file lands in a fixed Data subfolder
                // of the common application data folder; WriteSchema stores the column definitions
                // beside the rows so the table can be read back with its types.
                string xmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                xmlPath = xmlPath + "\\EvraTix\\Data\\" + xmlReportName;
                this.dtReportOut.WriteXml(xmlPath, XmlWriteMode.WriteSchema);

            }
            else
            {
                this.sErrorReturn = cData.ErrorReturn;
            }
            cData = null;
        }

        /// <summary>
        /// Loads the custom fields of each distinct customer and invoice ID into dictionaries keyed
        /// by ID, then joins in this order: the empty invoice and customer field tables on
        /// ReportOut, the filled customer table if present, and the invoice tables matched on the
        /// Invoice_ID column.
        /// </summary>
        private void LoadAndJoinCustomFieldsDataToReportOut()
        {
            SettingsService settingsService = new SettingsService(false);
            Dictionary<long, DataTable> customerCustomFields = new Dictionary<long, DataTable>();
            Dictionary<long, DataTable> invoicesCustomFields = new Dictionary<long, DataTable>();

            List<CustomFieldIdentificatorsGroup> groups = settingsService.GetCustomFieldIdentificatorsGroups(
                Library.Infrastructure.Enums.CustomFieldType.Customer, this.Customer_ID);
            foreach (CustomFieldIdentificatorsGroup row in groups)
            {
                // The ContainsKey checks skip IDs already present: groups (5,10) and (5,11) load
                // customer 5 once and invoices 10 and 11 once each.
                if (!customerCustomFields.ContainsKey(row.Customer_ID))
                {
                    settingsService.LoadAndStoreCustomFields(customerCustomFields, CustomFieldType.Customer, row.Customer_ID);
                }
                if (!invoicesCustomFields.ContainsKey(row.Invoice_ID))
                {
                    settingsService.LoadAndStoreCustomFields(invoicesCustomFields, CustomFieldType.Invoice, row.Invoice_ID);
                }
            }

            // Join Empty Custom Fields
            Library.Tools.Helpers.DataRowHelper.JoinRow(this.ReportOut, this._settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Invoice));
            Library.Tools.Helpers.DataRowHelper.JoinRow(this.ReportOut, this._settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Customer));
            
            // Join filled custom fields
            if (customerCustomFields.ContainsKey(this.Customer_ID))
            {
                // Without an entry for this customer, rows keep only the empty customer columns
                // joined above.
                Library.Tools.Helpers.DataRowHelper.JoinRow(this.dtReportOut, customerCustomFields[this.Customer_ID]);
            }
            Library.Tools.Helpers.DataRowHelper.JoinRows(this.dtReportOut, invoicesCustomFields, "Invoice_ID");
        }

        #endregion

        #region "ReadOnly"

        public long Customer_ID
        {
            get
            {
                return lngCustomer_ID;
            }
            set
            {
                lngCustomer_ID = value;
            }
        }

        public DataTable ReportOut
        {
            get
            {
                return dtReportOut;
            }
            set
            {
                dtReportOut = value;
            }
        }

        #endregion

        /// <summary>
        /// Open items only: rows whose Status is Paid or Void are left out, newest Date first.
        /// </summary>
        public void SelectCustomerStatement()
        {

            string sSQL = sharedSQL
                       + " Where [Customer_ID] = '" + Customer_ID + "'"
                       + " and [Status] <> 'Paid' and [Status] <> 'Void'"
                       + "Order By [Date] Desc;";

            SelectCustomerStatementByQuery(sSQL, "CustomerStatement.xml");
        }

        /// <summary>
        /// Works on its own csCustomers instance for the same Customer_ID; the select call runs
        /// before the update call on that instance.
        /// </summary>
        private void updateBalances()
        {
            csCustomers cCust = new csCustomers();

            cCust.Customer_ID = this.Customer_ID;

            //Get data
            cCust.SelectCustomer30_60_90();

            //Update data
            cCust.UpdateCustomers30_60_90();
        }

        /// <summary>
        /// Like SelectCustomerStatement but keeps Paid rows, dropping only Void, and writes to its
        /// own file name.
        /// </summary>
        public void SelectCustomerStatementAll()
        {
            string sSQL = sharedSQL
                       + " Where [Customer_ID] = '" + Customer_ID + "'"
                       + " and [Status] <> 'Void'"
                       + " Order By [Date] Desc;";

            SelectCustomerStatementByQuery(sSQL, "CustomerStatementAll.xml");
        }
    }
}
