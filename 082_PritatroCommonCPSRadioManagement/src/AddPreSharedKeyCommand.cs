/*
 * Adds one pre-shared key described by an AddPreSharedKeyContext and returns the stored key as a
 * UI model. CanExecute and ExecuteCmd both throw when the context or its key is missing.
 * CanExecute then enables the command only when the key has no alias or value error text and both
 * alias and value are non-blank. ExecuteCmd normalizes and validates the alias and value. When
 * override is requested and a key with the same alias exists, it replaces that key's value;
 * otherwise it adds a new key. It then pushes any stored result into the view cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class AddPreSharedKeyCommand : CommandBase
    {
        /// <summary>
        /// Missing input is reported by throwing rather than by returning false, so callers must
        /// pass an AddPreSharedKeyContext with a non-null PreSharedKey even when only asking
        /// whether the command is enabled.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            var paraData = paras[0] as AddPreSharedKeyContext;
            if (paraData == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterError, "keyContext");
            }

            var key = paraData.PreSharedKey;
            if (key == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterError, "key");
            }

            return string.IsNullOrEmpty(key.KeyAliasError) && string.IsNullOrEmpty(key.KeyValueError) &&
                   !string.IsNullOrWhiteSpace(key.Alias) && !string.IsNullOrWhiteSpace(key.KeyValue);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var paraData = paras[0] as AddPreSharedKeyContext;
            if (paraData == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterError, "keyContext");
            }

            var key = paraData.PreSharedKey;
            if (key == null)
            {
                throw new LegacyCommonException(CommonErrorCode.ParameterError, "key");
            }

            // The alias is replaced by the GetActualValue result before validation and before the
            // alias lookup, so both steps use the same value that is then saved.
            key.Alias = Utility.GetActualValue(key.Alias);

            // [PTP] [MR2.0][PTP][RMC]Should validate key's alias value when creating or editing a key
            if (ServiceContainer.Instance.ValidationService is IKeyValidationService validationService)
            {
                if (!validationService.ValidatePreSharedKeyAlias(key.Alias, out var err))
                {
                    throw new LegacyCommonException((CommonErrorCode)err.ErrorCode,
                        FormattableString.Invariant($"Wrong Alias. Alias: <{key.Alias}>"), err);
                }

                if (!validationService.ValidatePreSharedKeyValue(key.KeyValue, out err))
                {
                    throw new LegacyCommonException((CommonErrorCode)err.ErrorCode,
                        FormattableString.Invariant($"Wrong Value. Alias: <{key.Alias}>"),
                        err);
                }   
            }

            var keyService = ServiceContainer.Instance.PreSharedKeyService;
            
            // Existing keys are matched by exact, case-sensitive alias equality, and only the
            // first match among all pre-shared keys is used.
            var existingKey = keyService.ListMatrixKeys(MatrixKeyType.PreSharedKey).FirstOrDefault(k => k.Alias == key.Alias);
            UIModels.PreSharedKey result;
            // Without the override flag, a key whose alias already exists still goes through
            // AddMatrixKey. With the flag, only the KeyValue property of the existing key is
            // updated.
            if (paraData.ShouldOverrideExistingKey && existingKey != null)
            {
                // For new created keys, they are just like other new models, they are not saved until the context is saved. 
                // Therefore 'AddMatrixKey' will only save accepted the key in the database directly to make the key image, keys are readonly in database.
                // When user try to overwrite a key, should call 'UpdateMatrixKey' instead of calling 'AddMatrixKey' again to supersede the new key in database.
                result =
                    keyService.UpdateMatrixKey(
                        existingKey, key.ToServerModel(), new List<string> {nameof(KeyValueProxy.KeyValue)}, out var error).ToUiModel() as UIModels.PreSharedKey
                        ;
                // UpdateMatrixKey reports failure through its out parameter instead of throwing. A
                // LegacyCommonException is rewrapped with the alias and the existing key's UUID,
                // and any other error is rethrown unchanged.
                if (error is LegacyCommonException commonError)
                {
                    throw new LegacyCommonException((CommonErrorCode)commonError.ErrorCode,
                        FormattableString.Invariant($"Alias: <{key.Alias}>; UUID: <{existingKey.Uuid}>"),
                        commonError);
                }

                if (error != null)
                {
                    throw error;
                }
            }
            else
            {
                result =
                    keyService.AddMatrixKey(
                        key.ToServerModel()).ToUiModel() as UIModels.PreSharedKey;
            }

            // The result is null when the returned model does not convert to a PreSharedKey; in
            // that case the view cache is not notified and null is returned.
            if (result != null)
            {
                ViewCacheNotifier.NotifyViewCacheAddItems(new List<UIModels.PreSharedKey> {result});
            }

            return result;
        }
    }
}
