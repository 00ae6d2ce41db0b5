using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS
{
    /// <summary>
    /// The device licence checks of the desktop program: which PCR features a radio may get,
    /// given its region, model and the features it already has.
    /// </summary>
    public interface ICpsDeviceLicense
    {
        List<PcrFeatureDetail> FilterRegisteredFeaturesByRegionAndModel(List<PcrFeatureDetail> pcrFeatureDetails, byte region, MatrixCfsModelType cfsModelType, List<RadioFeature> currentDeviceFeatures, out List<PcrFeatureDetail> removedFeatures);
        List<PcrFeatureDetail> GetFeaturesNotEnabledInRadio(List<PcrFeatureDetail> potentialFeatures, List<RadioFeature> currentDeviceFeatures, out List<PcrFeatureDetail> unavailableFeatures);
        List<PcrFeatureDetail> CheckPreconditionsForFeatures(List<PcrFeatureDetail> candidateFeatures, List<RadioFeature> currentDeviceFeatures, out Dictionary<string, List<string>> preconditionDictionary, out List<PcrFeatureDetail> checkFailedFeatures);
    }
}
