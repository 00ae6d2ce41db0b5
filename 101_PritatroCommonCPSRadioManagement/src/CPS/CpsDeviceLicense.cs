using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS
{
    /// <summary>
    /// Singleton filter for licensable features. Each method gives back the kept features and hands
    /// the rest to an out list, so callers can show both groups.
    /// </summary>
    public class CpsDeviceLicense : ICpsDeviceLicense
    {
        public static ICpsDeviceLicense Instance { get; } = new CpsDeviceLicense();

        protected CpsDeviceLicense()
        {
        }

        #region ICpsDeviceLicense

        /// <summary>
        /// Filter supported feature by the region and radio model of device.
        /// </summary>
        /// <param name="pcrFeatureDetails">Query the supported CFS feature from the package by the carrier currently.</param>
        /// <param name="region">device's Region</param>
        /// <param name="cfsModelType">device's Model Type</param>
        /// <param name="currentDeviceFeatures">device's current feature list</param>
        /// <param name="removedFeatures">The removed feature list</param>
        /// <returns>A list of PcrFeatureDetail</returns>
        public List<PcrFeatureDetail> FilterRegisteredFeaturesByRegionAndModel(List<PcrFeatureDetail> pcrFeatureDetails,
                                                                               byte region,
                                                                               MatrixCfsModelType cfsModelType,
                                                                               List<RadioFeature> currentDeviceFeatures,
                                                                               out List<PcrFeatureDetail> removedFeatures)
        {
            // A feature stays only if it has no region or its region matches, the model type is
            // one of its supported flags, and the radio already reports its feature code. With a
            // null Region the feature passes for every region.
            var filteredFeatures = pcrFeatureDetails.Where(fd => (!fd.Region.HasValue || (byte)fd.Region.Value == region)
                                                                 && fd.SupportedModelType.HasFlag(cfsModelType)
                                                                 && currentDeviceFeatures.Select(radioFeature => radioFeature.FeatureName).Contains((int)fd.FeatureCode)).ToList();

            // Except compares by equality and drops duplicates, so if one detail shows up twice in
            // the input it appears at most once in the removed list.
            removedFeatures = pcrFeatureDetails.Except(filteredFeatures).ToList();
            return filteredFeatures;
        }

        /// <summary>
        /// Get the features that are not enabled in the current device.
        /// </summary>
        /// <param name="potentialFeatures">The potential iden features</param>
        /// <param name="currentDeviceFeatures">The features have in the radio</param>
        /// <param name="unavailableFeatures">The features that are not enabled in the radio</param>
        /// <returns>A list of features to show</returns>
        public List<PcrFeatureDetail> GetFeaturesNotEnabledInRadio(List<PcrFeatureDetail> potentialFeatures,
                                                                   List<RadioFeature> currentDeviceFeatures,
                                                                   out List<PcrFeatureDetail> unavailableFeatures)
        {
            // Only features whose CurrentStatus is 2 count as available here. The query is
            // deferred and runs again for each candidate in the filter below.
            IEnumerable<int> availableFeaturesCode = currentDeviceFeatures.Where(radioFeature => radioFeature.CurrentStatus == 2).Select(radioFeature => radioFeature.FeatureName);
            List<PcrFeatureDetail> filteredFeatures = potentialFeatures.Where(feat => availableFeaturesCode.Contains((int)feat.FeatureCode)).ToList();
            // Anything in potentialFeatures whose code is not in the status-2 set ends up here.
            unavailableFeatures = potentialFeatures.Except(filteredFeatures).ToList();
            return filteredFeatures;
        }

        /// <summary>
        /// Check the precodition features are licensed or not.
        /// </summary>
        /// <param name="candidateFeatures">The potential features to check pre-conditions</param>
        /// <param name="currentDeviceFeatures">The features have in the radio</param>
        /// <param name="preconditionDictionary">Feature names vs. precondition feature names</param>
        /// <param name="checkFailedFeatures">The features, whose pre-condition check was failed </param>
        /// <returns>A list of features to show</returns>
        public List<PcrFeatureDetail> CheckPreconditionsForFeatures(List<PcrFeatureDetail> candidateFeatures,
                                                                    List<RadioFeature> currentDeviceFeatures,
                                                                    out Dictionary<string, List<string>> preconditionDictionary,
                                                                    out List<PcrFeatureDetail> checkFailedFeatures)
        {
            List<PcrFeatureDetail> filteredFeatures = new List<PcrFeatureDetail>();
            preconditionDictionary = new Dictionary<string, List<string>>();
            checkFailedFeatures = new List<PcrFeatureDetail>();
            // Statuses 8 and 4 count as already satisfied prerequisites. Any other status counts
            // as missing.
            IEnumerable<int> enabledFeaturesCode = currentDeviceFeatures.Where(radioFeature => (radioFeature.CurrentStatus == 8)
                                                                                               || (radioFeature.CurrentStatus == 4)).Select(feature => feature.FeatureName);

            foreach (PcrFeatureDetail feature in candidateFeatures)
            {
                // Skips a candidate equal to one already accepted, so duplicate input gives one
                // entry in the result.
                if (filteredFeatures.Any(x => x.Equals(feature)))
                    continue;

                // If the pre-conditions does not apply to this feature, add it directly. 
                if (!feature.PreconditionFeatures.Cast<int>().Except(enabledFeaturesCode).Any())
                {
                    filteredFeatures.Add(feature);
                    continue;
                }

                // Now check the pre-conditions of each feature. 
                // We only query the precondition features which didn't applied the pre-condition checking. 
                if (!feature.PreconditionFeatures.Cast<int>().Except(enabledFeaturesCode).Except(candidateFeatures.Select(item => (int)item.FeatureCode)).Any())
                {
                    // Keyed by feature name, so only the first feature with a given name records
                    // its prerequisite list.
                    if (preconditionDictionary.All(x => x.Key != feature.Name))
                    {
                        preconditionDictionary.Add(feature.Name, AddPreconditionFeaturesToList(feature, candidateFeatures));
                    }

                    filteredFeatures.Add(feature);
                }
                else
                {
                    // If the check failed, we remove the feature. 
                    checkFailedFeatures.Add(feature);
                }
            }

            return filteredFeatures;
        }

        /// <summary>
        /// Maps each prerequisite code to the names of every candidate with that code. Codes with
        /// no matching candidate add nothing, and if several candidates share a code, all their
        /// names are added.
        /// </summary>
        private List<string> AddPreconditionFeaturesToList(PcrFeatureDetail featureDetail, List<PcrFeatureDetail> candidateFeatures)
        {
            List<string> preconditionFeaturesName = new List<string>();
            foreach (PCR_CFSFeatureCode pre in featureDetail.PreconditionFeatures)
            {
                IEnumerable<String> preFeatureNames = (from item in candidateFeatures where item.FeatureCode == pre select item.Name);
                preconditionFeaturesName.AddRange(preFeatureNames);
            }
            return preconditionFeaturesName;
        }
        #endregion

    }
}
