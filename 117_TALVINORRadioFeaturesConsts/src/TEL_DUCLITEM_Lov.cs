/*
 * Defines a single NONE entry with code 0, as a static readonly KeyValuePair keyed by its field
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
	/// <description>Display User Catalog Item</description>
	[Serializable]
	public static class TEL_DUCLITEM_Lov
	{
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
