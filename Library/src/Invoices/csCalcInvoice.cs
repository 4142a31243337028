/*
 * Works out an invoice's subtotal, two taxes, total and balance due from one row of item and
 * payment totals plus the shop settings. Shipping, Tax_Rate and Tax_Rate2 must be set before
 * Invoice_ID, because assigning Invoice_ID is what runs the calculation. Changing those inputs
 * later has no effect until Invoice_ID is set again. The result properties are also settable, and
 * any later calculation overwrites them.
 */
using System.Data;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Search;
using Library.Tools.Helpers;
using Settings;

namespace Invoices
{
    /// <summary>
    /// Totals of one invoice from its items and payments. Shipping and the tax rates are set
    /// first; setting Invoice_ID runs the calculation, with the shipping tax rules of the settings.
    /// </summary>
    public class csCalcInvoice : SearchDataBase, ICalcInvoice
    {
        long lngInvoice_ID;
        decimal decShipping;
        double dblTax_Rate;
        double dblTax_Rate2;
        decimal decSubTotal;
        decimal decTax;
        decimal decTax2;
        decimal decTotal;
        decimal decBalanceDue;
        decimal decPayments;

        #region "Properties"
        public long Invoice_ID
        {
            get { return lngInvoice_ID; }
            set
            {
                lngInvoice_ID = value;
                CalcInvoice();
            }
        }

        public decimal Shipping { get { return decShipping; } set { decShipping = value; } }
        public double Tax_Rate { get { return dblTax_Rate; } set { dblTax_Rate = value; } }
        public double Tax_Rate2 { get { return dblTax_Rate2; } set { dblTax_Rate2 = value; } }
        public decimal SubTotal { get { return decSubTotal; } set { decSubTotal = value; } }
        public decimal Tax { get { return decTax; } set { decTax = value; } }
        public decimal Tax2 { get { return decTax2; } set { decTax2 = value; } }
        public decimal Total { get { return decTotal; } set { decTotal = value; } }
        public decimal BalanceDue { get { return decBalanceDue; } set { decBalanceDue = value; } }
        public decimal Payments { get { return decPayments; } set { decPayments = value; } }
        #endregion

        /// <summary>
        /// On any error the earlier results stay, and both messages are joined into sErrorReturn.
        /// The settings are read fresh on every calculation.
        /// </summary>
        private void CalcInvoice()
        {
            DataResult dataResult = ExecuteSql("sp_Invoice_InvoiceItem_Totals " + lngInvoice_ID);
            csSettings cSettings = new csSettings();
            cSettings.SelectSettings();
            if (dataResult.ErrorReturn != "" || cSettings.ErrorReturn != "")
            {
                sErrorReturn = dataResult.ErrorReturn + cSettings.ErrorReturn;
                return;
            }

            // Expects the totals procedure to return at least one row; only the first row is used.
            DataRow dr = dataResult.DataOut.Rows[0];
            decSubTotal = DecimalHelper.ToCurrency(dr["ItemsTotal"]);
            decimal decItemsTax = DecimalHelper.ToCurrency(dr["ItemsTotalTax1"]);
            decimal decItemsTax2 = DecimalHelper.ToCurrency(dr["ItemsTotalTax2"]);
            decPayments = DecimalHelper.ToCurrency(dr["PaymentTotal"]);

            // Shipping joins the first tax base only when Tax_shipping is on. For example,
            // ItemsTotalTax1 100 and Shipping 10 give a base of 110, or 100 with the setting off.
            decTax = DecimalHelper.ComputeDiscount(decItemsTax + (cSettings.Tax_shipping ? decShipping : 0), dblTax_Rate);
            // With Apply_Tax2_Tax1 the second tax is charged on the first tax as well.
            decTax2 = DecimalHelper.ComputeDiscount(decItemsTax2 + (cSettings.Tax_Shipping_Tax2 ? decShipping : 0)
                + (cSettings.Apply_Tax2_Tax1 ? decTax : 0), dblTax_Rate2);
            // Example: SubTotal 100, Shipping 10, Tax 8.80 and Tax2 0 give a Total of 118.80. With
            // Payments of 50, BalanceDue is 68.80, and it goes negative when payments exceed the
            // total.
            decTotal = decSubTotal + decShipping + decTax + decTax2;
            decBalanceDue = decTotal - decPayments;
        }
    }
}
