/*
 * Maps two call-format names to codes, TWO_TONE to 0 and LONG_TONE to 1, with keys keeping the
 * underscores of the field names.
 */
using System;
using System.Collections.Generic;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class QU_CALLFORMAT_Lov
	{
        public static readonly KeyValuePair<string, int?> TWO_TONE = new KeyValuePair<string, int?>("TWO_TONE", 0);
        public static readonly KeyValuePair<string, int?> LONG_TONE = new KeyValuePair<string, int?>("LONG_TONE", 1);
	}
}
