/*
 * Wraps an MSI.ProductInfo holding a product name and version as listed on a LineItem; both
 * properties read and write the inner object.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class ProductInfo
    {
        private MSI.ProductInfo wrapped = new MSI.ProductInfo();

        static ProductInfo() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.ProductInfo(ProductInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator ProductInfo(MSI.ProductInfo parameter)
        {
            // Wraps the given object as it is; a null parameter gives a wrapper whose properties
            // throw.
            return new ProductInfo() { wrapped = parameter };
        }

        public string productName { get => wrapped.productName; set => wrapped.productName = value; }
        

        public string productVersion { get => wrapped.productVersion; set => wrapped.productVersion = value; }
        
    }
}
