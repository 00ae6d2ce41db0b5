/*
 * Defines the dynamic alias choices as name and code pairs with codes 0 to 2.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Dynamic Alias
    /// </summary>
    [Serializable()]
    public static class SURC_DYNAMICALIAS_Lov
    {
        /// <summary>
        /// The key string is DYNAMICALIAS_DISABLED, not DISABLED, so a lookup by the field name
        /// string finds nothing.
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DYNAMICALIAS_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> EDIT_VIA_RADIO_MENU = new KeyValuePair<string, int?>("EDIT_VIA_RADIO_MENU", 1);
        public static readonly KeyValuePair<string, int?> EDIT_UPON_POWERUP_AND_RADIO_MENU = new KeyValuePair<string, int?>("EDIT_UPON_POWERUP_AND_RADIO_MENU", 2);
    }
}
