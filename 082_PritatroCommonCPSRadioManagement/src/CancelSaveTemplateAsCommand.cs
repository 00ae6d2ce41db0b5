/*
 * Marks the save-as context passed as the first argument as cancelled by setting IsCancel, and
 * returns null.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CancelSaveTemplateAsCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            (paras[0] as SaveTemplateAsContext).IsCancel = true;
            return null;
        }
    }
}
