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
	public static class WIFILISTDLL_SECURITYTYPE_Lov
	{
		/// <summary>
		/// The stored values run from 0 to 6. In this key the hyphen is written as "WPA-PSK", while
		/// the field name uses an underscore, so lookups by key need the hyphenated text.
		/// </summary>
		public static readonly KeyValuePair<string, int?> OPEN = new KeyValuePair<string, int?>("OPEN", 0);
		public static readonly KeyValuePair<string, int?> WEP = new KeyValuePair<string, int?>("WEP", 1);
		public static readonly KeyValuePair<string, int?> WPA_PSK = new KeyValuePair<string, int?>("WPA-PSK", 2);
		
		/// <summary>
		/// 12927 [support] Remove WPA_ENTERPRISE
		/// WPA_ENTERPRISE is NOT supported. This is used in the Security Mode lov in Access Point Setup Profile configuration.
		/// </summary>
		[OriginalReleaseVer(Version="R2.9.0")]
		public static readonly KeyValuePair<string, int?> WPA_ENTERPRISE = new KeyValuePair<string, int?>("WPA_ENTERPRISE", 3);
		/// <summary>
		/// The WPA3 choices start at 4 and follow WPA_ENTERPRISE, which holds 3. They keep their
		/// numbers whether or not 3 is offered.
		/// </summary>
		public static readonly KeyValuePair<string, int?> WPA3_Enhanced_Open = new KeyValuePair<string, int?>("WPA3_Enhanced_Open", 4);
		public static readonly KeyValuePair<string, int?> WPA3_SAE = new KeyValuePair<string, int?>("WPA3_SAE", 5);
		public static readonly KeyValuePair<string, int?> WPA3_Enterprise = new KeyValuePair<string, int?>("WPA3_Enterprise", 6);
	}
}
