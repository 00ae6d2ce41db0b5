/*
 * Validates the name entered in the save-as dialog. CanExecute needs a name that is not blank
 * after trimming. ExecuteCmd stores the trimmed name, throws with a duplicate-name message if the
 * server already has a template of that name, and otherwise clears IsCancel.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class SaveTemplateAsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // paras[0] must be a SaveTemplateAsContext with a non-null name; a name of only spaces
            // trims to empty and is rejected.
            return !string.IsNullOrEmpty((paras[0] as SaveTemplateAsContext).DefaultTemplateName.Trim());
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = paras[0] as SaveTemplateAsContext;
            context.DefaultTemplateName = context.DefaultTemplateName.Trim();

            if (ServerAccessor.GetInstance(true).CheckTemplateNameDuplicate(
                context.DefaultTemplateName))
            {
                throw new LegacyCommonException(Resources.CodeplugSaveAsDlg_DuplicateNameError);
            }

            // Clearing IsCancel marks the dialog as confirmed; SaveTemplateCommandFromCps starts
            // with IsCancel set to true and checks it after the dialog returns.
            context.IsCancel = false;
            return true;
        }
    }
}
