/*
 * Edits a pre-shared key passed in an EditPreSharedKeyContext as paras[0]; both entry points throw
 * LegacyCommonException with ArgumentNull if the context or its new key is missing. ExecuteCmd
 * replaces the alias with Utility.GetActualValue of it, runs the registered key validation checks,
 * collects the edited field names and lets EditFields send only those to the pre-shared key
 * service. A returned key is added to the view cache and returned; with no edited fields the
 * result is null.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Edits one stored pre-shared key: checks the new alias and value, then saves only the changed
    /// fields in the key store and refreshes the shared view cache. This key type has no ID.
    /// </summary>
    class EditPreSharedKeyCommand : CommandBase
    {
        public EditPreSharedKeyCommand() : base(null, null)
        {
        }

        public override bool CanExecute(params Object[] paras)
        {
            EditPreSharedKeyContext keyContext = paras[0] as EditPreSharedKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            PreSharedKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            return string.IsNullOrEmpty(newKey.KeyAliasError) && newKey.IsKeyValueOrMaskValid;
        }

        protected override object ExecuteCmd(params Object[] paras)
        {
            EditPreSharedKeyContext keyContext = paras[0] as EditPreSharedKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            PreSharedKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            // Done before validation and before the comparison with the old alias, so both use the
            // same text.
            newKey.Alias = Utility.GetActualValue(newKey.Alias);

            // If the registered validation service isn't an IKeyValidationService, both checks are
            // skipped.
            IKeyValidationService validationService = ServiceContainer.Instance.ValidationService as IKeyValidationService;
            if (validationService != null)
            {
                CommonException error;
                if (!validationService.ValidatePreSharedKeyAlias(newKey.Alias, out error))
                {
                    // The validation error's code is reused and the error kept as inner exception;
                    // the value stays masked.
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Alias. Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                // A mask containing '*' skips value validation; the same test below keeps KeyValue
                // out of the edited fields.
                if (!newKey.KeyValueMask.Contains('*') && !validationService.ValidatePreSharedKeyValue(newKey.KeyValue, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Value. Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }
            }

            // Pre-shared keys live in the key store in every mode (the desktop program's local
            // store too), so unlike the set based keys they are saved in single-user mode as well.
            PreSharedKey returnKey = null;
            // Example: alias changed from K1 to K2 with mask **** gives [Alias]; unchanged alias
            // with mask abcd gives [KeyValue]; unchanged alias with mask **** gives no fields, no
            // service call and a null result. The alias comparison is case-sensitive.
            List<string> editedFieldNames = new List<string>();
            if (!newKey.Alias.Equals(keyContext.OldKey.Alias))
            {
                editedFieldNames.Add("Alias");
            }

            if (!string.IsNullOrEmpty(newKey.KeyValueMask) && !newKey.KeyValueMask.Contains('*'))
            {
                editedFieldNames.Add("KeyValue");
            }

            if (editedFieldNames.Any())
            {
                returnKey = EditFields(keyContext, newKey, editedFieldNames);
            }

            if (returnKey != null)
            {
                // Only a key the service returned goes to the view cache.
                ViewCacheNotifier.NotifyViewCacheAddItems(new List<PreSharedKey> { returnKey });
            }

            return returnKey;
        }

        /// <summary>
        /// The server reports failure through the out parameter, so the error is checked after the
        /// call; the key value is always printed as ***.
        /// </summary>
        private PreSharedKey EditFields(EditPreSharedKeyContext keyContext, PreSharedKey newKey, List<string> editedFieldNames)
        {
            CommonException error = null;
            MatrixKey oldServerKey = ModelConverter.ToServerModel(keyContext.OldKey);
            // The reply is converted to the UI model and cast before the error is looked at.
            PreSharedKey editedKey = ModelConverter.ToUiModel(ServiceContainer.Instance.PreSharedKeyService.UpdateMatrixKey(oldServerKey, ModelConverter.ToServerModel(newKey), editedFieldNames, out error), true) as PreSharedKey;

            // A legacy error is rewrapped with its own code and a message naming the key type,
            // edited fields and the old key's UUID; any other error is rethrown unchanged.
            if (error is LegacyCommonException svrException)
            {
                throw new LegacyCommonException(
                    (CommonErrorCode)svrException.ErrorCode,
                    FormattableString.Invariant($"Key Type: <{newKey.GetType()}>; Fields: <{string.Concat(editedFieldNames.Select(x => $"{x} "))}>; Value: <***>; UUID: <{((IEntity)oldServerKey).Uuid}>"),
                    svrException);
            }

            if (error != null)
            {
                throw error;
            }

            return editedKey;
        }
    }
}
