/*
 * Wraps an MSI.EntitlementResponse, one entry of an entitlement lookup. Its only exposed content
 * is its list of line items, converted to and from LineItem wrappers.
 */
using System.Collections.Generic;

namespace CommonLicenseInterfaceWrapper
{
    public class EntitlementResponse
    {
        private MSI.EntitlementResponse wrapped = new MSI.EntitlementResponse();

        static EntitlementResponse() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.EntitlementResponse(EntitlementResponse parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator EntitlementResponse(MSI.EntitlementResponse parameter)
        {
            return new EntitlementResponse() { wrapped = parameter };
        }

        public IEnumerable<LineItem> lineItemList { 
            get {
                // Builds a fresh list on each read, so changing it does not touch the inner
                // response; a null inner element becomes a wrapper around null.
                var lineItemLists = new List<LineItem>();

                foreach (var a in wrapped.lineItemList)
                {
                    lineItemLists.Add(a);
                }
                return lineItemLists;
            }
            set
            {
                // Each LineItem is unwrapped to its inner object; a null value or a null element
                // throws NullReferenceException.
                var borkedLineItems = new List<MSI.LineItem>();

                foreach (var a in value)
                {
                    borkedLineItems.Add(a);
                }
                wrapped.lineItemList = borkedLineItems;
            }
        }


    }
}
