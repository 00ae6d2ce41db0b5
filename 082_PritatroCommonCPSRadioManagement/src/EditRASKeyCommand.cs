/*
 * Edits a RAS key passed in an EditRASKeyContext as paras[0]; both entry points throw
 * LegacyCommonException with ArgumentNull if the context or its new key is missing. ExecuteCmd
 * replaces the alias with Utility.GetActualValue of it and runs the registered PCR validation
 * checks in every mode, but collects edited field names and calls the RAS key service through
 * EditFields only outside single-user mode. A returned key is added to the view cache and
 * returned; otherwise the result is null.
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
    /// Edits one stored RAS key: checks the new alias and value, then outside single-user mode
    /// saves only the changed fields on the server and refreshes the shared view cache, as the
    /// other edit key commands do. This key type has no ID.
    /// </summary>
    class EditRASKeyCommand : CommandBase
    {
        public EditRASKeyCommand() : base(null, null)
        {
        }

        public override bool CanExecute(params Object[] paras)
        {
            EditRASKeyContext keyContext = paras[0] as EditRASKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            RASKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            return string.IsNullOrEmpty(newKey.KeyAliasError) && newKey.IsKeyValueOrMaskValid;
        }

        protected override object ExecuteCmd(params Object[] paras)
        {
            EditRASKeyContext keyContext = paras[0] as EditRASKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            RASKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            // Done before the checks and the comparison with the old alias, so both use the same
            // text.
            newKey.Alias = Utility.GetActualValue(newKey.Alias);

            // If the registered validation service isn't an IPcrValidationService, both checks are
            // skipped.
            IPcrValidationService validationService = ServiceContainer.Instance.ValidationService as IPcrValidationService;
            if (validationService != null)
            {
                CommonException error;
                if (!validationService.ValidateRASKeyAlias(newKey.Alias, out error))
                {
                    // The validation error's code is reused and the error kept as inner exception.
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Alias. Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                // A mask with a '*' skips value validation, and the same test below leaves
                // KeyValue out of the edited fields.
                if (!newKey.KeyValueMask.Contains('*') && !validationService.ValidateRASKeyValue(newKey.KeyValue, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Value. Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }
            }

            RASKey returnKey = null;
            // In single-user mode nothing is saved and null is returned, even after a valid
            // change.
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // Example: alias K1 renamed to K2 with mask **** gives [Alias]; same alias with
                // mask abcd gives [KeyValue]; same alias with **** gives no fields and a null
                // result.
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
                    // Only a key the service returned reaches the view cache.
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<RASKey> { returnKey });
                }
            }

            return returnKey;
        }

        /// <summary>
        /// The server reports failure through the out parameter, so the error is checked after the
        /// call; the key value is always printed as ***.
        /// </summary>
        private RASKey EditFields(EditRASKeyContext keyContext, RASKey newKey, List<string> editedFieldNames)
        {
            CommonException error = null;
            MatrixKey oldServerKey = ModelConverter.ToServerModel(keyContext.OldKey);
            // The reply is converted and cast before the error is examined.
            RASKey editedKey = ModelConverter.ToUiModel(ServiceContainer.Instance.RasKeyService.UpdateMatrixKey(oldServerKey, ModelConverter.ToServerModel(newKey), editedFieldNames, out error), true) as RASKey;

            // A legacy error is rewrapped with its code and a message naming the key type, edited
            // fields and the old key's UUID; other errors are rethrown unchanged.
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
