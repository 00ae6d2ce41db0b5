/*
 * Saves new comments for a radio license, taking the RadioLicenseBase from parameter 0 and the
 * comment text from parameter 2. The local Comments property changes only after the service call
 * succeeds.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class UpdateRadioFeatureCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                RadioLicenseBase radioLicense = paras[0] as RadioLicenseBase;
                string comments = paras[2].ToString();
                ServiceContainer.Instance.RadioLicenseService.UpdateRadioFeatureComments(radioLicense.RadioLicenseUuid, comments);
                radioLicense.Comments = comments;
            }
            catch (Exception ex)
            {
                // Any failure, including a wrong or missing parameter, is rewrapped as
                // GeneralError with the original as the inner exception.
                throw new LegacyCommonException(CommonErrorCode.GeneralError, ex);
            }
            return null;
        }
    }
}
