/*
 * Loads the print data for one invoice, widens it with invoice, customer and product custom-field
 * columns, and saves the result as an XML file with schema. SelectInvoiceReport runs the print
 * procedure through ExecuteSql and keeps the table in ReportOut. It then calls
 * LoadAndJoinCustomFieldsDataToReportOut, which collects custom field tables per id from
 * SettingsService into three dictionaries, adds empty custom field columns for each type and joins
 * the values on the matching key column. A query or join failure goes to sErrorReturn and skips
 * the file.
 */
namespace InvoiceReports
{

    #region

    using System;
    using System.Collections.Generic;
    using System.Data;
    using Library.Infrastructure.Enums;
    using Library.Infrastructure.Models;
    using Library.Search;
    using Library.Services;
    using Library.Tools.Helpers;

    #endregion



    ///Report data set


    public class csInvoiceDataSet : SearchDataBase
    {
        /// Private members
        #region Fields

        private long lngInvoice_ID;

        private DataTable dtReportOut;

        /// <summary>
        /// SettingsService provides access to custom fields logic
        /// </summary>
        private readonly SettingsService _settingsService = new SettingsService(false);

        #endregion

        /// Object Instance Members
        #region Properties

        public long Invoice_ID
        {
            get { return lngInvoice_ID; }
            set { lngInvoice_ID = value; }
        }

        public DataTable ReportOut
        {
            get { return dtReportOut; }
            set { dtReportOut = value; }
        }

        #endregion
        /// Selects a record
        #region SelectInvoiceReport

        public void SelectInvoiceReport()
        {
            string strSQL = "sp_Invoice_Select_Print " + Invoice_ID;
            DataResult dataResult = ExecuteSql(strSQL);
            if (dataResult.ErrorReturn == "")
            {
                // ReportOut is set before the join, so it holds the table even if the join then
                // fails.
                ReportOut = dataResult.DataOut;

                try
                {
                    // A failure while loading or joining custom fields stores the message and
                    // returns before the XML file is written, so any earlier file stays in place.
                    LoadAndJoinCustomFieldsDataToReportOut();
                }
                catch (Exception e)
                {
                    sErrorReturn = e.Message;
                    return;
                }
                // Adding dtReportOut to a new DataSet throws ArgumentException if the table
                // already belongs to another DataSet.
                var saveData = new DataSet { Tables = { dtReportOut } };
                // WriteSchema puts the column types in the file with the rows, so the data reads
                // back typed.
                saveData.WriteXml(
                    System.IO.Path.Combine(PathHelper.EvraTixData, "InvoiceReport.xml"),
                    XmlWriteMode.WriteSchema);
            }
            else
                sErrorReturn = dataResult.ErrorReturn;
        } // end Function

        #endregion

        #region Private methods

        private void LoadAndJoinCustomFieldsDataToReportOut()
        {
            // needed only for storing the data as we don't reload the same data second time if it is now in dictionary already
            var productRows = new Dictionary<long, DataTable>();
            // Keyed by invoice, customer and product id respectively and filled through
            // LoadAndStoreCustomFields.
            var invRows = new Dictionary<long, DataTable>();
            var customerRows = new Dictionary<long, DataTable>();

            var ids = _settingsService.GetCustomFieldIdentificatorsGroups(CustomFieldType.Invoice, Invoice_ID);
            foreach (var identificator in ids)
            {
                if (!invRows.ContainsKey(identificator.Invoice_ID))
                    _settingsService.LoadAndStoreCustomFields(invRows, CustomFieldType.Invoice, identificator.Invoice_ID);

                // Ids of 0 are skipped, so rows without that id get only the empty columns added
                // below.
                if (identificator.Customer_ID!= 0 && !customerRows.ContainsKey(identificator.Customer_ID))
                    _settingsService.LoadAndStoreCustomFields(customerRows, CustomFieldType.Customer, identificator.Customer_ID);

                if (identificator.Product_ID != 0 && !productRows.ContainsKey(identificator.Product_ID))
                    _settingsService.LoadAndStoreCustomFields(productRows, CustomFieldType.Product, identificator.Product_ID);
            }

            // generate empty column for all missing fields

           DataRowHelper.JoinRow(ReportOut,_settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Invoice));
           // Customer and product columns are added the same way, all before JoinRows fills in
           // values.
           DataRowHelper.JoinRow(ReportOut,_settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Customer));
           DataRowHelper.JoinRow(ReportOut, _settingsService.GenerateEmptyCustomFieldsTableInline(CustomFieldType.Product));

            // join it with the report data
            DataRowHelper.JoinRows(dtReportOut, invRows, "Invoice_ID");
            // Report rows are matched on their Customer_ID column against the customer dictionary.
            DataRowHelper.JoinRows(dtReportOut, customerRows, "Customer_ID");
            DataRowHelper.JoinRows(dtReportOut, productRows, "Product_ID");
        }

        #endregion
    } // Class
} // Namespace
