/*
 * Visitor that, once a longest purchased SMA option is known, hides every SMA option feature
 * except that one; features not named in the SMA map keep their visibility.
 */
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    internal class FilterSMAVisitor : IRadioFeatureVisitor
    {
        private readonly string _longestPurchasedSMAOption;
        private readonly Dictionary<string, string> _SMAOptionName2PeriodMap;
        
        public FilterSMAVisitor(Dictionary<string, string> SMAOptionName2PeriodMap, string longestPurchasedSMAOption)
        {
            _longestPurchasedSMAOption = longestPurchasedSMAOption;
            _SMAOptionName2PeriodMap = SMAOptionName2PeriodMap;
        }

        public void Visit(RadioFeatureSet radioFeature)
        {
            // With no longest option, nothing is changed, so all SMA options keep their current
            // visibility.
            if (!string.IsNullOrEmpty(_longestPurchasedSMAOption)&&
                 _SMAOptionName2PeriodMap.ContainsKey(radioFeature.FeatureName) )
            {
                radioFeature.Visible = radioFeature.FeatureName.Equals(_longestPurchasedSMAOption);
            }
        }
    }
}
