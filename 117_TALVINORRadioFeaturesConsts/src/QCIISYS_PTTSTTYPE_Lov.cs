/*
 * Gives name/code pairs as static readonly KeyValuePair fields, with each Key spelled like its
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
	/// <description>12085-1.0-QMD. PTT Start Tone Type Setup</description>
	[Serializable]
	public static class QCIISYS_PTTSTTYPE_Lov
	{
		/// <summary>
		/// Codes run 0, 1, 2 across NONE, SHORT and LONG, so a zero code reads as NONE. LONG,
		/// declared below its own summary, continues that run.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> SHORT = new KeyValuePair<string, int?>("SHORT", 1);
		
		/// <summary>
		/// #81760 [public] 13428 -- PTT Start Tone
		/// </summary>
		public static readonly KeyValuePair<string, int?> LONG = new KeyValuePair<string, int?>("LONG", 2);
	}
}
