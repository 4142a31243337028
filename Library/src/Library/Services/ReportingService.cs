/*
 * Turns invoices, quotes, credit notes, customer statements, invoice summaries, packing slips and
 * product barcodes into report previews, and runs print-data requests against one sample record of
 * each kind. Each public method fetches its data from a lazily created service and, where needed,
 * looks up a template by name and category. It strips path separators from the document number and
 * hands the data table to frmPrintPreview. An early return on any null result means nothing is
 * shown when the data or the template is missing. The services live as long as this object, so the
 * Update methods set each service's ThrowException flag only inside try and reset it in finally.
 */
using System;
using System.Data;
using Invoices;
using Library.Infrastructure.Enums;
using Library.Infrastructure.Interface;
using Library.Infrastructure.Models;
using Library.Tools;
using Library.Tools.Helpers;
using TaltaTia;
using Products;
using PurchaseOrder;
using Reporting;
using Invoice = Invoices.csInvoice;
using Templates;
using CreditNote = Library.Infrastructure.Models.CreditNote;

namespace Library.Services
{
    public class ReportingService
    {
        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its property is
        /// first read; the created instance is then reused, including any ThrowException setting
        /// left on it.
        /// </summary>
        private CustomerService _customerService;
        private InvoiceService _invoiceService;
        private POService _poService;
        private ProductService _productService;
        private TemplateService _templateService;
        private QuoteService _quoteService;
        private CreditNoteService _creditNoteService;

        private CustomerService CustomerService
        {
            get { return _customerService ?? (_customerService = new CustomerService(false)); }
        }

        private InvoiceService InvoiceService
        {
            get { return _invoiceService ?? (_invoiceService = new InvoiceService(false)); }
        }

        private POService POService
        {
            get { return _poService ?? (_poService = new POService()); }
        }

        private ProductService ProductService
        {
            get { return _productService ?? (_productService = new ProductService()); }
        }

        private TemplateService TemplateService
        {
            get { return _templateService ?? (_templateService = new TemplateService(false)); }
        }

        private QuoteService QuoteService
        {
            get { return _quoteService ?? (_quoteService = new QuoteService()); }
        }

        private CreditNoteService CreditNoteService
        {
            get { return _creditNoteService ?? (_creditNoteService = new CreditNoteService()); }
        }

        /// <summary>
        /// Returns null, not an empty table, when the "Report" category lookup gives nothing, so
        /// callers must check for null.
        /// </summary>
        public DataTable GetTemplates()
        {
            Templates.csTemplates templates = TemplateService.GetTemplatesByCategory("Report");

            if (templates == null)
            {
                return null;
            }

            return templates.Templates;
        }

        /// <summary>
        /// The csTemplates result is returned as ITemplate, so it is null when no "Report" template
        /// has that name.
        /// </summary>
        public ITemplate GetTemplateByName(string name)
        {
            Templates.csTemplates template = TemplateService.GetTemplateByNameAndCategory(name, "Report");

            return template;
        }

        /// <summary>
        /// Loads the invoice by id and does nothing if none is found; otherwise it defers to the
        /// overload below.
        /// </summary>
        public void CreatePaperInvoice(long invoiceId, string invoiceBanner, bool email = false)
        {
            csInvoice invoice = InvoiceService.GetInvoice(invoiceId);

            if (invoice != null)
            {
                CreatePaperInvoice(invoice, invoiceBanner, email);
            }
        }

