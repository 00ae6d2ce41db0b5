/*
 * Gives two codes as name/value pairs: MOMENTARY is 0 and REPETITIVE is 1, each key spelled
 * exactly as its field name.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class DU_TXTMSGALTTNTP_Lov
	{
        public static readonly KeyValuePair<string, int?> MOMENTARY = new KeyValuePair<string, int?>("MOMENTARY", 0);
        public static readonly KeyValuePair<string, int?> REPETITIVE = new KeyValuePair<string, int?>("REPETITIVE", 1);
	}
}
