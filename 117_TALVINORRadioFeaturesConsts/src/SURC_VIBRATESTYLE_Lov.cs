/*
 * Lists the SHORT, MEDIUM and LONG vibrate styles as read-only pairs with codes 0, 1 and 2 in that
 * order.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// VibrateStyle
    /// </summary>
    [Serializable()]
    public static class SURC_VIBRATESTYLE_Lov
    {
        public static readonly KeyValuePair<string, int?> SHORT = new KeyValuePair<string, int?>("SHORT", 0);
        public static readonly KeyValuePair<string, int?> MEDIUM = new KeyValuePair<string, int?>("MEDIUM", 1);
        public static readonly KeyValuePair<string, int?> LONG = new KeyValuePair<string, int?>("LONG", 2);
    }
}
