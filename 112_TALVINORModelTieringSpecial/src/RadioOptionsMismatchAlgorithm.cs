/*
 * Compares the options a radio reports against the features a configuration uses and produces the
 * list of RadioFeatureSet entries. The constructor drops app features from the configuration list,
 * wraps the radio's purchase collection in a RadioOptionsMismatchSet, and picks the longest
 * purchased SMA option. Calculate then merges the configuration's features into that set,
 * expanding combined features. It then runs the visibility, display-parent and SMA-filter visitors
 * over the set, in that order.
 */
using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.Linq;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// There are four steps:
    /// 1. select applicable options
    /// 2. combine them to radio options mismatch list 
    /// 3. combined feature
    /// 4. use configuration used options to compare with those options.
    /// </summary>
    internal class RadioOptionsMismatchAlgorithm
    {
        private readonly ProductFamily _productFamily;
        private readonly RadioOptionsMismatchSet _radioOptionsMismatchSet;
        private readonly List<PCR_CFSFeatureCode> _configurationUsedOptions;
        private readonly string _longestPurchasedSMAOptionName;
        
        public RadioOptionsMismatchAlgorithm(OptionMismatchCheckArg arg)
        {
            _productFamily = arg.ProductFamily;
            _configurationUsedOptions = InitAndFilterAppOptions(arg.ConfigurationOptionList);
            _radioOptionsMismatchSet = new RadioOptionsMismatchSet(arg.RadioPurchaseOptionCollection);
            // This depends on _radioOptionsMismatchSet, so it must run after the set is built.
            _longestPurchasedSMAOptionName = GetLongestPurchasedSMAOptionName(_radioOptionsMismatchSet);
        }

        /// <summary>
        /// Because this property is expression-bodied, every read fetches the map again from
        /// DerivedOptionsAccessor. Its keys are SMA option names, and its values are parsed as
        /// integer periods.
        /// </summary>
        private static Dictionary<string, string> _SMAOptionName2PeriodMap => 
            DerivedOptionsAccessor.Instance.GetDerivedOptionsEnabledValuesForMasterField("CFS_SMAPERIOD");

        private List<PCR_CFSFeatureCode> InitAndFilterAppOptions(List<int> ConfigurationOptionList)
        {
            return ConfigurationOptionList.Where(x => !((PCR_CFSFeatureCode)x).IsAppFeature())
                .Select(x => (PCR_CFSFeatureCode)x).ToList();
        }

        /// <summary>
        /// Among purchased SMA options, picks the one with the largest parsed period. A value that
        /// fails to parse counts as 0, and &gt;= lets a later option win a tie. Example: A mapped
        /// to "12" and B mapped to "36" gives B. With no purchased SMA option, the result is an
        /// empty string.
        /// </summary>
        private string GetLongestPurchasedSMAOptionName(RadioOptionsMismatchSet radioOptionsMismatchSet)
        {
            string smaOptionName = string.Empty;
            int maxPeriod = 0;
            InitPurchasedSMAOptions(radioOptionsMismatchSet)
                .ForEach(opt =>
                {
                    var isParse = int.TryParse(_SMAOptionName2PeriodMap[opt.FeatureName], out int period);
                    period = isParse ? period : 0;
                    if (period >= maxPeriod)
                    {
                        smaOptionName = opt.FeatureName;
                        maxPeriod = period;
                    }
                });
            return smaOptionName;
        }

        private List<RadioFeatureSet> InitPurchasedSMAOptions(RadioOptionsMismatchSet radioOptionsMismatchSet)
        {
            // Only PURCHASED_EXTERNAL features whose name is a key of the map qualify, so the map
            // lookup in GetLongestPurchasedSMAOptionName always finds its key.
            return radioOptionsMismatchSet.RadioFeatures
                .Where(opt => 
                    opt.Status == RadioFeatureStatus.PURCHASED_EXTERNAL && 
                    _SMAOptionName2PeriodMap.Keys.Contains(opt.FeatureName))
                .ToList();
        }
        
        public List<RadioFeatureSet> Calculate()
        {
            // Merging comes first so the visitors see the configuration-used options.
            MergeConfigurationUsedOptions();
            _radioOptionsMismatchSet.Accept(new AdjustVisibilityVisitor());
            _radioOptionsMismatchSet.Accept(new DisplayParentVisitor(_productFamily));
            _radioOptionsMismatchSet.Accept(new FilterSMAVisitor(_SMAOptionName2PeriodMap, _longestPurchasedSMAOptionName));
            return _radioOptionsMismatchSet.RadioFeatures;
        }
        
        private void MergeConfigurationUsedOptions()
        {
            foreach (var feature in _configurationUsedOptions)
            {
                if (feature.IsRadioCombinedFeature())
                {
                    HandleCombinedFeature(feature);
                    continue;
                }

                _radioOptionsMismatchSet.MergeUsedOption(feature);
            }
        }

        /// <summary>
        /// If any included feature is supported, merges the enabled ones when some are enabled, and
        /// otherwise merges all included ones. Each of these merges touches only options already in
        /// the set. If no included feature is supported, all of them are recorded as invalid used
        /// options.
        /// </summary>
        private void HandleCombinedFeature(PCR_CFSFeatureCode feature)
        {
            var combinedFeatureIncludedFeatures = feature.GetCombinedFeatures();
            if (_radioOptionsMismatchSet.IsAnyOptionSupported(combinedFeatureIncludedFeatures))
            {
                if (_radioOptionsMismatchSet.IsAnyOptioEnabled(combinedFeatureIncludedFeatures))
                {
                    var includedRadioOptions = _radioOptionsMismatchSet.GetEnabledOptiosWithin(combinedFeatureIncludedFeatures);
                    MergeSubUsedOptions(includedRadioOptions);
                }
                else
                {
                    MergeSubUsedOptions(combinedFeatureIncludedFeatures);
                }
            }
            else
            {
                _radioOptionsMismatchSet.AddInvalidUsedOptions(combinedFeatureIncludedFeatures);
            }
        }

        private void MergeSubUsedOptions(List<PCR_CFSFeatureCode> subOptions)
        {
            foreach (var option in subOptions)
            {
                _radioOptionsMismatchSet.MergeUsedOptionIfExist(option);
            }
        }
    }
}
