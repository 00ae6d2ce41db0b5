using Pritatro.Common.LegacyCustomException;
using System;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Returns the site selection plans of the given site selection context.
    /// </summary>
    internal class SaveSiteListPlanCommand : CommandBase
    {
        #region Overrides of CommandBase

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="paras">Parameters need for command execution.</param>
        /// <returns>Execute the command and return the result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            string uiErrorMsg = string.Empty;
            // A missing context throws a NullReferenceException before the validation below runs.
            PCRSACSelSiteContext context = paras[0] as PCRSACSelSiteContext;

            var updatedSiteSelectionPlan = context.PCRSACSiteSelectionPlans;
            // The null check sits inside the loop, so it only runs when the plan list is
            // non-empty. A null AllAvailableSites with an empty plan list is not caught.
            foreach (var siteSelection in context.PCRSACSiteSelectionPlans)
            {
                //0. Validate Context
                if (context.PCRSACSiteSelectionPlans == null || context.AllAvailableSites == null)
                {
                    throw new ArgumentException("paras");
                }
            }

            if (!string.IsNullOrEmpty(uiErrorMsg))
            {
                throw new LegacyCommonException(CommonErrorCode.PcruiValidateError, uiErrorMsg);
            }

            // The same plan collection from the context is returned. It is not copied.
            return updatedSiteSelectionPlan;
        }
        #endregion
    }
}
