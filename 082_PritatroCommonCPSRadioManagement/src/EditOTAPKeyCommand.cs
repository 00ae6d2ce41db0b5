/*
 * Edits an existing OTAP key. CanExecute enables the command from the key's own error flags.
 * ExecuteCmd cleans up the alias, re-checks the ID, alias and value, works out which fields
 * changed and passes them to EditFields, which sends the update to the OTAP key service. The
 * command returns null and sends nothing in single operation mode or when no field changed. A
 * successful update is pushed to the view cache.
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
    class EditOTAPKeyCommand : CommandBase
    {
        public EditOTAPKeyCommand() : base(null, null)
        {
        }

        /// <summary>
        /// CanExecute
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params Object[] paras)          
        {
            // Throws instead of returning false when paras[0] is missing or is not an
            // EditOTAPKeyContext, so callers must always pass the context first.
            EditOTAPKeyContext keyContext = paras[0] as EditOTAPKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            OTAPKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            // True only when both error strings are null or empty and the key reports its value or
            // mask as valid.
            return string.IsNullOrEmpty(newKey.KeyAliasError) && string.IsNullOrEmpty(newKey.KeyIDError) && newKey.IsKeyValueOrMaskValid;
        }

        /// <summary>
        /// ExecuteCMD
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params Object[] paras)
        {
            EditOTAPKeyContext keyContext = paras[0] as EditOTAPKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            OTAPKey newKey = keyContext.NewKey;
            var oldKey = keyContext.OldKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            // The cleaned-up alias is written back into the key, so validation, the change check
            // and the server update all see the same value.
            newKey.Alias = Utility.GetActualValue(newKey.Alias);

            IKeyValidationService validationService = ServiceContainer.Instance.ValidationService as IKeyValidationService;
            // If the validation service does not implement IKeyValidationService, all three checks
            // are skipped. Checks run in the order ID, alias, value, and the first failure throws
            // with the service's error code and error as the inner exception.
            if (validationService != null)
            {
                CommonException error;

                if (!validationService.ValidateOTAPAuthorizationKeyId(newKey.KeyID, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong ID. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                if (!validationService.ValidateOTAPAuthorizationKeyAlias(newKey.Alias, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Alias. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                // A '*' in the mask means the value is still masked and was not retyped, so it is
                // not validated.
                if (!newKey.KeyValueMask.Contains('*') && !validationService.ValidateOTAPAuthorizationKeyValue(newKey.KeyValue, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Value. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }
            }

            OTAPKey returnKey = null;
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // Example: a changed ID, an unchanged alias and a mask containing '*' give
                // ["KeyID"]. An empty mask or one containing '*' never adds "KeyValue".
                List<string> editedFieldNames = new List<string>();
                if (newKey.KeyID != oldKey.KeyID)
                {
                    editedFieldNames.Add("KeyID");
                }

                if (!newKey.Alias.Equals(oldKey.Alias))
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

                // returnKey is null when nothing changed or the converted result is not an
                // OTAPKey, and then the cache is not notified.
                if (returnKey != null)
                {
                    //fire an update notification after command operation has update the database, to refresh cache.
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<OTAPKey> { returnKey });
                }
            }

            return returnKey;
        }

        /// <summary>
        /// Edit OTAP key's all fields. 
        /// </summary>
        /// <param name="keyContext">old key</param>
        /// <param name="newKey">new key</param>
        /// <returns></returns>
        private OTAPKey EditFields(EditOTAPKeyContext keyContext, OTAPKey newKey, List<string> editedFieldNames)
        {
            CommonException error = null;
            // The service reports failure through the out parameter instead of throwing. The
            // result is turned into a UI model and cast with as.
            OTAPKey otapKey = ModelConverter.ToUiModel(ServiceContainer.Instance.OtapKeyService.UpdateMatrixKey(ModelConverter.ToServerModel(keyContext.OldKey), ModelConverter.ToServerModel(newKey), editedFieldNames, out error), true) as OTAPKey;

            // A LegacyCommonException is wrapped with its own code and with the key type, the
            // changed field names and the old key's UUID. Any other error is rethrown as it is.
            var svrException = error as LegacyCommonException;
            if (svrException != null)
            {
                // Each field name is followed by a space, so ["KeyID","Alias"] becomes "KeyID
                // Alias ". The value is always written as ***.
                var exception = new LegacyCommonException(
                    (CommonErrorCode)svrException.ErrorCode,
                    FormattableString.Invariant($"Key Type: <{newKey.GetType()}>; Field: <{string.Concat(editedFieldNames.Select(x => $"{x} "))}>; Value: <***>; UUID: <{((IEntity)ModelConverter.ToServerModel(keyContext.OldKey)).Uuid}>"),
                    svrException);

                throw exception;
            }

            if (error != null)
            {
                throw error;
            }

            return otapKey;
        }
    }
}