        /// <summary>
        /// Needs both the invoice's print data and a template matching invoice.Template in the
        /// "Invoice" category; if either is missing, no preview is built. Email details are
        /// attached in every case.
        /// </summary>
        public void CreatePaperInvoice(csInvoice invoice, string invoiceBanner, bool email = false)
        {
            InvoiceReports.csInvoiceDataSet invoiceData = InvoiceService.GetInvoiceForPrint(invoice.Invoice_ID);

            if (invoiceData == null)
            {
                return;
            }

            Templates.csTemplates template = TemplateService.GetTemplateByNameAndCategory(invoice.Template, "Invoice");

            if (template == null)
            {
                return;
            }

            // Both slash kinds are removed, so a number such as "INV/12\3" becomes "INV123" in the
            // report name and in the email details.
            string invoiceNumber =
                invoice.Invoice_Number.Replace("/", "").Replace("\\", "");

            frmPrintPreview preview = new frmPrintPreview();

            preview.LoadReport(template.Template_File_Name, invoiceData.ReportOut, invoiceNumber, invoiceBanner);
            preview.SetEmail(invoice.Customer_Name, invoice.Customer_Email, invoice.Pay_By.ToShortDateString(),
                             invoice.BalanceDue.ToString(), invoiceNumber);

            // In email mode the preview is built but not shown and not stamped. Printed_On is set
            // to today and written back through UpdateInvoices only for a visible print.
            if (!email)
            {
                preview.Show();
                invoice.Printed_On = DateTime.Today;
                invoice.UpdateInvoices();
            }
        }

        /// <summary>
        /// The third argument is true for every type except "Invoices Summary". The layout file is
        /// the type name plus ".repx", so "Invoices Summary" opens "Invoices Summary.repx".
        /// </summary>
        public void CreatePaperInvoiceSummary(string invoiceType, DateTime fromDate, DateTime toDate)
        {
            csInvoiceSummary invoiceSummary =
                InvoiceService.GetInvoiceDetailsForPrint(fromDate, toDate, invoiceType != "Invoices Summary");

            if (invoiceSummary == null)
            {
                return;
            }

            string templateName = invoiceType;
            frmPrintPreview preview = frmPrintPreview.CreateReport(invoiceType + ".repx",
                                                                   invoiceSummary.ReportOut, templateName, "");

            preview.Show();
        }

        /// <summary>
        /// Uses the fixed "Packing Slip.repx" layout rather than a template lookup. The invoice
        /// number supplied by the caller becomes the report name as given, without the slash
        /// stripping used for invoices.
        /// </summary>
        public void CreatePaperPackingSlip(long invoiceId, string invoiceNumber)
        {
            InvoiceReports.csInvoiceDataSet invoiceData = InvoiceService.GetInvoiceForPrint(invoiceId);

            if (invoiceData == null)
            {
                return;
            }

            frmPrintPreview preview = frmPrintPreview.CreateReport("Packing Slip.repx",
                                                                   invoiceData.ReportOut, invoiceNumber, "");
            preview.Show();
        }

        /// <summary>
        /// Looks the customer up first and does nothing for an unknown id.
        /// </summary>
        public void CreatePaperStatement(long customerId, bool setEmail = false, bool isHistory = false)
        {
            Customers.csCustomers customer = CustomerService.GetCustomer(customerId);

            if (customer == null)
            {
                return;
            }

            CreatePaperStatement(customer, setEmail, isHistory);
        }

