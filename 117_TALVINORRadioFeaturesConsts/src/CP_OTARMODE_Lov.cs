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
	/// Dictionary 'CP_OTARMODE_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_OTARMODE_Lov
	{

		public static readonly KeyValuePair<string, int?> DISABLED = new KeyValuePair<string, int?>("DISABLED", 0);

		public static readonly KeyValuePair<string, int?> STANDARD = new KeyValuePair<string, int?>("STANDARD", 1);

		/// <summary>
		/// AHOY_DISABLED has ID 3, and no entry has ID 2, so the IDs have a gap and an ID of 2
		/// matches no token here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> AHOY_DISABLED = new KeyValuePair<string, int?>("AHOY_DISABLED", 3);


	}
}
