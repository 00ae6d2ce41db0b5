using System;
using Pritatro.Security.SamlCommonUtility.Models;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Determines if method or field should behave differently in RadioCentral environment then on desktop.
    /// Will be considered only if the environment is Radio Central.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class RadioCentralAttribute : Attribute
    {
        /// <summary>
        /// Determines if in RadioCentral that method or field should behave differently.
        /// </summary>
        public bool IsRadioCentral { get; }

        /// <summary>
        /// Pac Identifiers passed in constructor that are applicable to RadioCentral environment.
        /// </summary>
        public PACIdentifier[] PacIdentifiers { get; } = new[] { PACIdentifier.ASTRO, PACIdentifier.PCR };

        /// <summary>
        /// Agency Roles passed in constructor that are applicable to RadioCentral environment.
        /// </summary>
        public AgencyRole[] Roles { get; } = new[] { AgencyRole.Administrator, AgencyRole.Technician, AgencyRole.Reader };

        /// <summary>
        /// Create attribute with the RadioCentral identifier and effect in RadioCentral environment for all PACs and Agency Roles
        /// </summary>
        /// <param name="isRadioCentral"></param>
        public RadioCentralAttribute(bool isRadioCentral)
        {
            // PACs and roles keep their defaults, ASTRO and PCR with all three roles.
            IsRadioCentral = isRadioCentral;
        }

        /// <summary>
        /// Create attribute with the RadioCentral and PAC identifiers and effect in RadioCentral environment for the given PACs and all Agency Roles
        /// </summary>
        /// <param name="isRadioCentral"></param>
        /// <param name="pacs"></param>
        public RadioCentralAttribute(bool isRadioCentral, params PACIdentifier[] pacs)
        {
            IsRadioCentral = isRadioCentral;
            // Roles keep their default of all three; a call with no PACs leaves an empty array,
            // which matches no PAC.
            PacIdentifiers = pacs;
        }

        /// <summary>
        /// Create attribute with the RadioCentral, PAC and Agency Role identifiers and effect in RadioCentral environment for the given PACs and Agency Roles
        /// </summary>
        /// <param name="isRadioCentral"></param>
        /// <param name="pacs"></param>
        public RadioCentralAttribute(bool isRadioCentral, AgencyRole[] roles, params PACIdentifier[] pacs)
        {
            IsRadioCentral = isRadioCentral;
            PacIdentifiers = pacs;
            // A null roles array here makes the role check in ModuleNames throw.
            Roles = roles;
        }
    }
}
