/*
 * Validates the EID typed into the application license dialog, queries its license details, and
 * appends the non-RRP entries to the context's EIDInfos. Each EID is queried once. It is recorded
 * in EIDHistory after the query, and a repeated EID returns early without touching the list or the
 * message.
 */
using CommonServiceLocator;
using System;
using System.Text.RegularExpressions;
using System.Windows;

using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    class QueryAppEidCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if(paras.Length == 0)
            {
                return false;
            }

            RegisterApplicationLicenseContext context = paras[0] as RegisterApplicationLicenseContext;

            if (context == null)
            {
                return false;
            }

            // Enabled only for an EID that is not null, empty or whitespace; the second check
            // catches strings made only of spaces.
            if(!string.IsNullOrEmpty(context.EIDString) &&
                !string.IsNullOrEmpty(context.EIDString.Trim()))
            {
                return true;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return null;
            }


            RegisterApplicationLicenseContext context = paras[0] as RegisterApplicationLicenseContext;
            if (context == null)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(context.EIDString))
            {
                context.EIDString = context.EIDString.Trim();
            }
            else
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            // EIDs already queried are skipped, so each one's details are added once.
            if (context.EIDHistory.Contains(context.EIDString))
            {
                return null;
            }

            if (!string.IsNullOrEmpty(context.ExceptionMessage))
            {
                context.ExceptionMessage = string.Empty;
            }

            string eidString = context.EIDString;
            // The pattern is unanchored but needs 8+4+4+4+12 characters plus four hyphens, 36 in
            // all. Together with the length check, the whole trimmed string must be exactly that
            // shape.
            var reg = new Regex("[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}");
            if (!reg.IsMatch(eidString) || eidString.Length > 36)
            {
                throw new LegacyCommonException(Resources.Licenses_Err_Invalid_EID);
            }

            string noDataMsg;
            var details = ServiceContainer.Instance.AppLicenseService.QueryAppEIDInfo(eidString, out noDataMsg);
            foreach (var detail in details)
            {
                // Ordinal, case-sensitive test: products whose name contains TRBOCPS_RRP are left
                // out of EIDInfos.
                if (detail.ProductName.IndexOf(@"TRBOCPS_RRP", StringComparison.Ordinal) < 0)
                {
                    if (!Utility.IsAppLicense_RadioManagement(detail.ProductName))
                    {
                        // Products that are not radio-management app licenses are flagged
                        // IsSingleRegister.
                        detail.IsSingleRegister = true;
                    }
                    context.EIDInfos.Add(detail);
                }
            }

            context.IsQuantityHintVisible = (context.EIDInfos.Count > 0);
            // The EID is recorded even when no details came back, so querying it again does
            // nothing.
            context.EIDHistory.Add(eidString);

            if (!string.IsNullOrEmpty(noDataMsg))
            {
                // The service's no-data text replaces the message cleared above.
                context.ExceptionMessage = noDataMsg;
            }

            return null;
        }
    }
}
