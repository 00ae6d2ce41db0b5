/*
 * Holds one readonly name/code pair, named NONE.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Voice Announcement File Catalog Item</description>
	[Serializable]
	public static class SLIST_VAFILEITEM_Lov
	{
		/// <summary>
		/// The code is 65535, the largest unsigned 16-bit value, not the 0 that NONE takes in most
		/// sibling tables. A code of 0 matches no entry here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 65535);
	}
}
