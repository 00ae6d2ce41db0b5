/*
 * Edits an existing symmetric key. CanExecute gates the command on the key's alias and ID error
 * text and its value-or-mask flag. ExecuteCmd cleans up the alias, runs the ID, alias and value
 * checks, collects the names of the fields that changed and hands them to EditFields, which calls
 * the symmetric key service and turns a reported error into an exception. Nothing is sent, and
 * null is returned, in single operation mode or when no field changed. A successful update is then
 * pushed to the view cache.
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
    class EditSymmetricKeyCommand : CommandBase
    {
        public EditSymmetricKeyCommand() : base(null, null)
        {
        }

        /// <summary>
        /// CanExecute
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params Object[] paras)          
        {
            // Throws when paras[0] is missing or is not an EditSymmetricKeyContext, so the command
            // needs that context as its first argument.
            EditSymmetricKeyContext keyContext = paras[0] as EditSymmetricKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            SymmetricKey newKey = keyContext.NewKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            return string.IsNullOrEmpty(newKey.KeyAliasError) && string.IsNullOrEmpty(newKey.KeyIDError) && newKey.IsKeyValueOrMaskValid;
        }

        /// <summary>
        /// ExecuteCMD
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params Object[] paras)
        {
            EditSymmetricKeyContext keyContext = paras[0] as EditSymmetricKeyContext;
            if (keyContext == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "keyContext");
            }

            SymmetricKey newKey = keyContext.NewKey;
            var oldKey = keyContext.OldKey;
            if (newKey == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "key");
            }

            // The cleaned-up alias replaces the typed one on the key itself, so validation, the
            // change check and the update all use it.
            newKey.Alias = Utility.GetActualValue(newKey.Alias);

            IKeyValidationService validationService = ServiceContainer.Instance.ValidationService as IKeyValidationService;
            // If the validation service is not an IKeyValidationService, validation is skipped
            // entirely. The checks run ID, then alias, then value, and the first failure throws
            // with the service's error code and the service error as the inner exception.
            if (validationService != null)
            {
                CommonException error;

                if (!validationService.ValidateSymmetricKeyID(newKey.KeyID, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong ID. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                if (!validationService.ValidateSymmetricKeyAlias(newKey.Alias, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Alias. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }

                // A mask containing '*' means the value was left masked, so the value check is
                // skipped.
                if (!newKey.KeyValueMask.Contains('*') && !validationService.ValidateSymmetricKeyValue(newKey.KeyValue, out error))
                {
                    throw new LegacyCommonException(
                        (CommonErrorCode)error.ErrorCode,
                        FormattableString.Invariant($"Wrong Value. Key ID: <{newKey.KeyID}>; Alias: <{newKey.Alias}>; Value: <***>"),
                        error);
                }
            }

            SymmetricKey returnKey = null;
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // Example: a new ID, a new alias and a mask with '*' give ["KeyID","Alias"].
                // "KeyValue" is added only for a non-empty mask without '*'.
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

                // returnKey stays null when no field changed or the converted result is not a
                // SymmetricKey, and the cache is then left alone.
                if (returnKey != null)
                {
                    //fire an update notification after command operation has update the database, to refresh cache.
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<SymmetricKey> { returnKey });
                }
            }

            return returnKey;
        }

        /// <summary>
        /// Edit Symmetric key's all fields. 
        /// </summary>
        /// <param name="keyContext">old key</param>
        /// <param name="newKey">new key</param>
        /// <returns></returns>
        private SymmetricKey EditFields(EditSymmetricKeyContext keyContext, SymmetricKey newKey, List<string> editedFieldNames)
        {
            CommonException error = null;
            // The service reports errors through the out parameter rather than throwing. The
            // returned server model is converted back to a UI model and cast with as.
            SymmetricKey symmetricKey = ModelConverter.ToUiModel(ServiceContainer.Instance.SymmetricKeyService.UpdateMatrixKey(ModelConverter.ToServerModel(keyContext.OldKey), ModelConverter.ToServerModel(newKey), editedFieldNames, out error), true) as SymmetricKey;

            // A LegacyCommonException gets wrapped with the key type, the changed fields and the
            // old key's UUID. Any other non-null error is rethrown as it is.
            var svrException = error as LegacyCommonException;
            if (svrException != null)
            {
                // Names are joined with a trailing space each, so ["Alias","KeyValue"] becomes
                // "Alias KeyValue ". The key value is always written as ***.
                var exception = new LegacyCommonException(
                    (CommonErrorCode)svrException.ErrorCode,
                    FormattableString.Invariant($"Key Type: <{newKey.GetType()}>; Fields: <{string.Concat(editedFieldNames.Select(x => $"{x} "))}>; Value: <***>; UUID: <{((IEntity)ModelConverter.ToServerModel(keyContext.OldKey)).Uuid}>"),
                    svrException);

                throw exception;
            }

            if (error != null)
            {
                throw error;
            }

            return symmetricKey;
        }
    }
}
