/*
 * Wraps invoice, report, summary and payment objects so that each result passes through
 * PrepareResult, where null means the call failed. The main path is PayByInvoice: it loads the
 * invoice and requires the Pending status. It then loads the customer through a CustomerService
 * that uses this service's ThrowException setting. AddPayment inserts a payment for the invoice's
 * balance due, filled from the customer's card and address data. Only after that insert does
 * RecalcInvoice get totals from CalcInvoice, copy them onto the invoice and save it.
 */
using System;
using System.Windows.Forms;
using Customers;
using InvoicePayments;
using InvoiceReports;
using Invoices;
using Library.Tools.Helpers;
using Reporting;

namespace Library.Services
{
    /// <summary>
    /// Invoice lookups, report data, and full payment of pending invoices.
    /// </summary>
    public class InvoiceService : ServiceBase
    {
        #region [ Main Methods ]

        /// <summary>
        /// The flag set here is also handed to the CustomerService created in PayByInvoice, so both
        /// services report failures the same way.
        /// </summary>
        public InvoiceService(bool throwException = false)
        {
            ThrowException = throwException;
        }

        public csInvoice GetInvoice(long invoiceId)
        {
            var cInvoice = new csInvoice
            {
                Invoice_ID = invoiceId,
            };
            cInvoice.SelectInvoices();
            return PrepareResult(cInvoice);
        }

