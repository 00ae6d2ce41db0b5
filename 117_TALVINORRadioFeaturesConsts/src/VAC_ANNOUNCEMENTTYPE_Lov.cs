/*
 * Lists three name/code pairs as static readonly KeyValuePair fields whose Key matches the field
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
	/// 20730 [81114][public] TTS - Selecting Voice or TTS Announcement Type
	/// </summary>
	[Serializable]
	public static class VAC_ANNOUNCEMENTTYPE_Lov
	{
		/// <summary>
		/// NONE is 0, VA is 1 and TTS is 2, so a zero code selects NONE and a null code matches
		/// nothing.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		public static readonly KeyValuePair<string, int?> VA = new KeyValuePair<string, int?>("VA", 1);
		public static readonly KeyValuePair<string, int?> TTS = new KeyValuePair<string, int?>("TTS", 2);
	}
}
