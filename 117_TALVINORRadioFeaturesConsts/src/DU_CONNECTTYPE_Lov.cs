/*
 * Maps two connection names to codes, USB to 0 and BLUETOOTH to 1, each key matching its field
 * name.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class DU_CONNECTTYPE_Lov
	{
        public static readonly KeyValuePair<string, int?> USB = new KeyValuePair<string, int?>("USB", 0);
        public static readonly KeyValuePair<string, int?> BLUETOOTH = new KeyValuePair<string, int?>("BLUETOOTH", 1);
	}
}
