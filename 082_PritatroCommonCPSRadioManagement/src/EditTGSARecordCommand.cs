/*
 * Applies a single column edit to a TGSA record. The edit is validated by the UI validation
 * service, turned into field-value pairs, and sent to the shared TGSA record service, and the
 * record the server returns is copied back into the same UI object. A validation message can come
 * back whether the edit is accepted or rejected, and a non-empty one is thrown as a
 * LegacyCommonException in both cases; only an accepted edit has been sent before the throw.
 * Without a validation service of the expected type, nothing is saved and the record is returned
 * as it was.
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
    using Pritatro.CommonCPS.RadioManagement.Global;

    /// <summary>
    /// Class --> EditTGSARecordCommand
    /// This command is to edit TGSA record field.
    /// </summary>
    internal class EditTgsaRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters. A PCRManageSystemTGSAInfo, the column name and edited value</param>
        /// <returns>The edited record.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            string messageText = string.Empty;
            string columnName = paras[1] as string;
            object value = paras[2];
            PCRManageSystemTGSAInfo tgsaToEdit = paras[0] as PCRManageSystemTGSAInfo;

            // A missing record or an empty column name fails at once; the edited value is passed
            // on without a check here.
            if (tgsaToEdit == null || string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentException("paras");
            }

            IPcrMamageSystemUiValidaionService uiValidationService = this.UIValidateService as IPcrMamageSystemUiValidaionService;
            if (uiValidationService != null && uiValidationService.ValidateWhenEditTGSARecordColumn(tgsaToEdit, columnName, value, out messageText))
            {
                IList<KeyValuePair<TGSARecordFieldType, object>> fields;
                PCRLocalService.PrepareTGSARecordValue(tgsaToEdit, columnName, value, out fields);

                TGSARecord entityModel = ModelConverter.ToServerModel(tgsaToEdit);
                var result = ServiceContainer.Instance.TgsaRecordService.EditTGSARecordFields(entityModel, fields);

                // This throw follows EditTGSARecordFields, so the edit is already sent by the time
                // the caller sees the message.
                if (!string.IsNullOrEmpty(messageText))
                {
                    throw new LegacyCommonException(CommonErrorCode.GeneralError, messageText);
                }

                if (result != null)
                {
                    // Copying the server's record into tgsaToEdit, rather than replacing it,
                    // refreshes the instance the caller already holds.
                    tgsaToEdit.CopyFrom(ModelConverter.ToUiModel(result));
                }

                return tgsaToEdit;
            }

            if (!string.IsNullOrEmpty(messageText))
            {
                throw new LegacyCommonException(CommonErrorCode.GeneralError, messageText);
            }

            return tgsaToEdit;
        }
    }
}
