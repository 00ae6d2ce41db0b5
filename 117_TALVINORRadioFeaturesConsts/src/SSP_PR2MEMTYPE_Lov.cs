/*
 * Holds three name/code pairs as static readonly KeyValuePair fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>ACCESSHOME PRIORITY2 MEMORY TYPE: selected channel, search list or none</description>
	[Serializable]
	public static class SSP_PR2MEMTYPE_Lov
	{
		/// <summary>
		/// These keys and codes (0, 4010, 65535) are identical to SSP_PR1MEMTYPE_Lov, yet they are
		/// separate fields, so an edit to one table is not carried to the other.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> ST_SRCH_DLL_TYPE = new KeyValuePair<string, int?>("ST_SRCH_DLL_TYPE", 4010);
		public static readonly KeyValuePair<string, int?> SELECTED = new KeyValuePair<string, int?>("SELECTED", 65535);
	}
}
