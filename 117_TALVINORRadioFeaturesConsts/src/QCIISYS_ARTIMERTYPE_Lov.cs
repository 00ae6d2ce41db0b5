/*
 * Lists four name/code pairs as static readonly KeyValuePair fields, each Key matching its field
 * name and each Value a nullable int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>12085-1.0-QMD. Automatic Radio Resync Setup</description>
	[Serializable]
	public static class QCIISYS_ARTIMERTYPE_Lov
	{
		/// <summary>
		/// Codes 0 to 3 run without gaps, so here each Value equals the entry's position in
		/// declaration order. Several other tables in this namespace, such as TEL_TGTVIO_Lov and
		/// VAC_VOICEPACK_Lov, do not keep that order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> MANUAL = new KeyValuePair<string, int?>("MANUAL", 1);
		public static readonly KeyValuePair<string, int?> AUTO_RESET_CARR_OVRD = new KeyValuePair<string, int?>("AUTO_RESET_CARR_OVRD", 2);
		public static readonly KeyValuePair<string, int?> AUTO_RESET_WO_CARR_OVRD = new KeyValuePair<string, int?>("AUTO_RESET_WO_CARR_OVRD", 3);
	}
}
