/*
 * Reads a tab-separated customer file into a DataTable whose columns come from the header line,
 * then writes customers one at a time through a shared csCustomers object. Setting FileLocation
 * parses the file at once, and any read error goes to ErrorReturn. Each customer goes through
 * SetCustomer to reset its fields, SetField for each column value, and then FinalizeCustomer.
 * FinalizeCustomer inserts when no existing ID was found and updates otherwise. New customers take
 * their number from the settings prefix and counter, which is then advanced.
 */
using System;
using System.Data;
using System.IO;
using Customers;
using Settings;

namespace ImportCustomers
{
    public class csImportCustomers
    {
        csSettings cSettings = new csSettings();
        /// <summary>
        /// Carries one customer's values across the SetCustomer, SetField and FinalizeCustomer
        /// calls; the same instance is reused for every customer.
        /// </summary>
        csCustomers cCust = new csCustomers();

        private DataTable dtCustomers = new DataTable("Customers");
        private string sFileLocation = "";
        private string sErrorReturn = "";

        /// <summary>
        /// Setting the path parses the file at once, replacing the columns and rows of any file
        /// set before.
        /// </summary>
        public string FileLocation
        {
            set
            {
                this.sFileLocation = value;
                // The returned table is not used here; callers read it through Customers.
                getUploadedFileData();
            }
            get
            {
                return this.sFileLocation;
            }
        }

        public DataTable Customers
        {
            get {
                return this.dtCustomers;
            }
        }

        public string ErrorReturn
        {
            get { return sErrorReturn; }
        }

        /// <summary>
        /// The first line gives one column per tab-separated name, taken as written; each later
        /// line becomes one row, filled by position.
        /// </summary>
        private DataTable getUploadedFileData()
        {
            char[] delimiter = { '\t' };
            String thisLine;
            String[] sFields;

            sErrorReturn = "";
            // Reset drops the columns and rows of an earlier file so the new header can add its
            // own columns without name clashes.
            dtCustomers.Reset();
            try
            {
                using (StreamReader reader = new StreamReader(sFileLocation))
                {
                    if ((thisLine = reader.ReadLine()) != null)
                    {
                        sFields = thisLine.Split(delimiter);
                        foreach (String sField in sFields)
                        {
                            dtCustomers.Columns.Add(sField);
                        }
                    }
                    else
                    {
                        // An empty file lands in the catch below, leaving ErrorReturn set and the
                        // table with no columns.
                        throw new ApplicationException("The data provided is not in a valid format.");
                    }
                    while ((thisLine = reader.ReadLine()) != null)
                    {

                        DataRow thisRow = dtCustomers.NewRow();
                        sFields = thisLine.Split(delimiter);
                        int i = 0;
                        // With a three-column header, the line "A\tB" leaves the third column
                        // DBNull, while "A\tB\tC\tD" throws at index 3; that ends the read and
                        // keeps the rows added before it.
                        foreach (String sField in sFields)
                        {
                            thisRow[i] = sField;
                            i++;
                        }
                        dtCustomers.Rows.Add(thisRow);
                    }
                }
            }
            catch (Exception e)
            {
                // The caller finds the error in ErrorReturn, beside a partly filled or empty table.
                sErrorReturn = e.Message;
                // The message also goes to the console, and the method still returns the table.
                Console.WriteLine(e.Message);
            }

            return dtCustomers;
        }

        private bool ProcessImport()
        {
            return true;
        }

        /// <summary>
        /// Sets the ID to 0 so FinalizeCustomer inserts unless a CustomerNumber field finds an
        /// existing customer. Properties not reset here, such as Default_Pricing, keep the previous
        /// customer's value.
        /// </summary>
        public void SetCustomer()
        {
            if (cCust == null)
            {
                cCust = new csCustomers();
            }

            cCust.Customer_ID = 0;
            cCust.Customer_Number = "";
            cCust.Customer_Name = "";

            cCust.Bill_Name = "";
            cCust.Bill_Street1 = "";
            cCust.Bill_Street2 = "";
            cCust.Bill_City = "";
            cCust.Bill_State = "";
            cCust.Bill_Zip = "";
            cCust.Bill_Country = "";

            cCust.Ship_Name = "";
            cCust.Ship_Street1 = "";
            cCust.Ship_Street2 = "";
            cCust.Ship_City = "";
            cCust.Ship_State = "";
            cCust.Ship_Zip = "";
            cCust.Ship_Country = "";

            cCust.CC_Name = "";
            cCust.CC_Number = "";
            cCust.CC_Exp_Month = "";
            cCust.CC_Exp_Year = "";

            cCust.Contact_Name = "";
            cCust.Contact_Phone1 = "";
            cCust.Contact_Phone2 = "";
            cCust.Contact_Fax = "";
            cCust.Contact_Email = "";
            cCust.Contact_Title = "";

            cCust.Customer_Notes = "";
        }

