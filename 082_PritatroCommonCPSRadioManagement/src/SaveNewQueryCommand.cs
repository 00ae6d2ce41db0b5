/*
 * Validates the name typed for a new query and, when it passes, sets SetQuerynameSuccess on the
 * editor context, the flag SaveQueryCommand checks before saving under that name.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.BatchOp;


namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// SaveNewQueryCommand
    /// </summary>
    internal class SaveNewQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        /// <summary>
        /// SaveNewQueryCommand execution
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Access is checked before the name is validated.
            LocalService.CheckAccessForResource(ResourceTypes.DataMining, ResourceOperations.write);

            QueryEditorContext editorContext = paras[0] as QueryEditorContext;

            Query query = editorContext.Query;

            string errMsg;
            // An invalid TempQueryName throws with the validator's message and leaves
            // SetQuerynameSuccess unchanged; SaveQueryCommand sets that flag to false before
            // showing the name dialog.
            if (!ServiceContainer.Instance.QueryService.ValidateQueryName(editorContext.TempQueryName, out errMsg))
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(errMsg);

            editorContext.SetQuerynameSuccess = true;

            return null;
        }
    }
}
