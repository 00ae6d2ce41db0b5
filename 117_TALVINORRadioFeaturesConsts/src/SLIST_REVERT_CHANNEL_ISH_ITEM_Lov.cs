/*
 * Defines a single NONE entry with code 0, as a static readonly KeyValuePair whose Key matches the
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
	/// <description>Revert Channel/Initial Scan Home Catalog Item</description>
	[Serializable]
	public static class SLIST_REVERT_CHANNEL_ISH_ITEM_Lov
	{
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
