/*
 * Looks up a typed EID for a capacity-license context. After trimming and format checks it asks
 * the license service for the EID's details and records the EID in the history. Each returned
 * detail is added as ticked, and the available-device filter is rerun with the same mode. The
 * command is enabled only when the EID text has non-blank content.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;

    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

    /// <summary>
    /// Command Method: query the details of a CMSC EID.
    /// </summary>
    internal class QueryCmsceidCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            RegisterCapacityMaxLicenseContext registerCapacity = paras[0] as RegisterCapacityMaxLicenseContext;
            if (registerCapacity == null)
            {
                return false;
            }

            // The second test rejects text made only of whitespace, such as "   ".
            return !string.IsNullOrEmpty(registerCapacity.EIDString) && !string.IsNullOrEmpty(registerCapacity.EIDString.Trim());
        }

        /// <summary>
        /// Execute command.
        /// </summary>
        /// <param name="paras">RegisterCapacityMaxLicenseContext, int mode (0 : only order by quantity, 1 : additional order by type.)</param>
        /// <returns>null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length < 2)
            {
                return null;
            }

            int mode = (int)paras[1];
            RegisterCapacityMaxLicenseContext registerCapacity = paras[0] as RegisterCapacityMaxLicenseContext;
            if (registerCapacity == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(registerCapacity.EIDString))
            {
                registerCapacity.EIDString = registerCapacity.EIDString.Trim();
            }
            else
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            registerCapacity.EIDString = registerCapacity.EIDString.Trim();
            
            // An EID that was already queried successfully is ignored, so its details are not
            // added twice.
            if (registerCapacity.EIDHistory.Contains(registerCapacity.EIDString))
            {
                return null; 
            }

            // The pattern is unanchored, so on its own it would accept longer text containing a
            // match. The 36-character limit closes that gap, since a match is itself 36
            // characters: "abcd1234-abcd-abcd-abcd-abcdef123456" passes, and the same text with
            // one extra character fails.
            Regex regEx = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}");
            if (!regEx.IsMatch(registerCapacity.EIDString) || (registerCapacity.EIDString.Length > 36))
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            // A null or empty result throws. The EID is added to the history only after this
            // point, so a rejected EID can be queried again.
            List<EIDDetail> eidDetailList = ServiceContainer.Instance.ManagePcrCmscLicenseService.GetEIDDetailList(registerCapacity.EIDString);
            if ((null == eidDetailList) || (!eidDetailList.Any()))
            {
                throw new LegacyCommonException(Resources.Licenses_Invalid_EID_ForotherRegOrRepeater);
            }

            registerCapacity.EIDHistory.Add(registerCapacity.EIDString);

            foreach (var item in eidDetailList)
            {
                item.IsSelected = true;
                item.CapacityMaxLicense = true;

                // Either single-registration feature tag marks the detail as single registration;
                // otherwise the flag is left as the service returned it.
                if (IsSingleRegistrationFeature(item) || IsSMASingleRegistrationFeature(item))
                {
                    item.SingleRegistration = true;
                }

                registerCapacity.EIDDetails.Add(item);
            }

            registerCapacity.IsQuantityHintVisible = registerCapacity.EIDDetails.Count > 0;

            // The filter returns early while any device is selected, so a query made after
            // selecting devices only adds EID details.
            FilterAvailableCmscCommand filterAvailable = new FilterAvailableCmscCommand();
            filterAvailable.Execute(registerCapacity, mode);
            return null;
        }

        /// <summary>
        /// Both helpers read FeatureNameTag through a PCREIDDetail cast, so each detail the service
        /// returns is expected to be of that type.
        /// </summary>
        private static bool IsSMASingleRegistrationFeature(EIDDetail item)
        {
            return Utility.IsSMASingleRegistrationFeature((item as PCREIDDetail).FeatureNameTag);
        }

        private static bool IsSingleRegistrationFeature(EIDDetail item)
        {
            return Utility.IsSingleRegistrationFeature((item as PCREIDDetail).FeatureNameTag);
        }
    }
}
