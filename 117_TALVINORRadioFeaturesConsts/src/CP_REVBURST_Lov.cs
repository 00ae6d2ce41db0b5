/*
 * Holds three token-to-ID pairs as static readonly KeyValuePair fields, each Key repeating its
 * field name and each Value a nullable int ID.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_REVBURST_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_REVBURST_Lov
	{

		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);

		public static readonly KeyValuePair<string, int?> NONSTNDRD = new KeyValuePair<string, int?>("NONSTNDRD", 1);

		/// <summary>
		/// IDs run 0, 1, 2 in declaration order, and STANDARD takes the highest one.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 2);


	}
}
