using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    public static partial class RadioLicensesTable
    {
        /// <summary>
        /// Keyed by license name, so a name lookup is exact and case-sensitive under the default
        /// comparer; the part of this partial class that fills it (the licence data) is not in the
        /// sources, so the table holds no licence and every name is unknown.
        /// </summary>
        private static readonly Dictionary<string, PcrFeatureDetail> AllLicenseDetails = new Dictionary<string, PcrFeatureDetail>();

        public static List<string> GetAllLicenses()
        {
            return AllLicenseDetails.Keys.ToList();
        }
        public static PcrFeatureDetail GetLicenseDetails(string licenseName)
        {
            if (AllLicenseDetails.ContainsKey(licenseName))
            {
                // Returns a clone so callers can change the details without altering the shared
                // table entry.
                return AllLicenseDetails[licenseName].Clone();
            }
            return null;
        }

        internal static byte[] GetFeatureCodeByGroupID(string licenseName)
        {
            if (AllLicenseDetails.ContainsKey(licenseName))
            {
                return (AllLicenseDetails[licenseName] as PcrFeatureDetailInternal).BinaryCode;
            }
            // An unknown name gives an empty array, never null.
            return new byte[0];
        }
    }
}
