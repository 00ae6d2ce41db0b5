/*
 * Builds a ViewCache of UI Configuration items whose rows come from a
 * CompatibleConfigurationViewProvider. The same product family and filter parameter go both to
 * that provider and to a nested filter. The server query does the matching. The nested filter
 * keeps the two values but filters nothing out, so every fetched item stays in the view.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using LegacyServerCommonError = Pritatro.Common.LegacyCustomException.CommonErrorCode;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CompatibleConfigurationCache : ViewCache<Configuration>
    {
        public CompatibleConfigurationCache(ProductFamily? productFamily,FilterParameter_OfListCompatibleConfiguration filterParameter)
            : base(new CompatibleConfigurationViewProvider(productFamily,filterParameter), new Filter(productFamily,filterParameter))
        {
        }

        private class Filter : IFilter<Configuration>
        {
            readonly ProductFamily? productFamily;
            readonly FilterParameter_OfListCompatibleConfiguration filterParameter;
            public Filter(ProductFamily? productFamily,FilterParameter_OfListCompatibleConfiguration filterParameter)
            {
                this.productFamily = productFamily;
                this.filterParameter = filterParameter;
            }

            /// <summary>
            /// Returns false for every item, so any narrowing has to happen in the server query the
            /// provider makes.
            /// </summary>
            public bool IsFilterOut(Configuration item)
            {
                return false;
            }
        }
    }
}
