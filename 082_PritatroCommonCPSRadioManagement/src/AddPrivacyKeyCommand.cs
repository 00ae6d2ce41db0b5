/*
 * Adds a privacy key. CanExecute enables the command only from the key's three validation-error
 * strings. ExecuteCmd converts the alias, checks ID, alias and value again through the validation
 * service, then stores the key through the privacy key service and passes the stored copy to the
 * view cache. Both methods expect an AddPrivacyKeyContext as the first parameter and throw, rather
 * than return false, when it or its key is missing.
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

    class AddPrivacyKeyCommand : CommandBase
    {
        /// <summary>
        /// Check if this key can be added to DB
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            AddPrivacyKeyContext keyContext = paras[0] as AddPrivacyKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            PrivacyKey key = keyContext.PrivacyKey;

            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");

            // A null or empty error string counts as no error, so the command is enabled only when
            // alias, ID and value all have none.
            return string.IsNullOrEmpty(key.KeyAliasError)
                && string.IsNullOrEmpty(key.KeyIDError)
                && string.IsNullOrEmpty(key.KeyValueError);
        }

        /// <summary>
        /// Execute the Command
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            AddPrivacyKeyContext keyContext = paras[0] as AddPrivacyKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            PrivacyKey key = keyContext.PrivacyKey;
            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");


            // The alias is replaced on the context's own key object, so the error messages and the
            // server model below both use the converted value.
            key.Alias = key.Alias.GetActualValue();

            // If the registered validation service does not implement IPcrValidationService, the
            // cast gives null and all three checks are skipped.
            var validation = ServiceContainer.Instance.ValidationService as IPcrValidationService;
            if (validation != null)
            {
                Pritatro.Common.CustomException.CommonException error;
                // The checks run in the order ID, alias, value. The first failure throws with the
                // service's error code and keeps the service's exception as the inner exception.
                if (!validation.ValidatePrivacyKeyID(key.KeyID, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong ID. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
                if (!validation.ValidatePrivacyKeyAlias(key.Alias, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Alias. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
                if (!validation.ValidatePrivacyKeyValue(key.KeyValue, out error, false))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Value. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"), error);
                }
            }

            PrivacyKey newKey = null;
            // In single operation mode nothing is stored and the method returns null.
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // A server result that does not convert to a PrivacyKey leaves newKey null, so the
                // view cache gets no notification.
                newKey = ModelConverter.ToUiModel(ServiceContainer.Instance.PrivacyKeyService.AddMatrixKey(key.ToServerModel())) as PrivacyKey;
                if (newKey != null)
                {
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<PrivacyKey>() { newKey });
                }
            }

            return newKey;
        }
    }
}
