/*
 * Builds the list of options shown for one product family and model number from the options that
 * the build context's CFS_Options reports as available. Get maps each option through ToPCRHOption
 * into a PCRHOption. Its tag and ID are both the option name, and it is free when its value equals
 * the FREE key. Its display parent comes from FeatureSpecial and its Visible flag from
 * IsSpecialHiddenFeature.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures;

namespace TALVINOR.ModelTiering.Special
{
     class AvailableOptionsFetcher
    {
        private readonly ProductFamily _productFamily;
        private readonly string _modelNumber;
        private readonly ModelTieringEngineBuildContext _context;

        public AvailableOptionsFetcher(ProductFamily productFamily, string modelNumber, ModelTieringEngineBuildContext context)
        {
            _productFamily = productFamily;
            _modelNumber = modelNumber;
            _context = context;
        }

        /// <summary>
        /// Keeps the order that GetAvailableOptions returns and builds a new list on each call.
        /// </summary>
        public List<HOption> Get()
        {
            return _context.CFS_Options.GetAvailableOptions().Select(x => ToPCRHOption(x)).ToList();
        }

        private HOption ToPCRHOption(ModelTieringOption x)
        {
            return new PCRHOption
            {
                OptionTag = x.Name,
                OptionID = x.Name,
                Visible = IsSpecialHiddenFeature(x.Name, x.Value),
                IsFree=x.Value == TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.FREE.Key,
                ParentOptionID = FeatureSpecial.GetDisplayParentFeature(x.Name, _productFamily),
                
            };

        }

        /// <summary>
        /// Returns true when the option stays visible and false when it is hidden. The family
        /// checks apply only to PCR500, MOTOTRBO and DP4000, while the disabled-value check further
        /// down applies to every family.
        /// </summary>
        private bool IsSpecialHiddenFeature(string featureName, string featureValue)
        {
            if (_productFamily == ProductFamily.PCR500 || _productFamily == ProductFamily.MOTOTRBO || _productFamily == ProductFamily.DP4000)
            {
                if (featureName == PCR_CFSFeatureCode.CFS_BATTERY_BROWNOUT_PROTECTION.ToString())
                {
                    return false;
                }

                if (featureName == PCR_CFSFeatureCode.CFS_INTERIM_CHANNEL_SPACING.ToString())
                {
                    // Interim channel spacing stays visible only for models in series "06", "57"
                    // or "07", and is hidden for any other model.
                    var modelSereisFitCIS = CommonUtility.ModelSeriesChecker.DoesModelBelongToModelSeries(_modelNumber, "06")
                                         || CommonUtility.ModelSeriesChecker.DoesModelBelongToModelSeries(_modelNumber, "57")
                                         || CommonUtility.ModelSeriesChecker.DoesModelBelongToModelSeries(_modelNumber, "07");
                    if (!modelSereisFitCIS)
                    {
                        return false;
                    }
                }
            }
            // A feature on FeatureSpecial's hidden-when-disabled list is hidden only while its
            // value equals the disabled key; any other value leaves it visible.
            if (featureValue == TALVINOR.RadioFeatures.Consts.CFS_FEATURE_Lov.CFS_DISABLED.Key && FeatureSpecial.ShallHiddenWhenDisable(featureName))
            {
                return false;
            }
            return true;
        }
    }
}
