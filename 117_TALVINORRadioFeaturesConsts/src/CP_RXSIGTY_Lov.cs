/*
 * Pairs five tokens with nullable int IDs as static readonly KeyValuePair fields. The IDs form two
 * runs that each start at 0: NONLTD and LTD use 0 and 1, and the last three use 0 to 2.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_RXSIGTY_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_RXSIGTY_Lov
	{

		public static readonly KeyValuePair<string, int?> NONLTD = new KeyValuePair<string, int?>("NONLTD", 0);

		public static readonly KeyValuePair<string, int?> LTD = new KeyValuePair<string, int?>("LTD", 1);

		/// <summary>
		/// ANALOGONLY reuses ID 0 from NONLTD, and DIGITALANALOG reuses ID 1 from LTD, so the ID
		/// alone does not tell which run a value came from.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ANALOGONLY = new KeyValuePair<string, int?>("ANALOGONLY", 0);

		public static readonly KeyValuePair<string, int?> DIGITALANALOG = new KeyValuePair<string, int?>("DIGITALANALOG", 1);

		public static readonly KeyValuePair<string, int?> DIGITALONLY = new KeyValuePair<string, int?>("DIGITALONLY", 2);


	}
}
