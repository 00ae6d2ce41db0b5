/*
 * Holds three fixed token-to-ID pairs as static readonly KeyValuePair fields, each Key repeating
 * its field name and each Value a nullable int ID.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_ADVRFAGC_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_ADVRFAGC_Lov
	{

		public static readonly KeyValuePair<string, int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 1);

		public static readonly KeyValuePair<string, int?> ENHANCED = new KeyValuePair<string, int?>("ENHANCED", 2);

		/// <summary>
		/// DISABLED comes last but has the lowest ID, 0, so the IDs 0, 1 and 2 do not follow the
		/// order in which the fields are declared.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);


	}
}