        /// <summary>
        /// For a new customer the settings are reloaded first so the counter is current. With a
        /// prefix "C" and counter 1005 the number is "C1005", and 1006 is saved before the insert
        /// runs. Any number set from the file is replaced in this branch.
        /// </summary>
        public void FinalizeCustomer()
        {
            if (cCust.Customer_ID == 0)
            {
                cSettings.SelectSettings();
                cCust.Customer_Number = cSettings.Customer_Prefix + cSettings.Next_Customer_Number.ToString();
                cSettings.Next_Customer_Number += 1;
                cSettings.UpdateSettings();
                cCust.InsertCustomers();
            }
            else
            {
                cCust.UpdateCustomers();
            }
        }

        /// <summary>
        /// Field names are trimmed and then matched exactly, case included; an unmatched name
        /// changes nothing. A CustomerNumber value also looks up the customer's ID, which decides
        /// between insert and update in FinalizeCustomer.
        /// </summary>
        public void SetField(string sField, String sData)
        {
            if (sField.Trim() == "CustomerNumber")
            {
                cCust.Customer_Number = sData;
                cCust.GetCustomerID();
            }
            if (sField.Trim() == "CustomerName")
            {
                cCust.Customer_Name = sData;
            }
            if (sField.Trim() == "BillToName")
            {
                cCust.Bill_Name = sData;
            }
            if (sField.Trim() == "BillToStreet1")
            {
                cCust.Bill_Street1 = sData;
            }
            if (sField.Trim() == "BillToStreet2")
            {
                cCust.Bill_Street2 = sData;
            }
            if (sField.Trim() == "BillToCity")
            {
                cCust.Bill_City = sData;
            }
            if (sField.Trim() == "BillToState")
            {
                cCust.Bill_State = sData;
            }
            if (sField.Trim() == "BillToZip")
            {
                cCust.Bill_Zip = sData;
            }
            if (sField.Trim() == "BillToCountry")
            {
                cCust.Bill_Country = sData;
            }
            if (sField.Trim() == "ShipToName")
            {
                cCust.Ship_Name = sData;
            }
            if (sField.Trim() == "ShipToStreet1")
            {
                cCust.Ship_Street1 = sData;
            }
            if (sField.Trim() == "ShipToStreet2")
            {
                cCust.Ship_Street2 = sData;
            }
            if (sField.Trim() == "ShipToCity")
            {
                cCust.Ship_City = sData;
            }
            if (sField.Trim() == "ShipToState")
            {
                cCust.Ship_State = sData;
            }
            if (sField.Trim() == "ShipToZip")
            {
                cCust.Ship_Zip = sData;
            }
            if (sField.Trim() == "ShipToCountry")
            {
                cCust.Ship_Country = sData;
            }
            if (sField.Trim() == "CCName")
            {
                cCust.CC_Name = sData;
            }
            if (sField.Trim() == "CCNumber")
            {
                cCust.CC_Number = sData;
            }
            if (sField.Trim() == "CCExpMonth")
            {
                cCust.CC_Exp_Month = sData;
            }
            if (sField.Trim() == "CCExpYear")
            {
                cCust.CC_Exp_Year = sData;
            }
            if (sField.Trim() == "ContactName")
            {
                cCust.Contact_Name = sData;
            }
            if (sField.Trim() == "ContactPhone")
            {
                cCust.Contact_Phone1 = sData;
            }
            if (sField.Trim() == "ContactPhone2")
            {
                cCust.Contact_Phone2 = sData;
            }
            if (sField.Trim() == "ContactFax")
            {
                cCust.Contact_Fax = sData;
            }
            if (sField.Trim() == "ContactEmail")
            {
                cCust.Contact_Email = sData;
            }
            if (sField.Trim() == "ContactTitle")
            {
                cCust.Contact_Title = sData;
            }
            if (sField.Trim() == "CustomerNotes")
            {
                cCust.Customer_Notes = sData;
            }
            // Runs on every call, so an empty pricing level becomes "A" once any field is set.
            if (cCust.Default_Pricing.ToString() == "")
                cCust.Default_Pricing = "A";
        }
    }
}
