/*
 * Pairs seven tokens with nullable int IDs as static readonly KeyValuePair fields, each Key
 * repeating its field name. Only five distinct IDs, 0 to 4, are used, so two IDs each belong to
 * two tokens.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_RXREFFREQ_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_RXREFFREQ_Lov
	{

		public static readonly KeyValuePair<string, int?> DEFAULT = new KeyValuePair<string, int?>("DEFAULT", 0);

		public static readonly KeyValuePair<string, int?> STR_5PT6MHZ = new KeyValuePair<string, int?>("STR_5PT6MHZ", 2);

		/// <summary>
		/// ALTERNATE shares ID 2 with STR_5PT6MHZ, so turning ID 2 back into a token cannot pick
		/// one of the two from the ID alone.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ALTERNATE = new KeyValuePair<string, int?>("ALTERNATE", 2);

		public static readonly KeyValuePair<string, int?> STR_8PT4MHZ = new KeyValuePair<string, int?>("STR_8PT4MHZ", 1);

		/// <summary>
		/// NOMINAL shares ID 1 with STR_8PT4MHZ, so the same ambiguity applies to ID 1.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NOMINAL = new KeyValuePair<string, int?>("NOMINAL", 1);

		public static readonly KeyValuePair<string, int?> STR_3PT36MHZ = new KeyValuePair<string, int?>("STR_3PT36MHZ", 4);

		public static readonly KeyValuePair<string, int?> STR_4PT2MHZ = new KeyValuePair<string, int?>("STR_4PT2MHZ", 3);


	}
}
