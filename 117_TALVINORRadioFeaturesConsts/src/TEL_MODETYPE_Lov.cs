/*
 * Lists name/code pairs as static readonly KeyValuePair fields whose Key repeats the field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>12306-1.0.  Extended Telemetry, Mode Type</description>
	[Serializable]
	public static class TEL_MODETYPE_Lov
	{
		/// <summary>
		/// Codes run 0 to 3 without gaps across all four entries, including ID_LOCAL declared under
		/// its own summary. A zero code therefore reads as NONE.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> DGTLCONV6PT25 = new KeyValuePair<string, int?>("DGTLCONV6PT25", 1);
		public static readonly KeyValuePair<string, int?> DGTLCONVCAPPLUS = new KeyValuePair<string, int?>("DGTLCONVCAPPLUS", 2);
		
		/// <summary>
		/// 12898 [81107][public]iTCM - Individual Telemetry
		/// </summary>
		public static readonly KeyValuePair<string, int?> ID_LOCAL = new KeyValuePair<string, int?>("ID_LOCAL", 3);
	}
}
