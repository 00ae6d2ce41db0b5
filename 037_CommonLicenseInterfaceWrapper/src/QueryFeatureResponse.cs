/*
 * Wraps an MSI.QueryFeatureResponse, the result of queryFeatures and queryFeaturesFromResponse,
 * exposing the properties of each feature found and a string dictionary.
 */
using System.Collections.Generic;

namespace CommonLicenseInterfaceWrapper
{
    public class QueryFeatureResponse
    {
        private MSI.QueryFeatureResponse wrapped = new MSI.QueryFeatureResponse();

        static QueryFeatureResponse() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.QueryFeatureResponse(QueryFeatureResponse parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator QueryFeatureResponse(MSI.QueryFeatureResponse parameter)
        {
            return new QueryFeatureResponse() { wrapped = parameter };
        }

        public ICollection<FeatureProperties> featurePropertiesList {
            get
            {
                // Every read builds a new collection of wrappers over the inner items, so edits to
                // a FeatureProperties reach the response, but adding or removing items does not.
                var featuredpropertiesLists = new List<FeatureProperties>();

                foreach (var a in wrapped.featurePropertiesList)
                {
                    featuredpropertiesLists.Add(a);
                }
                return featuredpropertiesLists;
            }
            set
            {
                // Each wrapper is unwrapped to its inner object; a null collection or a null
                // element throws NullReferenceException.
                var borkedFeaturePropertyLists = new List<MSI.FeatureProperties>();

                foreach (var a in value)
                {
                    borkedFeaturePropertyLists.Add(a);
                }
                wrapped.featurePropertiesList = borkedFeaturePropertyLists;
            }
        }

        

        /// <summary>
        /// Forwarded to and from the inner object in both directions, with no element conversion.
        /// </summary>
        public IDictionary<string, string> dictionary { get => wrapped.dictionary; set => wrapped.dictionary = value; }
    }
}
