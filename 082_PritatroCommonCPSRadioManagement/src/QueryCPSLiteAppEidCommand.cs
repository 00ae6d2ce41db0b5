/*
 * Checks a typed entitlement ID, skips any ID already queried, and asks the application licence
 * service for its licences. The results are appended to the context's list, the ID goes into the
 * history, and any no-data message the service returns is stored.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Text.RegularExpressions;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    /// <summary>
    /// Looks up an application-licence entitlement ID typed into the CPS Lite register dialog and
    /// appends the matching licences to the context, for one of them to be registered.
    /// </summary>
    class QueryCPSLiteAppEidCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            var context = paras[0] as RegisterApplicationLicenseContext;
            // Trimming rejects input made only of spaces: "   " trims to empty, so the command
            // stays disabled.
            return context != null && !string.IsNullOrEmpty(context.EIDString) && !string.IsNullOrEmpty(context.EIDString.Trim());
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }

            var context = paras[0] as RegisterApplicationLicenseContext;
            if (context == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(context.EIDString))
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            // The trim runs before the history check, so " X" and "X" count as the same ID.
            context.EIDString = context.EIDString.Trim();
            // An ID already queried is not queried again.
            if (context.EIDHistory.Contains(context.EIDString))
            {
                return null;
            }

            context.ExceptionMessage = string.Empty;
            string eidString = context.EIDString;
            // The pattern is not anchored, but it matches exactly 36 characters (8+4+4+4+12 plus
            // four hyphens). The length limit of 36 therefore forces the whole string to be that
            // pattern, with nothing before or after it.
            var reg = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}");
            if (!reg.IsMatch(eidString) || eidString.Length > 36)
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            string noDataMsg;
            // Results are added to those of earlier queries and do not replace them.
            foreach (var detail in CpsInternalInstances.ServiceContainer.AppLicenseService.QueryAppEIDInfo(eidString, out noDataMsg))
            {
                context.EIDInfos.Add(detail);
            }

            context.IsQuantityHintVisible = context.EIDInfos.Count > 0;
            // The ID is recorded only after the query returns; if the query throws, it is not
            // added and can be queried again.
            context.EIDHistory.Add(eidString);
            if (!string.IsNullOrEmpty(noDataMsg))
            {
                context.ExceptionMessage = noDataMsg;
            }

            return null;
        }
    }
}
