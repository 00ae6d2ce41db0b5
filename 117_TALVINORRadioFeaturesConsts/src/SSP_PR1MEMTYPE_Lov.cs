/*
 * Lists three name/code pairs as static readonly KeyValuePair fields, each Key spelled like its
 * field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>ACCESSHOME PRIORITY1 MEMORY TYPE: selected channel, search list or none</description>
	[Serializable]
	public static class SSP_PR1MEMTYPE_Lov
	{
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// Values are 0, 4010 and 65535. They are not contiguous, so a code cannot serve as an
		/// index into these entries.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ST_SRCH_DLL_TYPE = new KeyValuePair<string, int?>("ST_SRCH_DLL_TYPE", 4010);
		/// <summary>
		/// Here 65535 means SELECTED, unlike SSP_DSGTXMEMTYPE_Lov, where SELECTED is 0.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 65535);
	}
}
