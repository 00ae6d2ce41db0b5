/*
 * Validates and reads the EID entered on the view-registered-devices screen and writes query
 * results and registered device statuses into that screen's context. Validation matches the
 * registration variant except that it keeps no EID history, so the same EID passes every time. A
 * missing context returns false. An empty EID, or one not in the 8-4-4-4-12 alphanumeric form,
 * throws a LegacyCommonException, and a valid one returns true.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator
{
    public class CpsViewLicenseContextManager : ICpsLicenseContextManager
    {
        /// <summary>
        /// An unanchored 36-character pattern; together with the length limit in ValidateEidString,
        /// only an exact full-length match passes.
        /// </summary>
        private static readonly Regex _check = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}", RegexOptions.Compiled);
        private readonly CpsViewRegisteredDevicesContext _viewRegisteredDevicesContext;

        public CpsViewLicenseContextManager(CpsViewRegisteredDevicesContext viewDevicesContext)
        {
            _viewRegisteredDevicesContext = viewDevicesContext;
        }

        public bool ValidateEidString()
        {
            if (null == _viewRegisteredDevicesContext)
            {
                return false;
            }

            //Validate the input string
            if (!string.IsNullOrEmpty(_viewRegisteredDevicesContext.EidString))
            {
                // Writes the trimmed EID back into the context.
                _viewRegisteredDevicesContext.EidString = _viewRegisteredDevicesContext.EidString.Trim();
            }
            else
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            //Clear exception message
            if (!string.IsNullOrEmpty(_viewRegisteredDevicesContext.ExceptionMessage))
            {
                _viewRegisteredDevicesContext.ExceptionMessage = string.Empty;
            }

            // For example, a space followed by a valid 36-character EID passes after trimming. A
            // 37-character string that contains a valid EID fails on length.
            if (!_check.IsMatch(_viewRegisteredDevicesContext.EidString) || _viewRegisteredDevicesContext.EidString.Length > 36)
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            return true;
        }

        public void UpdateContextWithEid(ObservableCollection<EIDDetail> eidDetailList, string errorMessage)
        {
            _viewRegisteredDevicesContext.UpdateContextAfterQueryEid(eidDetailList, errorMessage);
        }

        public void UpdateLicenseStatus(ObservableCollectionFast<CpsDeviceLicenseStatus> registerDeviceStatuses)
        {
            // Assigns the given collection in place of the current one instead of adding to it.
            _viewRegisteredDevicesContext.RegisteredSerialNumbers = registerDeviceStatuses;
        }

        public string GetEid()
        {
            return _viewRegisteredDevicesContext.EidString;
        }

        public List<EIDDetail> GetSelectedFeatures()
        {
            return _viewRegisteredDevicesContext.GetSelectedFeature();
        }

        public bool IsOneFeatureSelected()
        {
            // Asks the context for the selection again instead of calling GetSelectedFeatures;
            // true only for exactly one feature.
            return 1 == _viewRegisteredDevicesContext.GetSelectedFeature().Count;
        }

        public ObservableCollectionFast<CpsDeviceLicenseStatus> GetLicenseStatus()
        {
            return _viewRegisteredDevicesContext.RegisteredSerialNumbers;
        }

        public string GetCaptionString()
        {
            return _viewRegisteredDevicesContext.CaptionFeatureName;
        }
    }
}
