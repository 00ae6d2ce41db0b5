/*
 * Lists eight name/code pairs as static readonly KeyValuePair fields, each Key spelled exactly
 * like its field name and each Value a nullable int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Voice Pack selection for Voice announcement</description>
	[Serializable]
	public static class VAC_VOICEPACK_Lov
	{
		/// <summary>
		/// Codes 0 to 3 run contiguously, then jump to 9 through 12. Codes 4 to 8 belong to no
		/// entry.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ENGLISH_US = new KeyValuePair<string, int?>("ENGLISH_US", 0);
		public static readonly KeyValuePair<string, int?> FRENCH_CANADA = new KeyValuePair<string, int?>("FRENCH_CANADA", 1);
		public static readonly KeyValuePair<string, int?> SPANISH_MEXICO = new KeyValuePair<string, int?>("SPANISH_MEXICO", 2);
		public static readonly KeyValuePair<string, int?> PORTUGUESE_BRAZIL = new KeyValuePair<string, int?>("PORTUGUESE_BRAZIL", 3);
		/// <summary>
		/// Since values skip 4 to 8, an entry's Value is not its declaration position.
		/// ENGLISH_AUSTRALIA is the fifth field but has code 9.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ENGLISH_AUSTRALIA = new KeyValuePair<string, int?>("ENGLISH_AUSTRALIA", 9);
		public static readonly KeyValuePair<string, int?> SPANISH_ARGENTINA = new KeyValuePair<string, int?>("SPANISH_ARGENTINA", 10);
		public static readonly KeyValuePair<string, int?> SPANISH_CHILE = new KeyValuePair<string, int?>("SPANISH_CHILE", 11);
		public static readonly KeyValuePair<string, int?> SPANISH_COLOMBIA = new KeyValuePair<string, int?>("SPANISH_COLOMBIA", 12);
	}
}
