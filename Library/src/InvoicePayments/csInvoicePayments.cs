/*
 * Represents one invoice payment as fields, reads it or lists of payments through stored
 * procedures, and writes it back. Reads go through ExecuteSql, which returns a DataResult; on
 * success its table is kept in Payments, and SelectPayment also copies the first row into the
 * fields. The list methods take Invoice_ID or, for the customer list, Customer_ID, which must be
 * set first. Inserts, updates and deletes build a csData command with the connection string from
 * csGlobal and put any failure in sErrorReturn. The reads do not record errors, except that the
 * customer list returns its DataResult to the caller.
 */
namespace InvoicePayments
{
    #region

    using System;
    using System.Data;
    using TaltaTia;
    using Library.Infrastructure.Enums;
    using Library.Infrastructure.Models;
    using Library.Search;
    using Library.Tools;

    #endregion



    /// <summary>
    ///     Invoice payment data layer
    /// </summary>
    public class csInvoicePayments : SearchDataBase
    {
        /// Private members
        #region Fields

        private DataTable dtPayments;

        /// <summary>
        /// Key of the payment; SelectPayment, UpdatePayments and DeletePayments send it, and
        /// InsertPayments overwrites it with the key read back after the insert.
        /// </summary>
        private long lngPayment_ID;
        private long lngInvoice_ID;
        /// <summary>
        /// Drives the query of SelectAllPaymentsListCustomer and is stored with each insert and
        /// update.
        /// </summary>
        private long lngCustomer_ID;
        /// <summary>
        /// Defaults to DateTime.Today, midnight of the current day, so a payment inserted without
        /// setting DateCreated carries that date.
        /// </summary>
        private DateTime dtDateCreated = DateTime.Today;
        private string strPayment_Type = "";
        private decimal decPayment_Amount;
        private string strCheck_Number = "";
        private string strCC_Name = "";
        private string strCC_Street1 = "";
        private string strCC_Street2 = "";
        private string strCC_City = "";
        private string strCC_State = "";
        private string strCC_Zip = "";
        private string strCC_Country = "";
        private string strCC_Auth_ID = "";
        private string strCC_Number = "";
        private string strCC_Exp_Month = "";
        private string strCC_Exp_Year = "";
        private string strCC_CVV2 = "";
        private string strNotes = "";
        /// <summary>
        /// Stored and loaded like the other fields; no method here acts on its value.
        /// </summary>
        private bool blVoid;
        private string strTransaction_Log = "";
        private decimal decPayment_Applied;
        /// <summary>
        /// Long key written through Convert.ToInt32; kept apart from the int CreditNote_ID, and
        /// both are sent on every insert and update.
        /// </summary>
        private long lngCredit_ID;

        #endregion

        /// Object Instance Members
        #region Properties

        /// <summary>
        ///     gets/sets the Payments DataTable Object
        /// </summary>
        public DataTable Payments
        {
            // Holds the table from whichever select ran last; SelectPayment, SelectAllPayment,
            // SelectAllPaymentsList and SelectAllPaymentsListCustomer each replace it on success.
            get { return dtPayments; }
            set { dtPayments = value; }
        }

