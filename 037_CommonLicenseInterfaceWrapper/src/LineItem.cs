/*
 * Wraps an MSI.LineItem, one line of an entitlement. It exposes the activation ID, expiry,
 * permanence and trust flags, the total and available counts, a string dictionary, and the
 * products. Scalar properties and the dictionary forward to the inner object, while the product
 * list is converted element by element on each read and write.
 */
using System.Collections.Generic;

namespace CommonLicenseInterfaceWrapper
{
    public class LineItem
    {

        private MSI.LineItem wrapped = new MSI.LineItem();

        static LineItem() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.LineItem(LineItem parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator LineItem(MSI.LineItem parameter)
        {
            return new LineItem() { wrapped = parameter };
        }

        /// <summary>
        /// Goes to and from the inner object with no conversion loop, unlike the product list
        /// below.
        /// </summary>
        public IDictionary<string, string> dictionary { 
            get => wrapped.dictionary; 
            set => wrapped.dictionary = value; 
        }

        public ICollection<ProductInfo> productInfoList
        {
            get
            {
                // Builds a new list on every read, so adding a product here does not change the
                // line item; null inner elements become wrappers around null.
                var productInfoLists = new List<ProductInfo>();

                foreach (var a in wrapped.productInfoList)
                {
                    productInfoLists.Add(a);
                }
                return productInfoLists;
            }
            set
            {
                // Products are unwrapped to their inner objects; a null collection or a null
                // element throws NullReferenceException.
                var borkedProductInfoLists = new List<MSI.ProductInfo>();

                foreach (var a in value)
                {
                    borkedProductInfoLists.Add(a);
                }
                wrapped.productInfoList = borkedProductInfoLists;
            }
        }
            


        public bool isTrustedType { get => wrapped.isTrustedType; set => wrapped.isTrustedType = value; }
        public string activationId { get => wrapped.activationId; set => wrapped.activationId = value; }
        public string expirationDate { get => wrapped.expirationDate; set => wrapped.expirationDate = value; }
        public bool isPermanent { get => wrapped.isPermanent; set => wrapped.isPermanent = value; }
        /// <summary>
        /// Both counts are plain ints passed through; nothing here checks availableCount against
        /// totalCount.
        /// </summary>
        public int totalCount { get => wrapped.totalCount; set => wrapped.totalCount = value; }
        public int availableCount { get => wrapped.availableCount; set => wrapped.availableCount = value; }

    }
}
