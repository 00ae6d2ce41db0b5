/*
 * Lists call-type codes as name/value pairs, each key spelled exactly as its field name and each
 * value a non-null integer.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class DU_CALLTYPE_Lov
	{
        public static readonly KeyValuePair<string, int?> GRPCALL = new KeyValuePair<string, int?>("GRPCALL", 1);
        public static readonly KeyValuePair<string, int?> PRIVCALL = new KeyValuePair<string, int?>("PRIVCALL", 2);
        public static readonly KeyValuePair<string, int?> DGTLALLSYSCALL = new KeyValuePair<string, int?>("DGTLALLSYSCALL", 3);
        public static readonly KeyValuePair<string, int?> DISPATCHER = new KeyValuePair<string, int?>("DISPATCHER", 4);
        /// <summary>
        /// The codes are not contiguous: PC is 5 and SITECALL follows at 7, so no entry here holds
        /// 6, and none holds 0.
        /// </summary>
        public static readonly KeyValuePair<string, int?> PC = new KeyValuePair<string, int?>("PC", 5);
        public static readonly KeyValuePair<string, int?> SITECALL = new KeyValuePair<string, int?>("SITECALL", 7);
        public static readonly KeyValuePair<string, int?> MULTISITECALL = new KeyValuePair<string, int?>("MULTISITECALL", 8);
	}
}
