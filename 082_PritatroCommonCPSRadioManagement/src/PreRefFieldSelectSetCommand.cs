/*
 * Builds a select-set context for the list field passed as the first argument through the editor
 * service and shows the select-set dialog with it. Enabling is left to the base command.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreRefFieldSelectSetCommand : CommandBase
    {
        protected override object ExecuteCmd(params Object[] paras)
        {
            var listField = (ListField)paras[0];
            SelectSetContext selectSetContext = ConfigEditorService.GetSelectSetContext(listField);
            Interaction.ShowSelectSetDialog(selectSetContext);
            return null;
        }
    }
}
