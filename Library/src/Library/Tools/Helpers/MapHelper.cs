using System;
using Infragistics.Win.UltraWinGrid;
using Library.Infrastructure.Models;
using Library.Infrastructure.Interface;

namespace Library.Tools.Helpers
{
    /// <summary>
    /// Provides useful methods classes for copying properties from/to on another
    /// </summary>
    public static class MapHelper
    {
        /// <summary>
        /// Copies properties from one <see cref="IVendor"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="IVendor"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="IVendor"/> type variable to which the properties are copied
        /// </param>
        public static void CopyVendor(IVendor from, IVendor to)
        {
            if (from == null || to == null)
            {
                return;
            }

            to.Vendor_ID = from.Vendor_ID;
            to.Terms = from.Terms;
            to.Acct_Number = from.Acct_Number;
            to.Company_Name = from.Company_Name;
            to.First_Name = from.First_Name;
            to.Last_Name = from.Last_Name;
            to.Address = from.Address;
            to.City = from.City;
            to.State = from.State;
            to.Zip = from.Zip;
            to.Country = from.Country;
            to.Phone = from.Phone;
            to.Fax = from.Fax;
            to.email = from.email;
            to.website = from.website;
            to.Contact_Name = from.Contact_Name;
            to.Date_Started = from.Date_Started;
            to.FedTaxNo = from.FedTaxNo;
            to.StateTaxNo = from.StateTaxNo;
            to.LastCrg = from.LastCrg;
            to.AmtLastCrg = from.AmtLastCrg;
            to.LastPayment = from.LastPayment;
            to.AmtLastPayment = from.AmtLastPayment;
            to.CreditLimit = from.CreditLimit;
            to.Comments = from.Comments;
            to.UserID = from.UserID;
        }

        /// <summary>
        /// Copies properties from one <see cref="IBillAndShipInfo"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="IBillAndShipInfo"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="IBillAndShipInfo"/> type variable to which the properties are copied
        /// </param>
        public static void CopyBillAndShipInfo(IBillAndShipInfo from, IBillAndShipInfo to)
        {
            if (from == null || to == null)
            {
                return;
            }

            to.Bill_Name = from.Bill_Name;
            to.Bill_Street1 = from.Bill_Street1;
            to.Bill_Street2 = from.Bill_Street2;
            to.Bill_City = from.Bill_City;
            to.Bill_State = from.Bill_State;
            to.Bill_Zip = from.Bill_Zip;
            to.Bill_Country = from.Bill_Country;
            to.Ship_Address_Same = from.Ship_Address_Same;
            to.Ship_Name = from.Ship_Name;
            to.Ship_Street1 = from.Ship_Street1;
            to.Ship_Street2 = from.Ship_Street2;
            to.Ship_City = from.Ship_City;
            to.Ship_State = from.Ship_State;
            to.Ship_Zip = from.Ship_Zip;
            to.Ship_Country = from.Ship_Country;
        }

        /// <summary>
        /// Copies properties from one <see cref="ISharedCustomerInfo"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="ISharedCustomerInfo"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="ISharedCustomerInfo"/> type variable to which the properties are copied
        /// </param>
        public static void CopySharedCustomerInfo(ISharedCustomerInfo from, ISharedCustomerInfo to)
        {
            if (from == null || to == null)
            {
                return;
            }

            // Billing and shipping fields are copied first, then the customer fields.
            CopyBillAndShipInfo(from, to);
            to.Customer_Name = from.Customer_Name;
            to.Customer_Number = from.Customer_Number;
            to.Customer_Email = from.Customer_Email;
            to.Customer_Phone = from.Customer_Phone;
        }

