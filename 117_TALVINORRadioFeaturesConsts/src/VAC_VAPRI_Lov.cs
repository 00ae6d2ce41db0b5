/*
 * Holds two name/code pairs as static readonly KeyValuePair fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Voice Announcement feature priority level</description>
	[Serializable]
	public static class VAC_VAPRI_Lov
	{
		/// <summary>
		/// LOW is 0 and HIGH is 1, so a zero code reads as LOW and any code above 1 matches no
		/// entry.
		/// </summary>
		public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
		public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
	}
}
