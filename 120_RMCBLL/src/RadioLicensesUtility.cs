using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace RMCBLL
{
    /// <summary>
    /// Matches licence names, as the licensing service gives them, with feature codes.
    /// </summary>
    internal static class RadioLicensesUtility
    {
        /// <summary>
        /// A licence name matches the feature code of the same name, whatever its case.
        /// </summary>
        public static bool IsLicenseNameMatchedWithFeatureCode(string licenseName, PCR_CFSFeatureCode featureCode)
        {
            return string.Equals(licenseName, featureCode.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