        public csInvoiceDataSet GetInvoiceForPrint(long invoiceId)
        {
            var invSet = new csInvoiceDataSet
                         {
                             Invoice_ID = invoiceId
                         };
            invSet.SelectInvoiceReport();
            return PrepareResult(invSet, "Error Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public csInvoiceSummary GetInvoiceSummaryForPrint()
        {
            var invSummary = new csInvoiceSummary();
            invSummary.GetSomeInvoicesSummary();
            return PrepareResult(invSummary);
        }

        /// <summary>
        /// The same date range feeds either the profit report or the plain summary, chosen by
        /// isProfit.
        /// </summary>
        public csInvoiceSummary GetInvoiceDetailsForPrint(DateTime fromDate, DateTime toDate, bool isProfit)
        {
            var invSummary = new csInvoiceSummary
                            {
                                FromDate = fromDate,
                                ToDate = toDate
                            };
            if (isProfit)
            {
                invSummary.InvoiceProfit();
            }else
            {
                invSummary.InvoiceSummary();
            }
            return PrepareResult(invSummary);
        }

        /// <summary>
        /// Records = "1" limits the search to one row; GetSomeInvoice turns that row into a
        /// csInvoice, or returns null when the search fails.
        /// </summary>
        private csInvoiceSearch SearchSomeInvoice()
        {
            var invoice = new csInvoiceSearch
                          {
                              Records = "1"
                          };
            invoice.SearchInvoice();

            return PrepareResult(invoice);
        }
        public csInvoice GetSomeInvoice()
        {
            var search = SearchSomeInvoice();
            if (search == null)
            {
                return null;
            }
            return search.InvoiceResults.DataTableToSingle<csInvoice>();
        }

        /// <summary>
        /// Pays the whole balance of a "Pending" invoice and then recalculates and saves the
        /// invoice. Returns null if the invoice isn't pending or any step fails.
        /// </summary>
        public csInvoicePayments PayByInvoice(long invoiceId)
        {
            var invoice = GetInvoice(invoiceId);
            if (invoice == null)
            {
                return null;
            }
            // Any status other than the exact string "Pending" stops the payment before anything
            // is written.
            if (invoice.Status != "Pending")
            {
                return null;
            }
            var custId = (long)invoice.Customer_ID;
            // A failed customer load stops the payment, so no payment exists without the customer
            // data needed to fill it.
            var customer = new CustomerService(ThrowException).GetCustomer(custId);
            if (customer == null)
            {
                return null;
            }
            // If the insert fails, null is returned before RecalcInvoice runs, so the invoice
            // record is left unchanged.
            var payment = AddPayment(invoice, customer);
            if (payment == null)
            {
                return null;
            }

            // The result of the recalculation is ignored, so the payment is returned even if
            // updating the invoice fails.
            RecalcInvoice(invoice, customer);
            return payment;
        }

        private csInvoicePayments AddPayment(csInvoice cInvoice, csCustomers cCust)
        {
            // The amount is the balance due as loaded at the start of PayByInvoice, so the invoice
            // is paid in full. DateCreated is today's date with no time part.
            var cPayment = new csInvoicePayments
                           {
                               Invoice_ID = cInvoice.Invoice_ID,
                               Customer_ID = cCust.Customer_ID,
                               DateCreated = DateTime.Today,
                               Payment_Amount = cInvoice.BalanceDue
                           };
            FillPaymentByCustomer(cPayment, cCust);
            cPayment.InsertPayments();
            return PrepareResult(cPayment);
        }
        /// <summary>
        /// Copies the customer's card details and default payment type into the payment. The
        /// billing address is used when Ship_Address_Same is set, otherwise the shipping address.
        /// </summary>
        private void FillPaymentByCustomer(csInvoicePayments cPayment, csCustomers cCust)
        {
            if (cCust.Ship_Address_Same)
            {
                cPayment.CC_Name = cCust.Bill_Name;
                cPayment.CC_Street1 = cCust.Bill_Street1;
                cPayment.CC_Street2 = cCust.Bill_Street2;
                cPayment.CC_City = cCust.Bill_City;
                cPayment.CC_State = cCust.Bill_State;
                cPayment.CC_Zip = cCust.Bill_Zip;
            }
            else
            {
                cPayment.CC_Name = cCust.Ship_Name;
                cPayment.CC_Street1 = cCust.Ship_Street1;
                cPayment.CC_Street2 = cCust.Ship_Street2;
                cPayment.CC_City = cCust.Ship_City;
                cPayment.CC_State = cCust.Ship_State;
                cPayment.CC_Zip = cCust.Ship_Zip;
            }
            cPayment.CC_Number = cCust.CC_Number;
            cPayment.CC_Exp_Month = cCust.CC_Exp_Month;
            cPayment.CC_Exp_Year = cCust.CC_Exp_Year;
            cPayment.CC_CVV2 = cCust.CC_CVV2;
            // The payment type comes from the customer's default, not from a fixed value.
            cPayment.Payment_Type = cCust.Default_Payment_Type;
        }

        /// <summary>
        /// A tax-exempt invoice keeps both tax rates at their defaults. Invoice_ID is set last,
        /// after the shipping and rates.
        /// </summary>
        public csCalcInvoice CalcInvoice(long invoiceId, decimal shipping, double taxRate1, double taxRate2, bool taxExempt)
        {
            var cCalc = new csCalcInvoice
                        {
                            Shipping = shipping
                        };
            if (!taxExempt)
            {
                cCalc.Tax_Rate = taxRate1;
                cCalc.Tax_Rate2 = taxRate2;
            }
            cCalc.Invoice_ID = invoiceId;
            return PrepareResult(cCalc);
        }

        private csInvoice RecalcInvoice(csInvoice invoice, csCustomers customer)
        {
            // The invoice's stored shipping and tax rates are passed back in, while tax exemption
            // comes from the customer rather than the invoice.
            var cCalc = CalcInvoice(invoice.Invoice_ID, invoice.Shipping, invoice.Tax_Rate, invoice.Tax_Rate2,
                                    customer.Tax_Exempt);
            if (cCalc == null)
            {
                return null;
            }
            // The computed totals overwrite the loaded invoice's values in memory before
            // UpdateInvoices saves them.
            invoice.BalanceDue = cCalc.BalanceDue;
            invoice.Total = cCalc.Total;
            invoice.SubTotal = cCalc.SubTotal;
            invoice.Tax = cCalc.Tax;
            invoice.Tax2 = cCalc.Tax2;
            // Any balance above zero keeps the invoice Pending. Zero or a negative balance marks
            // it Paid.
            invoice.Status = (cCalc.BalanceDue > 0 ? "Pending" : "Paid");
            // Date_Updated uses the full current time, unlike the date-only DateCreated on the
            // payment.
            invoice.Date_Updated = DateTime.Now;
            invoice.UpdateInvoices();

            return PrepareResult(invoice);
        }
        #endregion
    }
}