        /// <summary>
        /// isHistory picks both which statement data is fetched and which layout file is used. With
        /// setEmail the preview is prepared for mailing and not shown.
        /// </summary>
        public void CreatePaperStatement(Customers.csCustomers customer, bool setEmail = false, bool isHistory = false)
        {
            Customers.csCustomerStatement statementData = CustomerService.GetCustomerStatement(customer.Customer_ID, isHistory);

            if (statementData == null)
            {
                return;
            }

            string customerNumber = customer.Customer_Number;
            // A purely numeric customer number gets a "C" prefix, so "1042" becomes "C1042", while
            // "AB12" is left unchanged.
            if (Microsoft.VisualBasic.Information.IsNumeric(customerNumber))
            {
                customerNumber = "C" + customerNumber;
            }

            string templateName = isHistory ? "Customer History.repx" : "Customer Statement.repx";

            // An empty statement opens no preview; the user sees an information box instead,
            // worded for history or for invoices.
            if (statementData.ReportOut.Rows.Count > 0)
            {
                frmPrintPreview preview = frmPrintPreview.CreateReport(templateName, statementData.ReportOut,
                                                                       customerNumber, "");

                if (setEmail)
                {
                    preview.SetEmail(customer.Customer_Name, customer.Contact_Email, DateTime.Today.ToString(),
                                     customer.Cust_Balance.ToString(), customerNumber);
                }
                else
                {
                    preview.Show();
                }

                return;
            }

            string message = isHistory
                                 ? "There are no history to print for this customer."
                                 : "There are no invoices to print for this customer.";
            System.Windows.Forms.MessageBox.Show(message, "Customer Statement",
                                                 System.Windows.Forms.MessageBoxButtons.OK,
                                                 System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Takes product ids as strings and uses the template named "Product Barcode" in the
        /// "Product" category. That template's own name becomes the report name.
        /// </summary>
        public void CreatePaperProductBarcode(System.Collections.Generic.List<string> ids)
        {
            Products.csProducts barcodeData = ProductService.GetProductBarcodeData(ids);

            if (barcodeData == null)
            {
                return;
            }

            Templates.csTemplates template = TemplateService.GetTemplateByNameAndCategory("Product Barcode", "Product");

            if (template == null)
            {
                return;
            }

            string templateName = template.Template_Name;

            frmPrintPreview preview = new frmPrintPreview();
            preview.LoadReport(template.Template_File_Name, barcodeData.Products, templateName, "");
            preview.Show();
        }

        /// <summary>
        /// Quote entry point: fetches the quote's print table and passes it to the shared private
        /// CreatePaper with the "Quote" template category.
        /// </summary>
        public void CreatePaper(Quotes.csQuotes quote, string banner, bool email = false)
        {
            QuoteReports.csQuoteDataSet quoteData = QuoteService.GetQuoteForPrint(quote.Quote_ID);

            if (quoteData == null)
            {
                return;
            }

            CreatePaper(quote, quoteData.ReportOut, "Quote", banner, email);
        }

        /// <summary>
        /// Credit note entry point: same shape as the quote overload, using DataOut and the
        /// "CreditNote" category.
        /// </summary>
        public void CreatePaper(ICreditNote item, string banner, bool email = false)
        {
            DataResult creditNoteData = CreditNoteService.GetCreditNoteForPrint(item.CreditNote_ID);

            if (creditNoteData == null)
            {
                return;
            }

            CreatePaper(item, creditNoteData.DataOut, "CreditNote", banner, email);
        }

        /// <summary>
        /// Shared path for any IPrintable: the template is chosen by item.Template within the given
        /// category, and the number is cleaned of slashes. Email details are filled from the item.
        /// Outside email mode the preview is shown, and the item is stamped printed today and saved
        /// through Update.
        /// </summary>
        private void CreatePaper(IPrintable item, DataTable printData, string templateCategory, string banner,
                                 bool email = false)
        {
            if (printData == null)
            {
                return;
            }

            Templates.csTemplates template = TemplateService.GetTemplateByNameAndCategory(item.Template,
                                                                                           templateCategory);

            if (template == null)
            {
                return;
            }

            string itemNumber = item.GetNumber().Replace("/", "").Replace("\\", "");

            frmPrintPreview preview = frmPrintPreview.CreateReport(template.Template_File_Name, printData, itemNumber,
                                                                   banner);
            preview.SetEmail(item.Customer_Name, item.Customer_Email, item.GetDueDate(), item.BalanceDue.ToString(),
                             itemNumber);

            if (!email)
            {
                preview.Show();
                item.Printed_On = DateTime.Today;
                item.Update();
            }
        }

        /// <summary>
        /// Picks one invoice from the service and requests its print data, discarding the result.
        /// customerId stays 0 when no invoice exists, and the caller then falls back to another
        /// customer.
        /// </summary>
        private void UpdateInvoiceXmlFile(out long customerId)
        {
            customerId = 0;
            InvoiceService.ThrowException = true;
            try
            {
                Invoice invoice = InvoiceService.GetSomeInvoice();
                if (invoice != null)
                {
                    InvoiceService.GetInvoiceForPrint(invoice.Invoice_ID);
                    customerId = invoice.Customer_ID;
                }
            }
            finally
            {
                // Switched back off after a throw too, as the service is reused.
                InvoiceService.ThrowException = false;
            }
        }

        /// <summary>
        /// Runs the invoice step first so its customer can be reused for the statement requests;
        /// only if that step yields 0 is some customer fetched. Both the current statement and the
        /// history variant are requested, then one purchase order's print data is created. Each
        /// service's flag is set only around its own calls.
        /// </summary>
        public void UpdateInvoiceReportXmlFiles()
        {
            long customerId;
            UpdateInvoiceXmlFile(out customerId);

            CustomerService.ThrowException = true;
            try
            {
                // 0 means the invoice step found no invoice.
                if (customerId == 0)
                {
                    Customers.csCustomers customer = CustomerService.GetSomeCustomer();
                    if (customer != null)
                    {
                        customerId = customer.Customer_ID;
                    }
                }
                // Skipped entirely when neither an invoice nor a customer exists.
                if (customerId != 0)
                {
                    CustomerService.GetCustomerStatement(customerId, false);
                    CustomerService.GetCustomerStatement(customerId, true);
                }
            }
            finally
            {
                CustomerService.ThrowException = false;
            }

            POService.ThrowException = true;
            try
            {
                csPO purchaseOrder = POService.GetSomePO();
                if (purchaseOrder != null)
                {
                    purchaseOrder.CreatePrintData();
                }
            }
            finally
            {
                POService.ThrowException = false;
            }
        }

        /// <summary>
        /// Requests the barcode report selection for one sample product, with the product service's
        /// flag set only for this call.
        /// </summary>
        public void UpdateProductBarcodeXmlFile()
        {
            ProductService.ThrowException = true;
            try
            {
                csProducts products = ProductService.GetSomeProduct();
                if (products != null)
                {
                    products.SelectInvoiceProductsBarcodeReport();
                }
            }
            finally
            {
                ProductService.ThrowException = false;
            }
        }

        /// <summary>
        /// Same pattern for quotes: one sample quote has its print data requested, and the result
        /// is discarded.
        /// </summary>
        public void UpdateQuoteReportXmlFile()
        {
            QuoteService.ThrowException = true;
            try
            {
                Quotes.csQuotes quote = QuoteService.GetSomeQuote();
                if (quote != null)
                {
                    QuoteService.GetQuoteForPrint(quote.Quote_ID);
                }
            }
            finally
            {
                QuoteService.ThrowException = false;
            }
        }

        /// <summary>
        /// Runs only the invoice step; the customer id it outputs is not used here.
        /// </summary>
        public void UpdateInvoiceReportXmlFile()
        {
            long dummyCustomerId;
            UpdateInvoiceXmlFile(out dummyCustomerId);
        }

        /// <summary>
        /// Unlike the other Update methods, this one changes no ThrowException flag around its
        /// call.
        /// </summary>
        public void UpdateInvoiceSummaryXmlFile()
        {
            InvoiceService.GetInvoiceSummaryForPrint();
        }

        /// <summary>
        /// Requests both statement variants for one sample customer, independent of any invoice.
        /// </summary>
        public void UpdateCustomerStatementReportXmlFiles()
        {
            CustomerService.ThrowException = true;
            try
            {
                Customers.csCustomers customer = CustomerService.GetSomeCustomer();
                if (customer != null)
                {
                    CustomerService.GetCustomerStatement(customer.Customer_ID, false);
                    CustomerService.GetCustomerStatement(customer.Customer_ID, true);
                }
            }
            finally
            {
                CustomerService.ThrowException = false;
            }
        }

        /// <summary>
        /// Same pattern for credit notes, with the credit note service's flag set only inside the
        /// try.
        /// </summary>
        public void TryUpdateCreditNoteReportXmlFile()
        {
            CreditNoteService.ThrowException = true;
            try
            {
                CreditNote creditNote = CreditNoteService.GetSomeCreditNote();
                if (creditNote != null)
                {
                    CreditNoteService.GetCreditNoteForPrint(creditNote.CreditNote_ID);
                }
            }
            finally
            {
                CreditNoteService.ThrowException = false;
            }
        }

        /// <summary>
        /// Opens a maximized designer on the layout path that PathHelper resolves from the given
        /// name; the bare name is passed alongside it.
        /// </summary>
        public void OpenReportDesigner(string reportFileName)
        {
            frmReportDesigner designer = new frmReportDesigner();
            designer.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            designer.LoadLayout(PathHelper.GetInvoiceReportTemplatePath(reportFileName), reportFileName);
            designer.Show();
        }
    }
}
