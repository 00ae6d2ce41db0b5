using System;
using System.Collections.Generic;

namespace Common.RadioFeatures.Consts
{
    /// <summary>
    /// Values 0 to 3 in order: no indication, alert only, display only, and alert with display.
    /// </summary>
    [Serializable]
    public static class CommonRC_STIS_Lov
    {
        /// <summary>
        /// [Generated]
        ///העדפה ללא אמצעי STIS
        /// </summary>
        public static readonly KeyValuePair<string, int?> NOINDICATIONDISABLE = new KeyValuePair<string, int?>("NOINDICATIONDISABLE", 0);
        /// <summary>
        /// [Generated]
        ///העדפה התראה בלבד
        /// </summary>
        public static readonly KeyValuePair<string, int?> ALERTONLY = new KeyValuePair<string, int?>("ALERTONLY", 1);
        /// <summary>
        /// [Generated]
        ///העדפה תצוגה בלבד
        /// </summary>
        public static readonly KeyValuePair<string, int?> DISPLAYONLY = new KeyValuePair<string, int?>("DISPLAYONLY", 2);
        /// <summary>
        /// [Generated]
        ///העדפה התראה+תצוגה
        /// </summary>
        public static readonly KeyValuePair<string, int?> ALERTDISPLAY = new KeyValuePair<string, int?>("ALERTDISPLAY", 3);

    }
}
