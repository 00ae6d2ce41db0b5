/*
 * Lists four chipset choices keyed by field name, with nullable integer values 0 through 3 in
 * declaration order.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class GPS_LOCATIONSERVICECHIPSET_Lov
    {
        public readonly static KeyValuePair<string, int?> UNKNOWNCHIP = new KeyValuePair<string, int?>("UNKNOWNCHIP", 0);

        public readonly static KeyValuePair<string, int?> NL5500 = new KeyValuePair<string, int?>("NL5500", 1);

        public readonly static KeyValuePair<string, int?> UBLOX8 = new KeyValuePair<string, int?>("UBLOX8", 2);

        /// <summary>
        /// Last entry, value 3; the key string matches the field name exactly.
        /// </summary>
        public readonly static KeyValuePair<string, int?> EXTERNALGNSS = new KeyValuePair<string, int?>("EXTERNALGNSS", 3);
    }
}
