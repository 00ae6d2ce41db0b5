using Pritatro.Common.LegacyCustomException;
using System;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Handles the removal of selected sites.
    /// </summary>
    internal class RemoveSelectedSitesCommand : CommandBase
    {
        #region Overrides of CommandBase

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="paras">Parameters need for command execution.</param>
        /// <returns>Execute the command and return the result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            //0. Check Length Prevents Exceptions in later code
            if (paras.Length == 0)
            {
                return null;
            }

            //1.Check Parameter Type
            var context = paras[0] as PCRSACSelSiteContext;
            // A missing or wrongly typed context is ignored and no exception is raised.
            if (context == null)
            {
                return null;
            }

            var uiErrorMsg = string.Empty;
            // Only a validation message raises an error; otherwise the command returns null.
            if (UIValidateService is IPcruiValidaionService && !string.IsNullOrEmpty(uiErrorMsg))
            {
                throw new LegacyCommonException(CommonErrorCode.PcruiValidateError, uiErrorMsg);
            }

            return null;
        }

        #endregion
    }
}
