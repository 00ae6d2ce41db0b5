/*
 * Refreshes the editability flags and field error messages of a key UI model each time validation
 * runs. Validate first decides which of ID, alias and value may be edited, based on the key's
 * reference counts and value mask. It then runs the shared key validation service over the key's
 * fields. Each service check reports a failure through an out CommonException, which is turned
 * into display text by a resource lookup on its error ID. A passing check yields an empty string,
 * so an earlier error is cleared.
 */
using System;
using CommonUtility;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class AddKeyContextValidator : IUIModelValidate
    {
        /// <summary>
        /// Runs for any model and any property change. The event arguments are never read, so every
        /// field of the key is rechecked on each call. Models that are not keys return at once
        /// without change.
        /// </summary>
        public void Validate(UIModelBase uiModel, System.ComponentModel.PropertyChangedEventArgs e)
        {
            KeyBase key = uiModel as KeyBase;
            if (key == null) return;
            // Editability depends only on reference counts, the mask and the value, not on the
            // error properties set in the next step.
            SetKeyIsEditableProperties(key);
            SharedServices.IKeyValidationService service = SharedServices.ServiceContainer
                .Instance.ValidationService as SharedServices.IKeyValidationService;
            SetKeyErrorProperties(service, key);
        }

        /// <summary>
        /// Picks the checks by the key's runtime type, and the first matching case wins. Each case
        /// writes only the error properties of the fields it checks. commonException is reused
        /// across calls. Each callee must assign an out argument, so a failure never carries over
        /// to the next field.
        /// </summary>
        protected void SetKeyErrorProperties(SharedServices.IKeyValidationService service, KeyBase key)
        {
            CommonException commonException;
            switch (key)
            {
                // Full OTAP keys check ID, value and alias. The partial OTAP form below skips the
                // value.
                case OTAPKey OTAPKey:
                    service.ValidateOTAPAuthorizationKeyId(OTAPKey.KeyID, out commonException);
                    OTAPKey.KeyIDError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateOTAPAuthorizationKeyValue(OTAPKey.KeyValue, out commonException);
                    OTAPKey.KeyValueError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateOTAPAuthorizationKeyAlias(OTAPKey.Alias, out commonException);
                    OTAPKey.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case OTAPKeyPartial OTAPKeyParital:
                    service.ValidateOTAPAuthorizationKeyId(OTAPKeyParital.KeyID, out commonException);
                    OTAPKeyParital.KeyIDError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateOTAPAuthorizationKeyAlias(OTAPKeyParital.Alias, out commonException);
                    OTAPKeyParital.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case PrivacyKey privacyKey:
                    service.ValidatePrivacyKeyID(privacyKey.KeyID, out commonException);
                    privacyKey.KeyIDError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidatePrivacyKeyValue(privacyKey.KeyValue, out commonException, false);
                    privacyKey.KeyValueError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidatePrivacyKeyAlias(privacyKey.Alias, out commonException);
                    privacyKey.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case PrivacyKeyPartial privacyKeyPartial:
                    service.ValidatePrivacyKeyID(privacyKeyPartial.KeyID, out commonException);
                    privacyKeyPartial.KeyIDError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateOTAPAuthorizationKeyAlias(privacyKeyPartial.Alias, out commonException);
                    privacyKeyPartial.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                // RAS keys have no ID check; only value and alias are validated, and the partial
                // form checks the alias alone.
                case RASKey rasKey:
                    service.ValidateRASKeyValue(rasKey.KeyValue, out commonException);
                    rasKey.KeyValueError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateRASKeyAlias(rasKey.Alias, out commonException);
                    rasKey.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case RASKeyPartial rasKeyParital:
                    service.ValidateRASKeyAlias(rasKeyParital.Alias, out commonException);
                    rasKeyParital.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case SymmetricKey symmetricKey:
                    service.ValidateSymmetricKeyID(symmetricKey.KeyID, out commonException);
                    symmetricKey.KeyIDError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateSymmetricKeyValue(symmetricKey.KeyValue, out commonException);
                    symmetricKey.KeyValueError = this.GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidateSymmetricKeyAlias(symmetricKey.Alias, out commonException);
                    symmetricKey.KeyAliasError = this.GetCommonExceptionMessageFromRepository(commonException);
                    break;
                // Pre-shared keys likewise check value and alias, and their partial form checks
                // the alias only.
                case PreSharedKey preSharedKey:
                    service.ValidatePreSharedKeyValue(preSharedKey.KeyValue, out commonException);
                    preSharedKey.KeyValueError = GetCommonExceptionMessageFromRepository(commonException);
                    service.ValidatePreSharedKeyAlias(preSharedKey.Alias, out commonException);
                    preSharedKey.KeyAliasError = GetCommonExceptionMessageFromRepository(commonException);
                    break;
                case PreSharedKeyPartial preSharedKeyPartial:
                    service.ValidatePreSharedKeyAlias(preSharedKeyPartial.Alias, out commonException);
                    preSharedKeyPartial.KeyAliasError = GetCommonExceptionMessageFromRepository(commonException);
                    break;
            }
        }

        /// <summary>
        /// Sets which fields of a full key the UI lets the user change. A referenced key (non-zero
        /// count) keeps its ID fixed. Its value stays editable only when the value is shown
        /// unmasked and fails the format check, so a stored invalid value can still be corrected.
        /// Partial key types match no case here and keep their current flags.
        /// </summary>
        protected void SetKeyIsEditableProperties(KeyBase key)
        {
            switch (key)
            {
                case OTAPKey OTAPKey:
                    // Example: ReferenceCount 0 makes the ID editable, while 3 locks it. The alias
                    // is always editable for OTAP keys.
                    OTAPKey.IsKeyIDEditable = key.ReferenceCount == 0;
                    OTAPKey.IsKeyAliasEditable = true;
                    // With a mask holding eight asterisks in a row, the real value is hidden, so
                    // only the reference count decides.
                    if (IsKeyValueMaskValid(OTAPKey.KeyValueMask))
                    {
                        OTAPKey.IsKeyValueEditable = OTAPKey.ReferenceCount == 0;
                    }
                    else
                    {
                        // Unmasked case: editable if the key is unused, if the value is the "∅"
                        // sign, or if it fails the OTAP value check. For example, ReferenceCount 2
                        // with a valid value gives false.
                        OTAPKey.IsKeyValueEditable = IsOtapValueEditable(key.ReferenceCount, OTAPKey.KeyValue);
                    }
                    break;
                case PrivacyKey privacyKey:
                    privacyKey.IsKeyIDEditable = key.ReferenceCount == 0;
                    privacyKey.IsKeyAliasEditable = true;
                    if (IsKeyValueMaskValid(privacyKey.KeyValueMask))
                    {
                        privacyKey.IsKeyValueEditable = privacyKey.ReferenceCount == 0;
                    }
                    else
                    {
                        // Same rule for privacy keys, without the "∅" case. A referenced key with
                        // a valid value is locked; a referenced key with an invalid value stays
                        // editable.
                        privacyKey.IsKeyValueEditable = key.ReferenceCount == 0 || !PcrKeyCommonUtil.IsPrivacyKeyValueValid(privacyKey.KeyValue, false);
                    }
                    break;
                case SymmetricKey symmetricKey:
                    symmetricKey.IsKeyIDEditable = key.ReferenceCount == 0;
                    symmetricKey.IsKeyAliasEditable = true;
                    if (IsKeyValueMaskValid(symmetricKey.KeyValueMask))
                    {
                        symmetricKey.IsKeyValueEditable = symmetricKey.ReferenceCount == 0;
                    }
                    else
                    {
                        symmetricKey.IsKeyValueEditable = key.ReferenceCount == 0 || !PcrKeyCommonUtil.IsSymmetricKeyValueValid(symmetricKey.KeyValue);
                    }
                    break;
                case RASKey rasKey:
                    // RAS keys get no ID flag here, and even the alias locks once the key is
                    // referenced.
                    rasKey.IsKeyAliasEditable = key.ReferenceCount == 0;
                    if (IsKeyValueMaskValid(rasKey.KeyValueMask))
                    {
                        rasKey.IsKeyValueEditable = rasKey.ReferenceCount == 0;
                    }
                    else
                    {
                        rasKey.IsKeyValueEditable = key.ReferenceCount == 0 || !PcrKeyCommonUtil.IsRASKeyValueValid(rasKey.KeyValue, false);
                    }
                    break;
                case PreSharedKey preSharedKey:
                    // Pre-shared keys count configuration references instead of ReferenceCount,
                    // for both alias and value.
                    preSharedKey.IsKeyAliasEditable = key.ConfigReferenceCount == 0;
                    if (IsKeyValueMaskValid(preSharedKey.KeyValueMask))
                    {
                        preSharedKey.IsKeyValueEditable = preSharedKey.ConfigReferenceCount == 0;
                    }
                    else
                    {
                        preSharedKey.IsKeyValueEditable = key.ConfigReferenceCount == 0 || !PcrKeyCommonUtil.IsPreSharedKeyValueValid(preSharedKey.KeyValue);
                    }
                    break;
            }
        }

        /// <summary>
        /// True only for a non-empty mask that contains a run of eight asterisks. "********" or
        /// "ab********" gives true; "****" or null gives false.
        /// </summary>
        private bool IsKeyValueMaskValid(string keyValueMask)
        {
            return !string.IsNullOrEmpty(keyValueMask) && keyValueMask.Contains(new string('*', 8));
        }

        /// <summary>
        /// Short-circuits on an unused key, so the value is compared and checked only when the key
        /// is referenced.
        /// </summary>
        private bool IsOtapValueEditable(int referenceCount, string keyValue)
        {
            return referenceCount == 0 || keyValue.Equals("∅") || !PcrKeyCommonUtil.IsOTAPAuthorizationKeyValueValid(keyValue, false);
        }

        /// <summary>
        /// Null means the check passed and yields an empty string, which clears the bound error
        /// text. Otherwise the error ID selects the localized message.
        /// </summary>
        private string GetCommonExceptionMessageFromRepository(CommonException commonException)
        {
            if (commonException != null)
            {
                return Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(commonException.ErrorId, null);
            }

            return "";
        }
    }
}
