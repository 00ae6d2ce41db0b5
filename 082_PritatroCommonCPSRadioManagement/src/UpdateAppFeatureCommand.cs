/*
 * Saves new comments for an application feature, taking the FeatureInfo from parameter 0 and the
 * comment text from parameter 2; parameter 1 is not read. The license service updates the summary,
 * and only after it returns are the comments and new summary written back.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class UpdateAppFeatureCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            FeatureInfo appLicense = paras[0] as FeatureInfo;
            string comments = paras[2].ToString();
            ApplicationFeatureSummary applicationFeatureSummary = ServiceContainer.Instance.AppLicenseService.UpdateAppLicense(appLicense.EntitySummary, comments);
            appLicense.AppComments = comments;
            appLicense.EntitySummary = applicationFeatureSummary;
            return null;
        }
    }
}
