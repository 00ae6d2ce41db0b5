/*
 * Applies an edit of a single PCR system field. ExecuteCmd validates the edit through the UI
 * validation service, and PCRLocalService turns it into field/value pairs plus the radio used for
 * validation. A committed edit is saved through the PCR system service. An uncommitted edit is
 * applied locally to an entity copy by reflection. Whenever the system ID is kept, the results are
 * copied into the passed-in system object, so callers holding it see the change.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Reflection;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using PCRSystem = Pritatro.CommonCPS.RadioManagement.UIModels.PCRSystem;

    internal class EditPcrSystemCommand : CommandBase
    {
        /// <summary>
        /// Expected paras layout: [0] the system, [1] the edited field name, [2] the new value, and
        /// optionally [4] a bool commit flag; paras[3] is not read here. With fewer than five
        /// entries the edit commits.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            string message = string.Empty;
            var editedFieldName = paras[1] as string;
            var value = paras[2] as object;
            var isCommit = true;
            if (paras.Length >= 5)
            {
                isCommit = (bool)paras[4];
            }
            var oldSystem = paras[0] as PCRSystem;
            if (oldSystem == null || string.IsNullOrEmpty(editedFieldName))
            {
                throw new ArgumentException("paras");
            }
            // If the service is not an IPcruiValidaionService, or validation fails with an empty
            // message, the unchanged system is returned without an error.
            var pcrService = UIValidateService as IPcruiValidaionService;
            if (pcrService != null && pcrService.ValidateWhenEditRadioSystemColumn(oldSystem, editedFieldName, value, out message))
            {
                IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues;
                Radio validateRadio;
                PCRLocalService.PrepareRadioSystemValue(oldSystem, editedFieldName, value, out fieldValues, out validateRadio);
                if (isCommit)
                {
                    return ExecuteCmdCommit(editedFieldName, oldSystem, fieldValues, validateRadio);
                }
                else
                {
                    return ExecuteCmdNotCommit(oldSystem, fieldValues);
                }
            }
            else if (!string.IsNullOrEmpty(message))
            {
                throw new LegacyCommonException(CommonErrorCode.RmValidation, message);
            }
            return oldSystem;
        }

        private object ExecuteCmdCommit(string editedFieldName, PCRSystem oldSystem, IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues, Radio validateRadio)
        {
            var service = ServiceContainer.Instance.PcrSystemService;
            var newSystem = service.EditSystemFields(validateRadio, oldSystem.ID, fieldValues);
            var result = ModelConverter.ToUiModel(newSystem, true);
            // A different ID means the service produced another system record, so the radio's
            // whole system view is refreshed and the new model is returned instead of the old
            // object.
            if (oldSystem.ID != result.ID)
            {
                PCRLocalService.RefreshRadioSystemViewForRadio((MatrixRadio)(validateRadio));
                return result;
            }
            else
            {
                oldSystem.CopyFrom(result);

                // An authentication key edit refreshes the radio's full system view; any other
                // field only notifies the view cache about this one system.
                if (editedFieldName == PCRRadioSystemFieldType.DMR3AuthenticationKey.ToString())
                {
                    PCRLocalService.UpdateRadioSystemViewForRadio(validateRadio);
                }
                else
                {
                     ViewCacheNotifier.NotifyViewCacheUpdateItems(new List<PCRSystem> { result });
                }

                return oldSystem;
            }
        }

        private static object ExecuteCmdNotCommit(PCRSystem oldSystem, IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues)
        {
            // Nothing reaches the service here. Each field type name must match a property on the
            // entity, or GetProperty returns null and SetValue throws.
            var newSystem = oldSystem.ToEntity();
            foreach (KeyValuePair<PCRRadioSystemFieldType, object> pair in fieldValues)
            {
                PropertyInfo property = newSystem.GetType().GetProperty(pair.Key.ToString());
                property.SetValue(newSystem, pair.Value);
            }
            PCRSystem resultSystem = ModelConverter.ToUiModel(newSystem, true);
            oldSystem.CopyFrom(resultSystem);
            return oldSystem;
        }
    }
}
