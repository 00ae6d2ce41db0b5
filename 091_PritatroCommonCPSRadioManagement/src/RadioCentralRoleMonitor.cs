using System.Linq;
using Pritatro.Security.SamlCommonUtility.Models;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// RadioCentralRoleMonitor is a single interface for views to check specific roles in RadioCentral
    /// The source of truth for roles / PAC / execution environment etc is /01_Common/CPS/Global/Utilties/RuntimeInfo.cs
    /// Note: Radio Central check will be only done in single screen open mode
    /// </summary>
    public static class RadioCentralRoleMonitor
    {
        /// <summary>
        /// Each role check reads RuntimeInfo on every call, so a role change is seen at once.
        /// </summary>
        private static bool IsAdmin()
        {
            return RuntimeInfo.AgencyRole == AgencyRole.Administrator;
        }

        private static bool IsTech()
        {
            return RuntimeInfo.AgencyRole == AgencyRole.Technician;
        }

        private static bool IsReader()
        {
            return RuntimeInfo.AgencyRole == AgencyRole.Reader;
        }

        private static bool IsAdminOrTech()
        {
            return IsTech() || IsAdmin();
        }

        /// <summary>
        /// Determines if the user role is allowed to edit in the current context view
        /// </summary>
        /// <param name="viewName">name of the shell content view in which the edit session is open</param>
        /// <returns>true if in RadioCentral & allowed to edit</returns>
        public static bool IsRadioCentralAndRoleAllowed(string viewName = "")
        {
            // Outside RadioCentral this is false whatever the role.
            if (!RuntimeInfo.RadioCentral)
            {
                return false;
            }

            return IsRoleAllowed(viewName);
        }

        /// <summary>
        /// Determines if the user role is not allowed to edit in the current context view
        /// </summary>
        /// <param name="viewName">name of the shell content view in which the edit session is open</param>
        /// <returns>true if in RadioCentral & unauthorized to edit</returns>
        public static bool IsRadioCentralAndRoleNotAllowed(string viewName = "")
        {
            // Also false outside RadioCentral, so this is not the negation of
            // IsRadioCentralAndRoleAllowed.
            if (!RuntimeInfo.RadioCentral)
            {
                return false;
            }

            return !IsRoleAllowed(viewName);
        }

        /// <summary>
        /// Determines if the user is allowed to edit in the current context view or not
        /// </summary>
        /// <param name="viewName">name of the shell content view in which the edit session is open</param>
        /// <returns>true if allowed to edit</returns>
        public static bool IsRoleAllowed(string viewName = "")
        {
            // Only administrators may edit the Licenses view; every other view allows
            // administrators and technicians, so readers are always refused.
            if (viewName == "Licenses")
            {
                return IsAdmin();
            }
            return IsAdminOrTech();
        }

        /// <summary>
        /// Account role checker
        /// </summary>
        /// <param name="roles">list of RadioCentral roles</param>
        /// <returns>true if the user has any of the roles else false</returns>
        public static bool UserHasAnyRole(params AgencyRole[] roles)
        {
            // A null array throws; an empty one gives false.
            return roles.Any(x => x == RuntimeInfo.AgencyRole);
        }

        public static bool IsMaintenanceModeWithAdminRoles()
        {
            return RuntimeInfo.RadioCentral && RuntimeInfo.IsMaintenanceMode && IsAdmin();
        }

        public static bool IsMaintenanceModeWithNonAdminRoles()
        {
            // Covers the two non-admin roles only, so a role outside these three makes both
            // maintenance checks false.
            return RuntimeInfo.RadioCentral && RuntimeInfo.IsMaintenanceMode && (IsTech() || IsReader());
        }
    }
}
