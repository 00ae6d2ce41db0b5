/*
 * Holds five ordered name/code pairs as static readonly KeyValuePair fields, each Key spelled like
 * its field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>13280 [81105][support] [Wi-Fi Setup 3]Supporting EAP Methods</description>
	[Serializable]
	public static class WIFILISTDLL_ROAMINGAGGRESSIVENESS_Lov
	{
		/// <summary>
		/// Codes start at 1 and there is no NONE entry, so a code of 0 or null matches nothing
		/// here. The levels rise from LOWEST at 1 to HIGHEST at 5.
		/// </summary>
		public static readonly KeyValuePair<string, int?> LOWEST = new KeyValuePair<string, int?>("LOWEST", 1);
		public static readonly KeyValuePair<string, int?> MEDIUM_LOW = new KeyValuePair<string, int?>("MEDIUM_LOW", 2);
		public static readonly KeyValuePair<string, int?> MEDIUM = new KeyValuePair<string, int?>("MEDIUM", 3);
		public static readonly KeyValuePair<string, int?> MEDIUM_HIGH = new KeyValuePair<string, int?>("MEDIUM_HIGH", 4);
		public static readonly KeyValuePair<string, int?> HIGHEST = new KeyValuePair<string, int?>("HIGHEST", 5);
	}
}
