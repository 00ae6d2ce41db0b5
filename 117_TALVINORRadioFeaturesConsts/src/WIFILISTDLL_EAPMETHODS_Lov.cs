/*
 * Holds four name/code pairs as static readonly KeyValuePair fields, each Key equal to its field
 * name.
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
	public static class WIFILISTDLL_EAPMETHODS_Lov
	{
		/// <summary>
		/// Codes run 0 to 3 with NONE at 0. TLS is also 1 in WIFILISTDLL_PHASE2AUTHENTICATION_Lov,
		/// but the two are separate fields.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> TLS = new KeyValuePair<string, int?>("TLS", 1);
		public static readonly KeyValuePair<string, int?> PEAP = new KeyValuePair<string, int?>("PEAP", 2);
		public static readonly KeyValuePair<string, int?> TTLS = new KeyValuePair<string, int?>("TTLS", 3);
	}
}
