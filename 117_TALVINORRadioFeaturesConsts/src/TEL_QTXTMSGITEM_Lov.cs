/*
 * Holds a single NONE entry with code 0, as a static readonly KeyValuePair keyed by the field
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
	/// 12898 [81107][public]iTCM - Individual Telemetry
	/// </summary>
	[Serializable]
	public static class TEL_QTXTMSGITEM_Lov
	{
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
