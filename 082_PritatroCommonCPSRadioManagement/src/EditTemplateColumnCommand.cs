/*
 * Writes one edited column value of a template through LocalService and refreshes the in-memory
 * template from the result.
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class EditTemplateColumnCommand : CommandBase
    {
        /// <summary>
        /// Any non-empty error text from the edit is raised with this code.
        /// </summary>
        private const CommonErrorCode TemplateDuplicateErrorCode = (CommonErrorCode)2049;

        /// <summary>
        /// Parameters are, in order, the template, the column name and the new value. CopyFrom runs
        /// before the error check, so when the service returns both an updated template and error
        /// text, the local template changes before the exception is thrown.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var columnName = paras[1] as string;
            var newColumnValue = paras[2];
            var template = paras[0] as TemplateBase;
            if (template == null || string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentNullException();
            }

            string errorString;
            var updatedTemplate = LocalService.EditTemplateColumn(template, newColumnValue, columnName, out errorString);
            if (updatedTemplate != null)
            {
                template.CopyFrom(updatedTemplate);
            }

            if (!string.IsNullOrEmpty(errorString))
            {
                throw new LegacyCommonException(TemplateDuplicateErrorCode, errorString);
            }

            return template;
        }
    }
}
