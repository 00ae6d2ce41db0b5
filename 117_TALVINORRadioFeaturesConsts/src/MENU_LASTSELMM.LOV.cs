namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs to be used for configuring multi SW options.
    /// </summary>
    [Serializable]
    static public class MENU_LASTSELMM_Lov
    {
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> CONTACTS = new KeyValuePair<string, int?>("CONTACTS", 1);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> SCANNING = new KeyValuePair<string, int?>("SCANNING", 2);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> ZONE = new KeyValuePair<string, int?>("ZONE", 3);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> MESSAGES = new KeyValuePair<string, int?>("MESSAGES", 4);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> CALLLOG = new KeyValuePair<string, int?>("CALLLOG", 5);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> SETTINGS = new KeyValuePair<string, int?>("SETTINGS", 6);
        /// <summary>
        /// Key value pair, specified for configuring CPS_MENU_LASTSELMM
        /// </summary>
        public readonly static KeyValuePair<string, int?> UTILITIES = new KeyValuePair<string, int?>("UTILITIES", 6);
    }
}
