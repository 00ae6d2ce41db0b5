/*
 * Lists three choices keyed by field name, with values 0, 1 and 3.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class TRKPAGTGFLELH_FSAGPSEN_Lov
    {
        public readonly static KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);

        public readonly static KeyValuePair<string, int?> PRIMARYONLY = new KeyValuePair<string, int?>("PRIMARYONLY", 1);
        
        /// <summary>
        /// Value is 3, not 2; no entry in this list holds 2.
        /// </summary>
        public readonly static KeyValuePair<string, int?> PRIMARYSECONDARY = new KeyValuePair<string, int?>("PRIMARYSECONDARY", 3);
    }
}
