/*
 * Holds one credit note row as auto-properties and reads or writes it through
 * SearchDataBase.ExecuteSql and csData commands. Select copies the single result row into this
 * instance through MapHelper. Update and Delete build their parameters from a one-row table made
 * from this object typed as ICreditNote. Each write uses a fresh csData on
 * csGlobal.ConnectionString.
 */
using System;
using Library.Infrastructure.Interface;
using Library.Search;
using Library.Tools;
using Library.Tools.Helpers;
using TaltaTia;

namespace Library.Infrastructure.Models
{
    /// <summary>
    /// One credit note (table CreditNote), read and written through the sp_CreditNote procedures.
    /// </summary>
    public class CreditNote : SearchDataBase, ICreditNote
    {
        /// <summary>
        /// An int here, while CalcCreditNote.CreditNote_ID is a long.
        /// </summary>
        public int CreditNote_ID { get; set; }
        public string CreditNote_Number { get; set; }
        public DateTime CreditNote_Date { get; set; }
        public string CreditNote_Notes { get; set; }
        public DateTime Date_Created { get; set; }
        public DateTime Date_Updated { get; set; }
        public int Customer_ID { get; set; }
        public int EmployeeID { get; set; }
        public string Status { get; set; }
        public double Ship_Option { get; set; }
        public string Ship_Other { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Number { get; set; }
        public string Customer_Email { get; set; }
        public string Customer_Phone { get; set; }
        public string Bill_Name { get; set; }
        public string Bill_Street1 { get; set; }
        public string Bill_Street2 { get; set; }
        public string Bill_City { get; set; }
        public string Bill_State { get; set; }
        public string Bill_Zip { get; set; }
        public string Bill_Country { get; set; }
        public bool Ship_Address_Same { get; set; }
        public string Ship_Name { get; set; }
        public string Ship_Street1 { get; set; }
        public string Ship_Street2 { get; set; }
        public string Ship_City { get; set; }
        public string Ship_State { get; set; }
        public string Ship_Zip { get; set; }
        public string Ship_Country { get; set; }
        public decimal BalanceDue { get; set; }
        public decimal Shipping { get; set; }
        public decimal SubTotal { get; set; }
        public double Tax_Rate { get; set; }
        public double Tax_Rate2 { get; set; }
        public decimal Tax { get; set; }
        public decimal Tax2 { get; set; }
        public decimal Total { get; set; }
        public string Template { get; set; }
        public DateTime? Emailed_On { get; set; }
        public DateTime? Printed_On { get; set; }

        public void Select()
        {
            // CreditNote_ID is appended to the command text; for example, 12 gives
            // "sp_CreditNote_Select 12".
            var result = ExecuteSql("sp_CreditNote_Select " + CreditNote_ID);
            // On error the properties keep their values and sErrorReturn is set. Success leaves
            // sErrorReturn as it was.
            if (result.ErrorReturn != "")
            {
                sErrorReturn = result.ErrorReturn;
                return;
            }
            // Copies into this instance instead of replacing it, so references held by callers see
            // the loaded values.
            MapHelper.CopyCreditNote(result.DataOut.DataTableToSingle<CreditNote>(), this);
        }

        public void Update()
        {
            var clsData = new csData { ConnVistaDB = csGlobal.ConnectionString };
            clsData.SetCommandUpdate("sp_CreditNote_Update");
            clsData.AddParamsFromData(DataRowHelper.ConvertToDataTable<ICreditNote>(this).Rows[0]);
            clsData.ExecuteUpdateSQL();
            // Assigned, not appended: unlike in Select, a successful update replaces any earlier
            // message in sErrorReturn.
            sErrorReturn = clsData.ErrorReturn;
        }

        /// <summary>
        /// Deletes the credit note and its item rows; payments and stock are left to the caller.
        /// </summary>
        public void Delete()
        {
            var clsData = new csData { ConnVistaDB = csGlobal.ConnectionString };
            clsData.SetCommandUpdate("sp_CreditNote_Delete");
            clsData.AddParamsFromData(DataRowHelper.ConvertToDataTable<ICreditNote>(this).Rows[0], true);
            clsData.ExecuteUpdateSQL();
            sErrorReturn = clsData.ErrorReturn;
        }

        /// <summary>
        /// GetNumber and GetDueDate return plain text. The due date is the credit note date itself,
        /// formatted with the current culture's short date pattern.
        /// </summary>
        public string GetNumber()
        {
            return CreditNote_Number;
        }

        public string GetDueDate()
        {
            return CreditNote_Date.ToShortDateString();
        }
    }
}