        /// <summary>
        ///     gets/sets the Payment_ID
        /// </summary>
        public long Payment_ID
        {
            get { return lngPayment_ID; }
            set { lngPayment_ID = value; }
        }
        /// <summary>
        ///     gets/sets the Invoice_ID
        /// </summary>
        public long Invoice_ID
        {
            get { return lngInvoice_ID; }
            set { lngInvoice_ID = value; }
        }
        /// <summary>
        ///     gets/sets the Customer_ID
        /// </summary>
        public long Customer_ID
        {
            get { return lngCustomer_ID; }
            set { lngCustomer_ID = value; }
        }
        /// <summary>
        ///     gets/sets the DateCreated
        /// </summary>
        public DateTime DateCreated
        {
            get { return dtDateCreated; }
            set { dtDateCreated = value; }
        }
        /// <summary>
        ///     gets/sets the Payment_Type
        /// </summary>
        public string Payment_Type
        {
            get { return strPayment_Type; }
            set { strPayment_Type = value; }
        }
        /// <summary>
        ///     gets/sets the Payment_Amount
        /// </summary>
        public decimal Payment_Amount
        {
            get { return decPayment_Amount; }
            set { decPayment_Amount = value; }
        }
        /// <summary>
        ///     gets/sets the Check_Number
        /// </summary>
        public string Check_Number
        {
            get { return strCheck_Number; }
            set { strCheck_Number = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Name
        /// </summary>
        public string CC_Name
        {
            get { return strCC_Name; }
            set { strCC_Name = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Street1
        /// </summary>
        public string CC_Street1
        {
            get { return strCC_Street1; }
            set { strCC_Street1 = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Street2
        /// </summary>
        public string CC_Street2
        {
            get { return strCC_Street2; }
            set { strCC_Street2 = value; }
        }
        /// <summary>
        ///     gets/sets the CC_City
        /// </summary>
        public string CC_City
        {
            get { return strCC_City; }
            set { strCC_City = value; }
        }
        /// <summary>
        ///     gets/sets the CC_State
        /// </summary>
        public string CC_State
        {
            get { return strCC_State; }
            set { strCC_State = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Zip
        /// </summary>
        public string CC_Zip
        {
            get { return strCC_Zip; }
            set { strCC_Zip = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Country
        /// </summary>
        public string CC_Country
        {
            get { return strCC_Country; }
            set { strCC_Country = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Auth_ID
        /// </summary>
        public string CC_Auth_ID
        {
            get { return strCC_Auth_ID; }
            set { strCC_Auth_ID = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Number
        /// </summary>
        public string CC_Number
        {
            get { return strCC_Number; }
            set { strCC_Number = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Exp_Month
        /// </summary>
        public string CC_Exp_Month
        {
            get { return strCC_Exp_Month; }
            set { strCC_Exp_Month = value; }
        }
        /// <summary>
        ///     gets/sets the CC_Exp_Year
        /// </summary>
        public string CC_Exp_Year
        {
            get { return strCC_Exp_Year; }
            set { strCC_Exp_Year = value; }
        }
        /// <summary>
        ///     gets/sets the CC_CVV2
        /// </summary>
        public string CC_CVV2
        {
            get { return strCC_CVV2; }
            set { strCC_CVV2 = value; }
        }
        /// <summary>
        ///     gets/sets the Notes
        /// </summary>
        public string Notes
        {
            get { return strNotes; }
            set { strNotes = value; }
        }
        /// <summary>
        ///     gets/sets the Void
        /// </summary>
        public bool Void
        {
            get { return blVoid; }
            set { blVoid = value; }
        }
        /// <summary>
        ///     gets/sets the Transaction_Log
        /// </summary>
        public string Transaction_Log
        {
            get { return strTransaction_Log; }
            set { strTransaction_Log = value; }
        }
        /// <summary>
        ///     gets/sets the Payment_Applied
        /// </summary>
        public decimal Payment_Applied
        {
            get { return decPayment_Applied; }
            set { decPayment_Applied = value; }
        }
        /// <summary>
        ///     gets/sets the Credit_ID
        /// </summary>
        public long Credit_ID
        {
            get { return lngCredit_ID; }
            set { lngCredit_ID = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the Credit Note this payment applies to
        /// </summary>
        public int CreditNote_ID { get; set; }

        #endregion

        /// Other Members
        #region SelectPayment

        /// <summary>
        ///     Selects a record
        /// </summary>
        public void SelectPayment()
        {
            // Payment_ID must be set first; it is appended to the procedure name as text.
            string strSQL = "sp_Payments_Select " + Payment_ID;
            DataResult dataResult = ExecuteSql(strSQL);
            // On a query error nothing on this object changes and the message is not kept.
            if (dataResult.ErrorReturn == "")
            {
                // The whole result table is kept, not only the row read into the fields.
                dtPayments = dataResult.DataOut;

                // Payments is already replaced here, so with zero rows it holds an empty table
                // while every field keeps its earlier value.
                if (0 != dtPayments.Rows.Count)
                {
                    DataRow drow = Payments.Rows[0];
                    // Blank text, as a DBNull value prints, skips the column and leaves the field
                    // as it was.
                    if ("" != drow["Payment_ID"].ToString())
                        Payment_ID = Convert.ToInt64(drow["Payment_ID"].ToString());

                    // Because blank columns are skipped, loading into an object used for another
                    // payment can leave that payment's values in fields this row has no value for.
                    if ("" != drow["Invoice_ID"].ToString())
                        Invoice_ID = Convert.ToInt64(drow["Invoice_ID"].ToString());

                    if ("" != drow["Customer_ID"].ToString())
                        Customer_ID = Convert.ToInt64(drow["Customer_ID"].ToString());

                    // The value goes through ToString and back, so it is parsed in the current
                    // culture and its fractions of a second are dropped, since the default format
                    // shows whole seconds.
                    if ("" != drow["DateCreated"].ToString())
                        DateCreated = Convert.ToDateTime(drow["DateCreated"].ToString());

                    if ("" != drow["Payment_Type"].ToString())
                        Payment_Type = drow["Payment_Type"].ToString();

                    if ("" != drow["Payment_Amount"].ToString())
                        Payment_Amount = Convert.ToDecimal(drow["Payment_Amount"].ToString());

                    if ("" != drow["Check_Number"].ToString())
                        Check_Number = drow["Check_Number"].ToString();

                    if ("" != drow["CC_Name"].ToString())
                        CC_Name = drow["CC_Name"].ToString();

                    if ("" != drow["CC_Street1"].ToString())
                        CC_Street1 = drow["CC_Street1"].ToString();

                    if ("" != drow["CC_Street2"].ToString())
                        CC_Street2 = drow["CC_Street2"].ToString();

                    if ("" != drow["CC_City"].ToString())
                        CC_City = drow["CC_City"].ToString();

                    if ("" != drow["CC_State"].ToString())
                        CC_State = drow["CC_State"].ToString();

                    if ("" != drow["CC_Zip"].ToString())
                        CC_Zip = drow["CC_Zip"].ToString();

                    if ("" != drow["CC_Country"].ToString())
                        CC_Country = drow["CC_Country"].ToString();

                    if ("" != drow["CC_Auth_ID"].ToString())
                        CC_Auth_ID = drow["CC_Auth_ID"].ToString();

                    if ("" != drow["CC_Number"].ToString())
                        CC_Number = drow["CC_Number"].ToString();

                    if ("" != drow["CC_Exp_Month"].ToString())
                        CC_Exp_Month = drow["CC_Exp_Month"].ToString();

                    if ("" != drow["CC_Exp_Year"].ToString())
                        CC_Exp_Year = drow["CC_Exp_Year"].ToString();

                    if ("" != drow["CC_CVV2"].ToString())
                        CC_CVV2 = drow["CC_CVV2"].ToString();

                    if ("" != drow["Notes"].ToString())
                        Notes = drow["Notes"].ToString();

                    // Convert.ToBoolean parses True or False text, ignoring case; other text such
                    // as 1 throws FormatException.
                    if ("" != drow["Void"].ToString())
                        Void = Convert.ToBoolean(drow["Void"].ToString());

                    if ("" != drow["Transaction_Log"].ToString())
                        Transaction_Log = drow["Transaction_Log"].ToString();

                    if ("" != drow["Payment_Applied"].ToString())
                        Payment_Applied = Convert.ToDecimal(drow["Payment_Applied"].ToString());

                    if ("" != drow["Credit_ID"].ToString())
                        Credit_ID = Convert.ToInt64(drow["Credit_ID"].ToString());

                    // Stored in an int property, so Convert.ToInt32 throws OverflowException for a
                    // value beyond the Int32 range.
                    if ("" != drow["CreditNote_ID"].ToString())
                        CreditNote_ID = Convert.ToInt32(drow["CreditNote_ID"].ToString());
                } // end if
            } // end if
        } // end Function
        #endregion
        #region SelectAllPayment

        /// <summary>
        ///     Selects all payments of the invoice
        /// </summary>
        public void SelectAllPayment()
        {
            // Invoice_ID must be set first; only the Payments table changes, the single-payment
            // fields stay as they were.
            string strSQL = "sp_Payments_Select_All " + Invoice_ID;
            DataResult dataResult = ExecuteSql(strSQL);
            // Only a successful query replaces Payments; the error text is dropped.
            if (dataResult.ErrorReturn == "")
            {
                dtPayments = dataResult.DataOut;
            } // end if
        } // end Function
        #endregion
        #region SelectAllPaymentsList

        /// <summary>
        ///     Selects all records
        /// </summary>
        public void SelectAllPaymentsList()
        {
            // Same shape as SelectAllPayment but through the list procedure; a failed query leaves
            // Payments as it was.
            string strSQL = "sp_Payments_Select_All_List " + Invoice_ID;
            DataResult dataResult = ExecuteSql(strSQL);
            if (dataResult.ErrorReturn == "")
            {
                dtPayments = dataResult.DataOut;
            } // end if
        } // end Function
        #endregion

        #region SelectAllPaymentsListCustomer

        /// <summary>
        /// Selects all payments on the Customer level, not just Invoice level
        /// </summary>
        public DataResult SelectAllPaymentsListCustomer()
        {
            // Keyed by Customer_ID rather than Invoice_ID; the result is also returned so the
            // caller can read ErrorReturn, which the other selects drop.
            string strSQL = "sp_Payments_Select_All_Customer " + Customer_ID;
            var dataResult = ExecuteSql(strSQL);

            if (dataResult.ErrorReturn == "")
            {
                dtPayments = dataResult.DataOut;
            }

            // Returned even on failure so the error reaches the caller; Payments is then left as
            // it was.
            return dataResult;
        }

        #endregion

        #region UpdatePayments

        /// <summary>
        ///     Updates a record
        /// </summary>
        public void UpdatePayments()
        {
            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            // All fields are sent as parameters, so each must hold its intended value before the
            // call.
            clsData.SetCommandUpdate("sp_Payments_Update");
            // Long fields are narrowed with Convert.ToInt32, which throws OverflowException
            // outside the Int32 range.
            clsData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            clsData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            clsData.SetParameterInt("@Customer_ID", Convert.ToInt32(lngCustomer_ID));
            // dtDateCreated is already a DateTime, so Convert.ToDateTime returns it unchanged.
            clsData.SetParameterDateTime("@DateCreated", Convert.ToDateTime(this.dtDateCreated));
            clsData.SetParameterVarChar("@Payment_Type", strPayment_Type);
            clsData.SetParameterDecimal("@Payment_Amount", Convert.ToDecimal(decPayment_Amount));
            clsData.SetParameterVarChar("@Check_Number", strCheck_Number);
            clsData.SetParameterVarChar("@CC_Name", strCC_Name);
            clsData.SetParameterVarChar("@CC_Street1", strCC_Street1);
            clsData.SetParameterVarChar("@CC_Street2", strCC_Street2);
            clsData.SetParameterVarChar("@CC_City", strCC_City);
            clsData.SetParameterVarChar("@CC_State", strCC_State);
            clsData.SetParameterVarChar("@CC_Zip", strCC_Zip);
            clsData.SetParameterVarChar("@CC_Country", strCC_Country);
            clsData.SetParameterVarChar("@CC_Auth_ID", strCC_Auth_ID);
            clsData.SetParameterVarChar("@CC_Number", strCC_Number);
            clsData.SetParameterVarChar("@CC_Exp_Month", strCC_Exp_Month);
            clsData.SetParameterVarChar("@CC_Exp_Year", strCC_Exp_Year);
            clsData.SetParameterVarChar("@CC_CVV2", strCC_CVV2);
            clsData.SetParameterVarChar("@Notes", strNotes);
            clsData.SetParameterBit("@Void", Convert.ToBoolean(blVoid));
            clsData.SetParameterVarChar("@Transaction_Log", strTransaction_Log);
            clsData.SetParameterDecimal("@Payment_Applied", Convert.ToDecimal(decPayment_Applied));
            clsData.SetParameterInt("@Credit_ID", Convert.ToInt32(lngCredit_ID));
            // CreditNote_ID is already an int and goes in without conversion, next to the narrowed
            // Credit_ID.
            clsData.SetParameterInt("@CreditNote_ID", this.CreditNote_ID);
            // Success or failure shows only in clsData.ErrorReturn, checked next.
            clsData.ExecuteUpdateSQL();

            // sErrorReturn is only assigned on failure; a success leaves whatever it held before.
            if ("" != clsData.ErrorReturn)
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function
        #endregion
        #region DeletePayments

        /// <summary>
        ///     Deletes a record
        /// </summary>
        public void DeletePayments()
        {
            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            // Deletion goes through the update command with only Payment_ID; no other field is
            // read.
            clsData.SetCommandUpdate("sp_Payments_Delete");
            clsData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            clsData.ExecuteUpdateSQL();

            if ("" != clsData.ErrorReturn)
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function
        #endregion
        #region InsertPayments

        /// <summary>
        ///     Inserts a record
        /// </summary>
        public void InsertPayments()
        {
            csGlobal clsGlobal = new csGlobal();
            csData clsData = new csData();
            clsData.ConnVistaDB = clsGlobal.Conn.ToString();
            // Same parameter set as UpdatePayments, sent through the insert command.
            clsData.SetCommandInsert("sp_Payments_Insert");
            // Payment_ID is sent too, yet the field is replaced from InsertID once the command has
            // run.
            clsData.SetParameterInt("@Payment_ID", Convert.ToInt32(lngPayment_ID));
            clsData.SetParameterInt("@Invoice_ID", Convert.ToInt32(lngInvoice_ID));
            clsData.SetParameterInt("@Customer_ID", Convert.ToInt32(lngCustomer_ID));
            clsData.SetParameterDateTime("@DateCreated", Convert.ToDateTime(this.dtDateCreated));
            clsData.SetParameterVarChar("@Payment_Type", strPayment_Type);
            clsData.SetParameterDecimal("@Payment_Amount", Convert.ToDecimal(decPayment_Amount));
            clsData.SetParameterVarChar("@Check_Number", strCheck_Number);
            clsData.SetParameterVarChar("@CC_Name", strCC_Name);
            clsData.SetParameterVarChar("@CC_Street1", strCC_Street1);
            clsData.SetParameterVarChar("@CC_Street2", strCC_Street2);
            clsData.SetParameterVarChar("@CC_City", strCC_City);
            clsData.SetParameterVarChar("@CC_State", strCC_State);
            clsData.SetParameterVarChar("@CC_Zip", strCC_Zip);
            clsData.SetParameterVarChar("@CC_Country", strCC_Country);
            clsData.SetParameterVarChar("@CC_Auth_ID", strCC_Auth_ID);
            clsData.SetParameterVarChar("@CC_Number", strCC_Number);
            clsData.SetParameterVarChar("@CC_Exp_Month", strCC_Exp_Month);
            clsData.SetParameterVarChar("@CC_Exp_Year", strCC_Exp_Year);
            clsData.SetParameterVarChar("@CC_CVV2", strCC_CVV2);
            clsData.SetParameterVarChar("@Notes", strNotes);
            clsData.SetParameterBit("@Void", Convert.ToBoolean(blVoid));
            clsData.SetParameterVarChar("@Transaction_Log", strTransaction_Log);
            clsData.SetParameterDecimal("@Payment_Applied", Convert.ToDecimal(decPayment_Applied));
            clsData.SetParameterInt("@Credit_ID", Convert.ToInt32(lngCredit_ID));
            clsData.SetParameterInt("@CreditNote_ID", this.CreditNote_ID);
            // The outcome is read from ErrorReturn and the new key from InsertID.
            clsData.ExecuteInsertSQL();
            // Payment_ID is taken from InsertID before the error check, whether or not the insert
            // reported an error.
            this.lngPayment_ID = clsData.InsertID;
            if ("" != clsData.ErrorReturn)
                sErrorReturn = clsData.ErrorReturn;
            clsData = null;
        } // end Function
        #endregion
    } // Class
} // Namespace
