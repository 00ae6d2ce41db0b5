/*
 * Declares the checks every PAC's validation service must give. One group covers whether a job may
 * start on a radio or needs a switchover, judged from nullable job and cruncher statuses. The
 * other covers whether key IDs, values and aliases are valid. The Is methods answer only with a
 * bool, while the matching Validate methods also return a CommonException through an out
 * parameter.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The checks every PAC's validation service gives: whether a job may start on a radio and
    /// whether the keys of a system are valid.
    /// </summary>
    public interface IValidationServiceBase
    {
        bool CanCreateJob(JobStatus? jobStatus);
        bool IsOTAPAuthorizationKeyValueValid(string otapValue);
        bool IsOtapAuthenticationKeyIDValid(int? otapAuthenticationKeyID);
        bool IsPrivacyKeyIDValid(int? privacyKeyID);
        /// <summary>
        /// isBlankValueValid defaults to false, so a caller that wants a blank value accepted must
        /// pass true. ValidatePrivacyKeyValue uses the same default.
        /// </summary>
        bool IsPrivacyKeyValueValid(string privacyKeyValue, bool isBlankValueValid = false);
        bool IsRadioSwitchoverRequired(JobStatus? jobStatus, CruncherStatus? cruncherStatus);
        bool IsSymmetricKeyIDValid(int? symmetricKeyID);
        /// <summary>
        /// Checks all the authorization keys at once, and reports by string rather than by
        /// CommonException.
        /// </summary>
        bool ValidateAllOTAPAuthorizationKeys(out string err);
        bool ValidateOTAPAuthorizationKeyAlias(string keyAlias, out CommonException err);
        bool ValidateOTAPAuthorizationKeyId(int? otapAuthenticationKeyID, out CommonException error);
        bool ValidateOTAPAuthorizationKeyValue(string otapValue, out CommonException err);
        bool ValidatePreSharedKeyAlias(string keyAlias, out CommonException err);
        /// <summary>
        /// Has a separate entry point from ValidatePreSharedKeyAlias for the case of an empty
        /// alias.
        /// </summary>
        bool ValidatePreSharedKeyEmptyAlias(string keyAlias, out CommonException err);
        bool ValidatePreSharedKeyValue(string keyValue, out CommonException err);
        bool ValidatePrivacyKeyAlias(string keyAlias, out CommonException err);
        bool ValidatePrivacyKeyID(int? privacyKeyID, out CommonException error);
        bool ValidatePrivacyKeyValue(string keyValue, out CommonException err, bool isBlankValueValid = false);
        bool ValidateRASKeyAlias(string keyAlias, out CommonException err);
        bool ValidateRASKeyValue(string keyValue, out CommonException err);
        bool ValidateSymmetricKeyAlias(string keyAlias, out CommonException err);
        bool ValidateSymmetricKeyID(int? symmetricKeyID, out CommonException err);
        bool ValidateSymmetricKeyValue(string keyValue, out CommonException err);
    }
}
