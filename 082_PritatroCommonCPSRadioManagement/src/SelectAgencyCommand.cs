/*
 * Switches the session's working agency to the one picked in a SelectAgencyContext. CanExecute
 * accepts only a non-empty argument list whose first item is a context with a selected agency.
 * ExecuteCmd copies that agency's id, name and role into RuntimeInfo and then flags the context as
 * submitted.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Security.SamlCommonUtility.Models;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Makes the agency the signed-in user picked the one the session works in, with the user's
    /// role there.
    /// </summary>
    internal class SelectAgencyCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // The null and Any checks come first, so paras[0] is never read from a null or empty
            // array.
            return paras != null && paras.Any() && paras[0] is SelectAgencyContext context && context.SelectedAgency != null;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = (SelectAgencyContext)paras[0];
            AgencyInfo agency = context.SelectedAgency;
            RuntimeInfo.AgencyId = agency.provAgencyId;
            RuntimeInfo.AgencyName = agency.provAgencyName;
            // Enum.Parse is case-sensitive and throws when provAgencyRole names no AgencyRole
            // member. By then AgencyId and AgencyName are already written, while the role keeps
            // its old value.
            RuntimeInfo.AgencyRole = (AgencyRole)Enum.Parse(typeof(AgencyRole), agency.provAgencyRole);
            // This is reached only after all three RuntimeInfo values are set, so SubmitSuccess is
            // true only when the role parsed.
            context.SubmitSuccess = true;
            return true;
        }
    }
}
