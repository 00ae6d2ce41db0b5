/*
 * Checks a new OTAP key and sends it to the server. CanExecute enables the command only while the
 * key shows no alias, ID or value error. ExecuteCmd replaces the alias with the result of
 * Utility.GetActualValue. If a key validation service is registered, it then checks the ID, alias
 * and value in that order. Finally it adds the server model of the key through the OTAP key
 * service and passes the returned key to the view cache.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.Common.LogUtility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class AddOtapKeyCommand : CommandBase
    {
        /// <summary>
        /// A missing context or key throws instead of returning false. The command is enabled only
        /// when all three error strings are null or empty. For example, KeyIDError "" with the
        /// other two null gives true.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            AddOTAPKeyContext context = paras[0] as AddOTAPKeyContext;
            if (context == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CPS_NPECommand, "keyContext");
            }

            OTAPKey key = context.OTAPKey as OTAPKey;
            if (key == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CPS_NPECommand, "key");
            }

            return String.IsNullOrEmpty(key.KeyAliasError) && String.IsNullOrEmpty(key.KeyIDError) && String.IsNullOrEmpty(key.KeyValueError);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            AddOTAPKeyContext context = paras[0] as AddOTAPKeyContext;
            if (context == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CPS_NPECommand, "keyContext");
            }

            OTAPKey key = context.OTAPKey as OTAPKey;
            if (key == null)
            {
                throw new LegacyCommonException(CommonErrorCode.CPS_NPECommand, "key");
            }

            // The alias is replaced before validation, so the validator and the error messages
            // below both see the converted value.
            key.Alias = Utility.GetActualValue(key.Alias);

            // If ValidationService does not implement IKeyValidationService, all three checks are
            // skipped and the key is added without them.
            var service = ServiceContainer.Instance.ValidationService as IKeyValidationService;
            if (service != null)
            {
                Pritatro.Common.CustomException.CommonException ex;

                // The first failed check throws, so later checks do not run. The thrown exception
                // carries the validator's error code, cast to CommonErrorCode, and keeps the
                // validator's exception as its inner exception.
                if (!service.ValidateOTAPAuthorizationKeyId(key.KeyID, out ex))
                {
                    throw new LegacyCommonException(
                       (CommonErrorCode)ex.ErrorCode,
                       FormattableString.Invariant($"Wrong ID. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"),
                       ex);
                }

                if (!service.ValidateOTAPAuthorizationKeyAlias(key.Alias, out ex))
                {
                    throw new LegacyCommonException(
                       (CommonErrorCode)ex.ErrorCode,
                       FormattableString.Invariant($"Wrong Alias. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"),
                       ex);
                }

                if (!service.ValidateOTAPAuthorizationKeyValue(key.KeyValue, out ex))
                {
                    throw new LegacyCommonException(
                       (CommonErrorCode)ex.ErrorCode,
                       FormattableString.Invariant($"Wrong Value. Key ID: <{key.KeyID}>; Alias: <{key.Alias}>"),
                       ex);
                }
            }

            // The key is converted to a server model, added, and the result converted back. If the
            // result is not an OTAPKey, the cast yields null; the cache is then not notified and
            // null is returned.
            OTAPKey tmpKey = ModelConverter.ToUiModel(ServiceContainer.Instance.OtapKeyService.AddMatrixKey(ModelConverter.ToServerModel(key))) as OTAPKey;
            if (tmpKey != null)
            {
                ViewCacheNotifier.NotifyViewCacheAddItems(new List<OTAPKey>() { tmpKey });
            }

            return tmpKey;
        }
    }
}
