/*
 * Applies a single column edit to a SAC record. The UI validation service checks the edit, which
 * is then turned into field-value pairs, sent to the shared SAC record service, and the record the
 * server returns is copied back into the same UI object. The validation service can hand back a
 * message whether it accepts or rejects the edit, and a non-empty message is thrown as a
 * LegacyCommonException either way; only an accepted edit has been sent before that. Without a
 * validation service of the expected type, nothing is saved and the record is returned unchanged.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System;
    using System.Collections.Generic;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.Common.LegacyCustomException;
    using System.Collections;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using System.Windows;
    using System.Windows.Threading;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Class --> EditSACRecordCommand
    /// This command is to edit SAC record field.
    /// </summary>
    internal class EditSacRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters. A PCRManageSystemSACInfo, the column name and edited value</param>
        /// <returns>The edited record.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            string messageText = string.Empty;
            string columnName = paras[1] as string;
            object value = paras[2];
            PCRManageSystemSACInfo sacContentToEdit = paras[0] as PCRManageSystemSACInfo;

            // A missing record or an empty column name fails at once; the edited value itself is
            // not checked here and is passed on as given.
            if (sacContentToEdit == null || string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentException("paras");
            }

            IPcrMamageSystemUiValidaionService uiValidationService = this.UIValidateService as IPcrMamageSystemUiValidaionService;
            if (uiValidationService != null && uiValidationService.ValidateWhenEditSACRecordColumn(sacContentToEdit, columnName, value, out messageText))
            {
                IList<KeyValuePair<SACRecordFieldType, object>> fields;
                PCRLocalService.PrepareSACRecordValue(sacContentToEdit, columnName, value, out fields);

                var entityModel = ModelConverter.ToServerModel(sacContentToEdit);
                var result = ServiceContainer.Instance.SacRecordService.EditSACRecordFields(entityModel.ConvertTo(), fields);

                // This throw comes after EditSACRecordFields, so the field change has already been
                // sent when the caller sees the message.
                if (!string.IsNullOrEmpty(messageText))
                {
                    throw new LegacyCommonException(CommonErrorCode.GeneralError, messageText);
                }

                if (result != null)
                {
                    // Copying into the existing object, instead of returning a new one, updates
                    // the instance the caller already holds.
                    sacContentToEdit.CopyFrom(ModelConverter.ToUiModel(result));
                }

                return sacContentToEdit;
            }

            if (!string.IsNullOrEmpty(messageText))
            {
                throw new LegacyCommonException(CommonErrorCode.GeneralError, messageText);
            }

            return sacContentToEdit;
        }
    }
}
