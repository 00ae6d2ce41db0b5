using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator
{
    /// <summary>
    /// The license dialog context seen by the license commands: the EID typed in, the features
    /// found for it and the devices' license states.
    /// </summary>
    public interface ICpsLicenseContextManager
    {
        bool ValidateEidString();

        void UpdateContextWithEid(ObservableCollection<EIDDetail> eidDetailList, string errorMessage);

        void UpdateLicenseStatus(ObservableCollectionFast<CpsDeviceLicenseStatus> registerDeviceStatuses);

        string GetEid();

        List<EIDDetail> GetSelectedFeatures();

        bool IsOneFeatureSelected();

        ObservableCollectionFast<CpsDeviceLicenseStatus> GetLicenseStatus();

        string GetCaptionString();
    }
}
