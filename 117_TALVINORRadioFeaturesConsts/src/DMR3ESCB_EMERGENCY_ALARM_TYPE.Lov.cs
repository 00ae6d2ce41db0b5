/*
 * Emergency alarm types as fixed name/number pairs running 0 to 3 without gaps.
 */
using System;
using BL.Constructor.Interface;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    [Serializable]
    public static class DMR3ESCB_EMERGENCY_ALARM_TYPE_Lov
    {
        /// <summary>
        /// The disabled entry holds 0, with the active alarm kinds at 1 to 3.
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 1);
        public static readonly KeyValuePair<string, int?> SILENT = new KeyValuePair<string, int?>("SILENT", 2);
        public static readonly KeyValuePair<string, int?> SILENTWTHVCE = new KeyValuePair<string, int?>("SILENTWTHVCE", 3);
    }
}
