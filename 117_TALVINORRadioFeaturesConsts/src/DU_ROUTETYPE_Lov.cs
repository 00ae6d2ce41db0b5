/*
 * Pairs four route-type names with codes 0 to 3 in declared order, REGULAR first and BROADCAST
 * last, each key equal to its field name.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class DU_ROUTETYPE_Lov
	{
        public static readonly KeyValuePair<string, int?> REGULAR = new KeyValuePair<string, int?>("REGULAR", 0);
        public static readonly KeyValuePair<string, int?> OPTIONBOARD = new KeyValuePair<string, int?>("OPTIONBOARD", 1);
        /// <summary>
        /// The key keeps the field name's underscore, so a text match must use "NONIP_PERIPHERAL"
        /// exactly.
        /// </summary>
        public static readonly KeyValuePair<string, int?> NONIP_PERIPHERAL = new KeyValuePair<string, int?>("NONIP_PERIPHERAL", 2);
        public static readonly KeyValuePair<string, int?> BROADCAST = new KeyValuePair<string, int?>("BROADCAST", 3);
	}
}
