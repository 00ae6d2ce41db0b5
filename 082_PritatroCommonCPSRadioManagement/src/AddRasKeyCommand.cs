/*
 * Adds a RAS key. CanExecute enables the command only when the alias and value carry no error
 * text. ExecuteCmd converts the alias, checks alias and value through the validation service, then
 * stores the key through the RAS key service and passes the stored copy to the view cache. A
 * missing AddRASKeyContext or key raises NullParameter instead of returning false.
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

    class AddRasKeyCommand : CommandBase
    {
        /// <summary>
        /// Check if this key can be added to DB
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            AddRASKeyContext keyContext = paras[0] as AddRASKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            RASKey key = keyContext.RASKey;

            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");

            // RAS keys have no ID error here, so only the alias and value errors decide; null or
            // empty means no error.
            return string.IsNullOrEmpty(key.KeyAliasError) && string.IsNullOrEmpty(key.KeyValueError);
        }

        /// <summary>
        /// Execute the Command
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            AddRASKeyContext keyContext = paras[0] as AddRASKeyContext;
            if (keyContext == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "keyContext");
            RASKey key = keyContext.RASKey;
            if (key == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "key");


            // The alias is overwritten on the context's key object, so the messages and the server
            // model both use the converted value.
            key.Alias = key.Alias.GetActualValue();

            // If the validation service is not an IPcrValidationService, the cast gives null and
            // validation is skipped entirely.
            var validation = ServiceContainer.Instance.ValidationService as IPcrValidationService;
            if (validation != null)
            {
                Pritatro.Common.CustomException.CommonException error;
                // The alias is checked before the value, and the first failure throws with the
                // service's error as the inner exception. The messages name only the alias.
                if (!validation.ValidateRASKeyAlias(key.Alias, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Alias. Alias: <{key.Alias}>"), error);
                }
                if (!validation.ValidateRASKeyValue(key.KeyValue, out error))
                {
                    throw new LegacyCommonException((CommonErrorCode)error.ErrorCode, FormattableString.Invariant(
                        $"Wrong Value. Alias: <{key.Alias}>"), error);
                }
            }

            RASKey newKey = null;
            // In single operation mode nothing is stored and null is returned.
            if (!RuntimeInfo.IsOperationModeSingle)
            {
                // If the server result does not convert to a RASKey, newKey stays null and the
                // view cache is not notified.
                newKey = ModelConverter.ToUiModel(ServiceContainer.Instance.RasKeyService.AddMatrixKey(key.ToServerModel())) as RASKey;
                if (newKey != null)
                {
                    ViewCacheNotifier.NotifyViewCacheAddItems(new List<RASKey>() { newKey });
                }
            }

            return newKey;
        }
    }
}
