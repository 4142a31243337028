namespace Library.Infrastructure.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CreditNote {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CreditNote() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Library.Infrastructure.Resources.CreditNote", typeof(CreditNote).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AllGrid_Headers_BalanceDue {
            get {
                return ResourceManager.GetString("AllGrid_Headers_BalanceDue", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_CustomerName {
            get {
                return ResourceManager.GetString("AllGrid_Headers_CustomerName", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_CustomerNumber {
            get {
                return ResourceManager.GetString("AllGrid_Headers_CustomerNumber", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_Date {
            get {
                return ResourceManager.GetString("AllGrid_Headers_Date", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_EmailedOn {
            get {
                return ResourceManager.GetString("AllGrid_Headers_EmailedOn", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_Number {
            get {
                return ResourceManager.GetString("AllGrid_Headers_Number", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_Payments {
            get {
                return ResourceManager.GetString("AllGrid_Headers_Payments", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_PrintedOn {
            get {
                return ResourceManager.GetString("AllGrid_Headers_PrintedOn", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_Status {
            get {
                return ResourceManager.GetString("AllGrid_Headers_Status", resourceCulture);
            }
        }
        
        public static string AllGrid_Headers_Total {
            get {
                return ResourceManager.GetString("AllGrid_Headers_Total", resourceCulture);
            }
        }
        
        public static string Delete_Complete {
            get {
                return ResourceManager.GetString("Delete_Complete", resourceCulture);
            }
        }
        
        public static string Delete_Confirmation {
            get {
                return ResourceManager.GetString("Delete_Confirmation", resourceCulture);
            }
        }
        
        public static string Delete_Notification {
            get {
                return ResourceManager.GetString("Delete_Notification", resourceCulture);
            }
        }
        
        public static string Delete_Question {
            get {
                return ResourceManager.GetString("Delete_Question", resourceCulture);
            }
        }
        
        public static string Delete_SelectBefore {
            get {
                return ResourceManager.GetString("Delete_SelectBefore", resourceCulture);
            }
        }
        
        public static string Delete_Title {
            get {
                return ResourceManager.GetString("Delete_Title", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_Price {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_Price", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_ProductName {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_ProductName", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_ProductNumber {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_ProductNumber", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_Quantity {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_Quantity", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_Taxable {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_Taxable", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_Taxable2 {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_Taxable2", resourceCulture);
            }
        }
        
        public static string ItemsGrid_Headers_Total {
            get {
                return ResourceManager.GetString("ItemsGrid_Headers_Total", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_Description {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_Description", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_LineTotal {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_LineTotal", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_Price {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_Price", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_ProductName {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_ProductName", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_Quantity {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_Quantity", resourceCulture);
            }
        }
        
        public static string ItemsResultGrid_Headers_Sku {
            get {
                return ResourceManager.GetString("ItemsResultGrid_Headers_Sku", resourceCulture);
            }
        }
        
        public static string PaymentsGrid_Headers_Notes {
            get {
                return ResourceManager.GetString("PaymentsGrid_Headers_Notes", resourceCulture);
            }
        }
        
        public static string PaymentsGrid_Headers_PaymentAmount {
            get {
                return ResourceManager.GetString("PaymentsGrid_Headers_PaymentAmount", resourceCulture);
            }
        }
        
        public static string PaymentsGrid_Headers_PaymentDate {
            get {
                return ResourceManager.GetString("PaymentsGrid_Headers_PaymentDate", resourceCulture);
            }
        }
        
        public static string PaymentsGrid_Headers_PaymentWhere {
            get {
                return ResourceManager.GetString("PaymentsGrid_Headers_PaymentWhere", resourceCulture);
            }
        }
        
        public static string PayOut_Complete {
            get {
                return ResourceManager.GetString("PayOut_Complete", resourceCulture);
            }
        }
        
        public static string PayOut_NotificationForNotUnusedCR {
            get {
                return ResourceManager.GetString("PayOut_NotificationForNotUnusedCR", resourceCulture);
            }
        }
        
        public static string PayOut_Title {
            get {
                return ResourceManager.GetString("PayOut_Title", resourceCulture);
            }
        }
        
        public static string SaveFirst_Notification {
            get {
                return ResourceManager.GetString("SaveFirst_Notification", resourceCulture);
            }
        }
        
        public static string SearchPanel_ChxApplied_Text {
            get {
                return ResourceManager.GetString("SearchPanel_ChxApplied_Text", resourceCulture);
            }
        }
        
        public static string SearchPanel_ChxUnused_Text {
            get {
                return ResourceManager.GetString("SearchPanel_ChxUnused_Text", resourceCulture);
            }
        }
        
        public static string SearchPanel_ChxVoided_Text {
            get {
                return ResourceManager.GetString("SearchPanel_ChxVoided_Text", resourceCulture);
            }
        }
        
        public static string Void_Complete {
            get {
                return ResourceManager.GetString("Void_Complete", resourceCulture);
            }
        }
        
        public static string Void_Notification {
            get {
                return ResourceManager.GetString("Void_Notification", resourceCulture);
            }
        }
        
        public static string Void_Question {
            get {
                return ResourceManager.GetString("Void_Question", resourceCulture);
            }
        }
        
        public static string Void_Title {
            get {
                return ResourceManager.GetString("Void_Title", resourceCulture);
            }
        }
    }
}
