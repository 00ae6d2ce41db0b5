/*
 * Wraps an MSI.GetEntitlementResponse, the result of the client's getEntitlementDetails, and
 * exposes its entitlement responses as EntitlementResponse wrappers.
 */
using System.Collections.Generic;

namespace CommonLicenseInterfaceWrapper
{
    public class GetEntitlementResponse
    {
        private MSI.GetEntitlementResponse wrapped = new MSI.GetEntitlementResponse();

        static GetEntitlementResponse() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.GetEntitlementResponse(GetEntitlementResponse parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator GetEntitlementResponse(MSI.GetEntitlementResponse parameter)
        {
            return new GetEntitlementResponse() { wrapped = parameter };
        }

        public IEnumerable<EntitlementResponse> entitlementResponseList
        {
            get
            {
                // Each read copies the inner list into new wrappers, so changes to the returned
                // sequence are lost; to change the response, assign a whole sequence.
                var entitlementResponseLists = new List<EntitlementResponse>();

                foreach (var a in wrapped.entitlementResponseList)
                {
                    entitlementResponseLists.Add(a);
                }
                return entitlementResponseLists;
            }
            set
            {
                // The given sequence is enumerated once and each element is unwrapped to its inner
                // object; a null sequence or a null element throws NullReferenceException.
                var borkedEntitlementResponseLists = new List<MSI.EntitlementResponse>();

                foreach (var a in value)
                {
                    borkedEntitlementResponseLists.Add(a);
                }
                wrapped.entitlementResponseList = borkedEntitlementResponseLists;
            }
        }
    }
}