        /// <summary>
        /// Copies properties from one <see cref="IQuoteItem"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="IQuoteItem"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="IQuoteItem"/> type variable to which the properties are copied
        /// </param>
        public static void CopyQuoteItem(IQuoteItem from, IQuoteItem to)
        {
            if (from == null || to == null)
            {
                return;
            }

            // The shared customer fields are copied first, then the quote's own fields.
            CopySharedCustomerInfo(from, to);

            to.Quote_ID = from.Quote_ID;
            to.Quote_Number = from.Quote_Number;
            to.Quote_Date = from.Quote_Date;
            to.Quote_Notes = from.Quote_Notes;
            to.EmployeeID = from.EmployeeID;
            to.Inhvoice_ID = from.Inhvoice_ID;
            to.Customer_ID = from.Customer_ID;
            to.Date_Created = from.Date_Created;
            to.Date_Updated = from.Date_Updated;
            to.Status = from.Status;
            to.SubTotal = from.SubTotal;
            to.Shipping = from.Shipping;
            to.Tax = from.Tax;
            to.Tax2 = from.Tax2;
            to.BalanceDue = from.BalanceDue;
            to.Total = from.Total;
            to.PO = from.PO;
            to.Terms = from.Terms;
            to.Pay_By = from.Pay_By;
            to.Emailed_On = from.Emailed_On;
            to.Printed_On = from.Printed_On;
            to.Tax_Rate = from.Tax_Rate;
            to.Tax_Rate2 = from.Tax_Rate2;
            to.Template = from.Template;
            to.Print_Due_Date = from.Print_Due_Date;
            to.No_Batch_Print = from.No_Batch_Print;
            to.Recur_Autopay = from.Recur_Autopay;
            to.Valid_Until = from.Valid_Until;
            to.Ship_Option = from.Ship_Option;
            to.Ship_Other = from.Ship_Other;
			to.BillTo_Text = from.BillTo_Text;
			to.ShipTo_Text = from.ShipTo_Text;
			to.Bill_State_Other = from.Bill_State_Other;
			to.Ship_State_Other = from.Ship_State_Other;
        }
		
		/// <summary>
		/// Copies properties from one <see cref="ICalcTotals"/> type variable to another
		/// </summary>
		/// <param name="from">
		/// A <see cref="ICalcTotals"/> type variable containing values of properties
		/// </param>
		/// <param name="to">
		/// A <see cref="ICalcTotals"/> type variable to which the properties are copied
		/// </param>
        public static void CopyCalcTotals(ICalcTotals from, ICalcTotals to)
        {
            if (from == null || to == null)
            {
                return;
            }

            to.BalanceDue = from.BalanceDue;
            to.Shipping = from.Shipping;
            to.SubTotal = from.SubTotal;
            to.Tax = from.Tax;
            to.Tax2 = from.Tax2;
            to.Tax_Rate = from.Tax_Rate;
            to.Tax_Rate2 = from.Tax_Rate2;
            to.Total = from.Total;
        }

        /// <summary>
        /// Copies properties from one <see cref="ICreditNote"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="ICreditNote"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="ICreditNote"/> type variable to which the properties are copied
        /// </param>
        public static void CopyCreditNote(ICreditNote from, ICreditNote to)
        {
            if (from == null || to == null)
            {
                return;
            }

            CopySharedCustomerInfo(from, to);
            // Totals are copied through the ICalcTotals copy, so they are not repeated below.
            CopyCalcTotals(from, to);

            to.CreditNote_ID = from.CreditNote_ID;
            to.CreditNote_Number = from.CreditNote_Number;
            to.CreditNote_Date = from.CreditNote_Date;
            to.CreditNote_Notes = from.CreditNote_Notes;
            to.Date_Created = from.Date_Created;
            to.Date_Updated = from.Date_Updated;
            to.Template = from.Template;
            to.Emailed_On = from.Emailed_On;
            to.Printed_On = from.Printed_On;

            to.Customer_ID = from.Customer_ID;
            to.EmployeeID = from.EmployeeID;
            to.Status = from.Status;
            to.Ship_Option = from.Ship_Option;
            to.Ship_Other = from.Ship_Other;
        }

        /// <summary>
        /// Copies properties from one <see cref="IProductAndProductItemBase"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="IProductAndProductItemBase"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="IProductAndProductItemBase"/> type variable to which the properties are copied
        /// </param>
        public static void CopyProductAndProductItemBase(IProductAndProductItemBase from, IProductAndProductItemBase to)
        {
            if (from == null || to == null)
            {
                return;
            }

            to.Product_ID = from.Product_ID;
            to.Product_Name = from.Product_Name;
            to.Product_Number = from.Product_Number;
            to.SKU = from.SKU;
            to.Description = from.Description;
            to.Price = from.Price;
            to.Cost = from.Cost;
            to.Taxable = from.Taxable;
            to.Taxable2 = from.Taxable2;
        }

