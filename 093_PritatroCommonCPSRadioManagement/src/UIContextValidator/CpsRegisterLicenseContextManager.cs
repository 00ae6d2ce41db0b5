/*
 * Validates and reads the EID entered for license registration and feeds query results and device
 * statuses back into the registration context. ValidateEidString normalizes the EID in place. It
 * returns false for a missing context or an EID already in the history, and throws a
 * LegacyCommonException with the invalid-EID text for an empty or malformed EID. The other members
 * read or update the same context object.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator
{
    public class CpsRegisterLicenseContextManager : ICpsLicenseContextManager
    {
        /// <summary>
        /// The pattern is not anchored, so IsMatch finds it anywhere in the string. The length
        /// limit in ValidateEidString turns it into a whole-string check.
        /// </summary>
        private static readonly Regex _check = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}", RegexOptions.Compiled);
        private readonly CpsRegisterRadioLicenseContext _registeredRadioLicenseContext;
        public CpsRegisterLicenseContextManager(CpsRegisterRadioLicenseContext registerLicenseContext)
        {
            _registeredRadioLicenseContext = registerLicenseContext;
        }

        public bool ValidateEidString()
        {
            if (null == _registeredRadioLicenseContext)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(_registeredRadioLicenseContext.EidString))
            {
                // The trimmed text is written back, so the context holds the trimmed EID after
                // validation.
                _registeredRadioLicenseContext.EidString = _registeredRadioLicenseContext.EidString.Trim();
            }
            else
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            // An EID already in the history returns false before the old exception message is
            // cleared, so that message stays.
            if (_registeredRadioLicenseContext.EidHistory.Contains(_registeredRadioLicenseContext.EidString))
            {
                return false;
            }

            //Clear exception message
            if (!string.IsNullOrEmpty(_registeredRadioLicenseContext.ExceptionMessage))
            {
                _registeredRadioLicenseContext.ExceptionMessage = string.Empty;
            }

            // The pattern is exactly 36 characters long (8+4+4+4+12 plus four hyphens). A match
            // inside a string of at most 36 characters must therefore be the whole string. One
            // extra leading character makes 37 characters and is rejected.
            if (!_check.IsMatch(_registeredRadioLicenseContext.EidString) || _registeredRadioLicenseContext.EidString.Length > 36)
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            return true;
        }

        public void UpdateContextWithEid(ObservableCollection<EIDDetail> eidDetailList, string errorMessage)
        {
            _registeredRadioLicenseContext.UpdateContextAfterQueryEid(eidDetailList, errorMessage);
        }

        public void UpdateLicenseStatus(ObservableCollectionFast<CpsDeviceLicenseStatus> registerDeviceStatuses)
        {
            foreach (CpsDeviceLicenseStatus deviceStatus in registerDeviceStatuses)
            {
                // Appends to the existing statuses instead of replacing them, so repeated calls
                // accumulate entries.
                _registeredRadioLicenseContext.RegDeviceStatus.Add(deviceStatus);
            }
        }

        public string GetEid()
        {
            return _registeredRadioLicenseContext.EidString;
        }

        public List<EIDDetail> GetSelectedFeatures()
        {
            // ToList returns a new list, so changes to it do not alter the selection.
            return _registeredRadioLicenseContext.SelectedEidDetails.ToList();
        }

        public bool IsOneFeatureSelected()
        {
            // True for exactly one selected feature; none or several give false.
            return 1 == _registeredRadioLicenseContext.SelectedEidDetails.Count;
        }

        public ObservableCollectionFast<CpsDeviceLicenseStatus> GetLicenseStatus()
        {
            return _registeredRadioLicenseContext.LicenseStatusList;
        }

        public string GetCaptionString()
        {
            throw new System.NotSupportedException();
        }
    }
}
