/*
 * Pairs four tokens with nullable int IDs as static readonly KeyValuePair fields, each Key
 * repeating its field name. The IDs run 0 to 3 in declaration order with no gaps or repeats.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_RXUNMUTE_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_RXUNMUTE_Lov
	{

		public static readonly KeyValuePair<string, int?> NOSQCHNORMSQCH = new KeyValuePair<string, int?>("NOSQCHNORMSQCH", 0);

		public static readonly KeyValuePair<string, int?> DATAORSQCHORSELSQCH = new KeyValuePair<string, int?>("DATAORSQCHORSELSQCH", 1);

		public static readonly KeyValuePair<string, int?> DATAANDSQUELCH = new KeyValuePair<string, int?>("DATAANDSQUELCH", 2);

		/// <summary>
		/// DGTLCARRSQCH has the highest ID, 3; a new entry appended here would take 4 to keep the
		/// sequence unbroken.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DGTLCARRSQCH = new KeyValuePair<string, int?>("DGTLCARRSQCH", 3);


	}
}
