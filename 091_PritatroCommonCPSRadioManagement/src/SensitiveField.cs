/*
 * Decides whether a grid field's value may be copied, choosing by RuntimeInfo.OperationMode. Fleet
 * mode allows every name except OC_OTAPAUTHKEYID_CPS. Single mode blocks OC_OTAPAUTHKEYID and the
 * listed sensitive names but allows OC_OTAPAUTHKEYID_CPS. Any other mode allows copying.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    public static class SensitiveField
    {
        private static bool CanValueBeCopiedFromGridInCPS(string fieldName)
        {
            switch (fieldName)
            {
                case "OC_OTAPAUTHKEYID_CPS":
                    return true;
                case "OC_OTAPAUTHKEYID":
                    return false;
                default:
                    // Example: RASDATA_RASKEY is in the sensitive list and returns false, while an
                    // unlisted name returns true.
                    return !IsSensitiveField(fieldName);
            }
        }

        private static bool CanValueBeCopiedFromGridInRM(string fieldName)
        {
            switch (fieldName)
            {
                case "OC_OTAPAUTHKEYID_CPS":
                    return false;
                case "OC_OTAPAUTHKEYID":
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and a null name is not in the list, so
        /// IsSensitiveField(null) returns false.
        /// </summary>
        private static ReadOnlyCollection<string> _sensitiveFieldName = new ReadOnlyCollection<string>(new List<string>
        {
            "OC_OTAPCTMKEY",
            "RASDATA_RASKEY",
            "PSKDATA_PSKDATA",
            "ENHPRI_PKEY",
            "AESPRI_PKEY",
            "MNISENHPRI_PKEY",
            "MNISSYM_PKEY",
            "DMR3PSKDATA_PSKDATA",
            "KeyValue"
        });

        public static bool IsSensitiveField(string fieldName)
        {
            return _sensitiveFieldName.Contains(fieldName);
        }

        public static bool CanValueBeCopiedFromGrid(string fieldName)
        {
            switch(RuntimeInfo.OperationMode)
            {
                case OperationMode.Fleet:
                    return CanValueBeCopiedFromGridInRM(fieldName);
                case OperationMode.Single:
                    return CanValueBeCopiedFromGridInCPS(fieldName);
                // Operation modes other than Fleet and Single never restrict copying.
                default:
                    return true;
            }
        }
    }
}
