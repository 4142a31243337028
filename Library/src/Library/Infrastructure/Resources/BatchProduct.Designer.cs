// Written by hand in the form StronglyTypedResourceBuilder gives, for BatchProduct.resx (the generated file was missing).
namespace Library.Infrastructure.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BatchProduct {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BatchProduct() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Library.Infrastructure.Resources.BatchProduct", typeof(BatchProduct).Assembly);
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
        
        public static string Option_DeleteProduct {
            get {
                return ResourceManager.GetString("Option_DeleteProduct", resourceCulture);
            }
        }
        
        public static string Option_PrintProductBarcode {
            get {
                return ResourceManager.GetString("Option_PrintProductBarcode", resourceCulture);
            }
        }
        
        public static string Option_UpdateProductCategory {
            get {
                return ResourceManager.GetString("Option_UpdateProductCategory", resourceCulture);
            }
        }
    }
}
