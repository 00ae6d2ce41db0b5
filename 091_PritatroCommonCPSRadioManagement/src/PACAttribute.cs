using System;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// Class PAC.
    /// </summary>
    public class PACAttribute : Attribute
    {
        /// <summary>
        /// The array is kept as passed, so a null or empty array leaves the field with no PACs.
        /// </summary>
        public PACAttribute(PACIdentifier[] pacs)
        {
            PACs = pacs;
        }

        /// <summary>
        /// Gets or sets the pac.
        /// </summary>
        /// <value>The pac.</value>
        public PACIdentifier[] PACs { get; set; }
    }
}
