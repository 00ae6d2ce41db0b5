/*
 * Lists six name/code pairs as static readonly KeyValuePair fields, each Key matching its field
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
	public static class WIFILISTDLL_PHASE2AUTHENTICATION_Lov
	{
		/// <summary>
		/// Codes 0 to 5 run without gaps, NONE first, so a zero code reads as NONE and a null code
		/// matches nothing.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// TLS is 1 both here and in WIFILISTDLL_EAPMETHODS_Lov. PAP, CHAP, MSCHAP and MSCHAPV2
		/// follow at 2 to 5.
		/// </summary>
		public static readonly KeyValuePair<string, int?> TLS = new KeyValuePair<string, int?>("TLS", 1);
		public static readonly KeyValuePair<string, int?> PAP = new KeyValuePair<string, int?>("PAP", 2);
		public static readonly KeyValuePair<string, int?> CHAP = new KeyValuePair<string, int?>("CHAP", 3);
		public static readonly KeyValuePair<string, int?> MSCHAP = new KeyValuePair<string, int?>("MSCHAP", 4);
		public static readonly KeyValuePair<string, int?> MSCHAPV2 = new KeyValuePair<string, int?>("MSCHAPV2", 5);
	}
}