        /// <summary>
        /// Copies properties from one <see cref="IProduct"/> type variable to another
        /// </summary>
        /// <param name="from">
        /// A <see cref="IProduct"/> type variable containing values of properties
        /// </param>
        /// <param name="to">
        /// A <see cref="IProduct"/> type variable to which the properties are copied
        /// </param>
        public static void CopyProduct(IProduct from, IProduct to)
        {
            if (from == null || to == null)
            {
                return;
            }

            // Base product fields are copied first; Product_Image is then assigned, and the shown
            // code does not show whether that is a copy or a shared reference.
            CopyProductAndProductItemBase(from, to);

            to.Category_ID = from.Category_ID;
            to.Status = from.Status;
            to.Stock = from.Stock;
            to.Low_Limit = from.Low_Limit;
            to.PriceB = from.PriceB;
            to.PriceC = from.PriceC;
            to.PriceD = from.PriceD;
            to.Shipping = from.Shipping;
            to.Service = from.Service;
            to.Private_Notes = from.Private_Notes;
            to.Bin_Location = from.Bin_Location;

            to.Product_Image = from.Product_Image;
        }

		/// <summary>
		/// Copies properties from one <see cref="IProductItem"/> type variable to another
		/// </summary>
		/// <param name="from">
		/// A <see cref="IProductItem"/> type variable containing values of properties
		/// </param>
		/// <param name="to">
		/// A <see cref="IProductItem"/> type variable to which the properties are copied
		/// </param>
        public static void CopyProductItem(IProductItem from, IProductItem to)
        {
            if (from == null || to == null)
            {
                return;
            }

            CopyProductAndProductItemBase(from, to);

            to.Item_ID = from.Item_ID;
            to.Quantity = from.Quantity;
            to.QuantityHold = from.QuantityHold;
            to.Default_Pricing = from.Default_Pricing;
        }

		/// <summary>
		/// Copies properties from one <see cref="ICreditNoteItem"/> type variable to another
		/// </summary>
		/// <param name="from">
		/// A <see cref="ICreditNoteItem"/> type variable containing values of properties
		/// </param>
		/// <param name="to">
		/// A <see cref="ICreditNoteItem"/> type variable to which the properties are copied
		/// </param>
        public static void CopyCreditNoteItem(ICreditNoteItem from, ICreditNoteItem to)
        {
            if (from == null || to == null)
            {
                return;
            }

            // All product item fields come from CopyProductItem; only the credit note link is
            // added here.
            CopyProductItem(from, to);

            to.CreditNote_ID = from.CreditNote_ID;
        }

		/// <summary>
		/// Copies properties from one <see cref="IInvoiceItem"/> type variable to another
		/// </summary>
		/// <param name="from">
		/// A <see cref="IInvoiceItem"/> type variable containing values of properties
		/// </param>
		/// <param name="to">
		/// A <see cref="IInvoiceItem"/> type variable to which the properties are copied
		/// </param>
        public static void CopyInvoiceItem(IInvoiceItem from, IInvoiceItem to)
        {
            if (from == null || to == null)
            {
                return;
            }

            // Product item fields are copied first, then the invoice-specific fields.
            CopyProductItem(from, to);

            to.Invoice_ID = from.Invoice_ID;
            to.Item_Order = from.Item_Order;
            to.Memo_Item = from.Memo_Item;
            to.EmployeeID = from.EmployeeID;
            to.Bin_Location = from.Bin_Location;
        }

