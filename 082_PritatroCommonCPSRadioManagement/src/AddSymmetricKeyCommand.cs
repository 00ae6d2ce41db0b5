/*
 * Adds a symmetric key. CanExecute enables the command only from the key's alias, ID and value
 * error strings. ExecuteCmd converts the alias, checks ID, alias and value again through the
 * validation service, then stores the key through the symmetric key service and passes the stored
 * copy to the view cache. An AddSymmetricKeyContext is expected as the first parameter; if it or
 * its key is missing, NullParameter is thrown rather than false returned.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using System.Collections.Generic;
    using FormattableString = System.FormattableString;

    class AddSymmetricKeyCommand : CommandBase
    {
        /// <summary>
        /// Check if this key can be added to DB
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            AddSymmetricKeyContext keyContext = paras[0] as AddSymmetricKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            SymmetricKey key = keyContext.SymmetricKey;

            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");

            // Each error string must be null or empty for the key to count as addable.
            return string.IsNullOrEmpty(key.KeyAliasError)
                && string.IsNullOrEmpty(key.KeyIDError)
                && string.IsNullOrEmpty(key.KeyValueError);
        }

        /// <summary>
        /// Execute the Command
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            AddSymmetricKeyContext keyContext = paras[0] as AddSymmetricKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            SymmetricKey key = keyContext.SymmetricKey;
            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");


            // The converted alias is written back onto the context's key, so the messages and the
            // server model below use it.
            key.Alias = key.Alias.GetActualValue();

            // A validation service that does not implement IPcrValidationService gives null here,
            // and all checks are then skipped.
            var validation = ServiceContainer.Instance.ValidationService as IPcrValidationService;
            if (validation != null)
            {
                Pritatro.Common.CustomException.CommonException error;
                // The checks run in the order ID, alias, value. The first failure throws with the
                // service's error code, and the service exception becomes the inner exception.
                if (!validation.ValidateSymmetricKeyID(key.KeyID, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong ID. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
                if (!validation.ValidateSymmetricKeyAlias(key.Alias, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Alias. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
                if (!validation.ValidateSymmetricKeyValue(key.KeyValue, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Value. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
            }

            SymmetricKey newKey = null;
            // In single operation mode nothing is stored and null is returned.
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // A server result that does not convert to a SymmetricKey leaves newKey null, so
                // no view cache notification follows.
                newKey = ModelConverter.ToUiModel(ServiceContainer.Instance.SymmetricKeyService.AddMatrixKey(key.ToServerModel())) as SymmetricKey;
                if (newKey != null)
                {
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<SymmetricKey>() { newKey });
                }
            }

            return newKey;
        }
    }
}
