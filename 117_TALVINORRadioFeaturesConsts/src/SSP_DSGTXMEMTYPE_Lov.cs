/*
 * Holds three name/code pairs as static readonly KeyValuePair fields, each Key equal to its field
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
	/// <summary>
	/// 12551-1.0-QMD, Conventional Disregard Tx
	/// PROGDISREGARDTXMEMTYPE: selected-channel / last-active-channel/ cnv-peer-compnent
	/// </summary>
	[Serializable]
	public static class SSP_DSGTXMEMTYPE_Lov
	{
		/// <summary>
		/// SELECTED is 0 here, while SELECTED in SSP_PR1MEMTYPE_Lov and SSP_PR2MEMTYPE_Lov is
		/// 65535. A code must therefore be read against its own table.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 0);
		/// <summary>
		/// The codes are 0, 65535 and 4091. They are not in rising order, so nothing may rely on
		/// declaration order matching numeric order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> LASTACTIVECH = new KeyValuePair<string, int?>("LASTACTIVECH", 65535);
		public static readonly KeyValuePair<string, int?> CNV_PER_CMP_TYPE = new KeyValuePair<string, int?>("CNV_PER_CMP_TYPE", 4091);
	}
}