		/// <summary>
		/// Copies properties of the given <see cref="UltraGridRow"/> in a <see cref="IPOItemOrdered"/>
		/// type variable.
		/// </summary>
		/// <param name="row">The<see cref="UltraGridRow"/> whose values are to be getptured</param>
		/// <returns><see cref="IPOItemOrdered"/> type variable, containing values of the given <see cref="UltraGridRow"/></returns>
        public static IPOItemOrdered MapRowToPOItemOrdered(UltraGridRow row)
        {
            var poOrderedItem = new POItemOrdered()
                                    {
                                        PO_Order_Item_ID = Convert.ToInt32(row.Cells[0].Value),
                                        PO_ID = Convert.ToInt32(row.Cells[1].Value),
                                        Product_ID = Convert.ToInt32(row.Cells[2].Value),
                                        Product_Number = Convert.ToString(row.Cells[3].Value),
                                        Product_Name = Convert.ToString(row.Cells[4].Value),
                                        Vendor_Code = Convert.ToString(row.Cells[5].Value),
                                        Quantity = Convert.ToDecimal(row.Cells[6].Value),
                                        Discount = Convert.ToDecimal(row.Cells[7].Value),
                                        Unit_Price = Convert.ToDecimal(row.Cells[8].Value),
                                        SubTotal = Convert.ToDecimal(row.Cells[9].Value),
                                        DiscPercent = Convert.ToBoolean(row.Cells[10].Value),
                                    };

            return poOrderedItem;
        }

		/// <summary>
		/// Copies properties of the given <see cref="UltraGridRow"/> in a <see cref="IPOReceived"/>
		/// type variable.
		/// </summary>
		/// <param name="row">The<see cref="UltraGridRow"/> whose values are to be getptured</param>
		/// <returns><see cref="IPOReceived"/> type variable, containing values of the given <see cref="UltraGridRow"/></returns>
        public static IPOReceived MapRowToPOReceived(UltraGridRow row)
        {
            var poReceivedItem = new POReceived()
                                     {
                                         PO_Receive_Item_ID = Convert.ToInt32(row.Cells[0].Value),
                                         PO_ID = Convert.ToInt32(row.Cells[1].Value),
                                         Product_ID = Convert.ToInt32(row.Cells[2].Value),
                                         Product_Number = Convert.ToString(row.Cells[3].Value),
                                         Vendor_Code = Convert.ToString(row.Cells[4].Value),
                                         Quantity = Convert.ToDecimal(row.Cells[5].Value),
                                         Date_Received = Convert.ToDateTime(row.Cells[6].Value),
                                         Item_Received = Convert.ToBoolean(row.Cells[7].Value)
                                     };

            return poReceivedItem;
        }

		/// <summary>
		/// Copies properties from one <see cref="IPOReceived"/> type variable to another
		/// </summary>
		/// <param name="from">
		/// A <see cref="IPOReceived"/> type variable containing values of properties
		/// </param>
		/// <param name="to">
		/// A <see cref="IPOReceived"/> type variable to which the properties are copied
		/// </param>
        public static void CopyPOReceived(IPOReceived from, IPOReceived to)
        {
            if (from == null || to == null)
            {
                return;
            }

            to.PO_Receive_Item_ID = from.PO_Receive_Item_ID;
            to.PO_ID = from.PO_ID;
            to.Product_ID = from.Product_ID;
            to.Product_Number = from.Product_Number;
            to.Vendor_Code = from.Vendor_Code;
            to.Quantity = from.Quantity;
            to.Date_Received = from.Date_Received;
            to.Item_Received = from.Item_Received;

            // Reference assignment: both objects share the same POItemsReceived value.
            to.POItemsReceived = from.POItemsReceived;
        }

		/// <summary>
		/// Copies properties of the given <see cref="UltraGridRow"/> in a <see cref="IPOReceived"/>
		/// type variable.
		/// </summary>
		/// <param name="row">The<see cref="UltraGridRow"/> whose values are to be getptured</param>
		/// <param name="to">
		/// A <see cref="IPOReceived"/> type variable to which the properties are copied
		/// </param>
        public static void CopyRowToPOReceived(UltraGridRow row, IPOReceived to)
        {
            IPOReceived from = MapRowToPOReceived(row);
            // A grid row holds no received-items collection, so the target keeps its own.
            from.POItemsReceived = to != null ? to.POItemsReceived : null;
            CopyPOReceived(from, to);
        }
    }
}
