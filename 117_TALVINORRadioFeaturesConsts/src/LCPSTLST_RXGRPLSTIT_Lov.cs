using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 12700 [81106][public] Conventional Parameter List
	/// Catalog- Detail list that defines its ID
	/// </summary>
	[Serializable]
	public static class LCPSTLST_RXGRPLSTIT_Lov
	{
		/// <summary>
		/// NONE, stored as 0, is the only choice declared here, the same as in the detail list item
		/// list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
