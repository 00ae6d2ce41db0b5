/*
 * Defines one NONE entry whose code is 65535, not the 0 that NONE uses in most sibling tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Voice Announcement List Item Catalog</description>
	[Serializable]
	public static class VA_ListItem_Lov
	{
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 65535);
	}
}
