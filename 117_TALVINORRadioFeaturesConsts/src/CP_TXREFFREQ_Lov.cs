/*
 * Pairs seven tokens with nullable int IDs as static readonly KeyValuePair fields. It holds the
 * same token-to-ID pairs as CP_RXREFFREQ_Lov, though in a different order, so two IDs again each
 * belong to two tokens.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_TXREFFREQ_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_TXREFFREQ_Lov
	{

		public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);

		public static readonly KeyValuePair<string, int?> STR_5PT6MHZ = new KeyValuePair<string, int?>("STR_5PT6MHZ", 2);

		/// <summary>
		/// STR_8PT4MHZ and NOMINAL below both have ID 1, so turning ID 1 back into a token cannot
		/// tell them apart.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_8PT4MHZ = new KeyValuePair<string, int?>("STR_8PT4MHZ", 1);

		public static readonly KeyValuePair<string, int?> NOMINAL = new KeyValuePair<string, int?>("NOMINAL", 1);

		/// <summary>
		/// ALTERNATE repeats ID 2 from STR_5PT6MHZ; here it comes after NOMINAL, whereas
		/// CP_RXREFFREQ_Lov declares it before STR_8PT4MHZ.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ALTERNATE = new KeyValuePair<string, int?>("ALTERNATE", 2);

		public static readonly KeyValuePair<string, int?> STR_3PT36MHZ = new KeyValuePair<string, int?>("STR_3PT36MHZ", 4);

		public static readonly KeyValuePair<string, int?> STR_4PT2MHZ = new KeyValuePair<string, int?>("STR_4PT2MHZ", 3);


	}
}
