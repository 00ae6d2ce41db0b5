using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Codes are not contiguous: disabled is 0, primary only is 1, and primary with secondary is 3.
    /// Nothing uses 2, so it must not be assumed.
    /// </summary>
    [Serializable]
    public static class CommonTRKPAGTGFLELL_FSTGPSEN_Lov
    {
        /// <summary>
        /// [Generated]
        ///ניטרול GPS*בחירת טלמטריה GPS
        /// </summary>
        public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
        /// <summary>
        /// [Generated]
        ///קבלת המיקום ממוצב ראשי בלבד
        /// </summary>
        public static readonly KeyValuePair<string, int?> PRIMARYONLY = new KeyValuePair<string, int?>("PRIMARYONLY", 1);
        /// <summary>
        /// [Generated]
        ///קבלת המיקום ממוצב ראשי ומשני
        /// </summary>
        public static readonly KeyValuePair<string, int?> PRIMARYSECONDARY = new KeyValuePair<string, int?>("PRIMARYSECONDARY", 3);

    }
}
