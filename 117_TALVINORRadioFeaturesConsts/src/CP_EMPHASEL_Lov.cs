/*
 * Holds four token-to-ID pairs as static readonly KeyValuePair fields, each Key repeating its
 * field name and each Value a nullable int ID from 0 to 3.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_EMPHASEL_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_EMPHASEL_Lov
	{

		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);

		/// <summary>
		/// DEEMPHPREEMPH has ID 3, which equals DEEMPH (1) plus PREEMPH (2), but it is declared as
		/// a literal and is not computed from those two fields.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DEEMPHPREEMPH = new KeyValuePair<string, int?>("DEEMPHPREEMPH", 3);

		public static readonly KeyValuePair<string, int?> DEEMPH = new KeyValuePair<string, int?>("DEEMPH", 1);

		public static readonly KeyValuePair<string, int?> PREEMPH = new KeyValuePair<string, int?>("PREEMPH", 2);


	}
}
