/*
 * Checks the argument list of a site-selection command and returns null. An empty list, or a first
 * argument that is not a PCRSACSelSiteContext, returns before any validation step; a non-empty
 * error message paired with an IPcruiValidaionService validation service is raised as a
 * LegacyCommonException.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.LocalService;

    /// <summary>
    /// The class for execute <see cref="AddSelectedSitesCommand"/> command.
    /// </summary>
    internal class AddSelectedSitesCommand : CommandBase
    {
        /// <summary>
        /// The ExecuteCmd.
        /// </summary>
        /// <param name="paras">The paras<see cref="object[]"/></param>
        /// <returns>The <see cref="object"/></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Returning here before paras[0] is read keeps a call with no arguments from failing
            // with an index error.
            if (paras.Length == 0)
            {
                return null;
            }

            if (!(paras[0] is PCRSACSelSiteContext))
            {
                return null;
            }

            string errorMessage = string.Empty;
            if (this.UIValidateService is IPcruiValidaionService && !string.IsNullOrEmpty(errorMessage))
            {
                // The message reaches the caller inside a LegacyCommonException carrying the
                // general error code.
                throw new LegacyCommonException(CommonErrorCode.GeneralError, errorMessage);
            }

            return null;
        }
    }
}
