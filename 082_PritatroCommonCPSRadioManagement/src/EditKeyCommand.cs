/*
 * Edits one field of a key. ExecuteCmd sets the new value on a clone by reflection and asks the
 * service for that key type to update the stored key from the old and new server models. The
 * returned server key is copied back into the original key object, which is then returned, so the
 * caller's instance shows the stored state.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using System.Collections.Generic;
    using System.Reflection;
    using FormattableString = System.FormattableString;

    class EditKeyCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("")) return false;
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            string fieldName = paras[1] as string;
            object newValue = paras[2];
            KeyBase oldKey = paras[0] as KeyBase;
            if (oldKey == null) throw new LegacyCommonException(CommonErrorCode.NullParameter, "oldKey");
            if (string.IsNullOrEmpty(fieldName)) throw new LegacyCommonException(CommonErrorCode.NullParameter, "editedFieldName");

            // Only the clone is changed, so oldKey still supplies the unchanged server model for
            // the update.
            KeyBase newKey = oldKey.Clone() as KeyBase;
            if (newKey != null)
            {
                // fieldName must name a public property of the key's runtime type; otherwise
                // GetProperty returns null and the call throws NullReferenceException. A value of
                // the wrong type makes SetValue throw.
                newKey.GetType().GetProperty(fieldName).SetValue(newKey, newValue, null);
                
                MatrixKey newServerKey;
                Pritatro.Common.CustomException.CommonException error;
                newServerKey = GetKeyService(newKey).UpdateMatrixKey(oldKey.ToServerModel(), newKey.ToServerModel(), new List<string> { fieldName }, out error);

                // A legacy error is thrown again with the key type, field, value and UUID added;
                // any other error is thrown as it is.
                LegacyCommonException legacyEx = error as LegacyCommonException;
                if (legacyEx != null)
                {
                    throw new LegacyCommonException((CommonErrorCode)legacyEx.ErrorCode,
                        FormattableString.Invariant($"Key Type: <{newKey.GetType()}>; Field: <{fieldName}>; Value: <{newValue}>; UUID: <{oldKey.ToServerModel().Uuid}>"), legacyEx);
                }
                else if (error != null)
                {
                    throw error;
                }

                // When the service returns no key, oldKey keeps its previous values.
                if (newServerKey != null)
                {
                    ((EntityWrapper<MatrixKey>)oldKey).CopyFrom(ModelConverter.ToUiModel(newServerKey, true));
                }
            }

            return oldKey;
        }

        private IKeyService GetKeyService(KeyBase key)
        {
            if (key is OTAPKey)
                return ServiceContainer.Instance.OtapKeyService;
            if (key is PrivacyKey)
                return ServiceContainer.Instance.PrivacyKeyService;
            if (key is RASKey)
                return ServiceContainer.Instance.RasKeyService;
            if (key is SymmetricKey)
                return ServiceContainer.Instance.SymmetricKeyService;
            if (key is PreSharedKey)
                return ServiceContainer.Instance.PreSharedKeyService;
            // The first matching type wins; for example, a RASKey goes to RasKeyService. Any other
            // type throws InvalidParameter naming that type.
            throw new LegacyCommonException(CommonErrorCode.InvalidParameter, key?.GetType()?.ToString());
        }
    }
}
