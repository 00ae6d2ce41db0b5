/*
 * Holds six name/code pairs as static readonly KeyValuePair fields, each Key equal to its field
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
	/// <description>Configuration for which Button, Violation or IO Pin to allow toggling to occur</description>
	[Serializable]
	public static class TEL_TGTVIO_Lov
	{
		/// <summary>
		/// NONE is 0, and each VIO code is a distinct power of two (1, 2, 4, 8, 16). VIO3 is
		/// therefore 4, not 3, and a Value is not its declaration index.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
		/// <summary>
		/// Because each VIO value is a single bit, OR-ed codes stay separable. For example, VIO1 |
		/// VIO3 = 1 | 4 = 5, which equals no single entry.
		/// </summary>
		public static readonly KeyValuePair<string, int?> VIO1 = new KeyValuePair<string, int?>("VIO1", 1);
		public static readonly KeyValuePair<string, int?> VIO2 = new KeyValuePair<string, int?>("VIO2", 2);
		public static readonly KeyValuePair<string, int?> VIO3 = new KeyValuePair<string, int?>("VIO3", 4);
		public static readonly KeyValuePair<string, int?> VIO4 = new KeyValuePair<string, int?>("VIO4", 8);
		public static readonly KeyValuePair<string, int?> VIO5 = new KeyValuePair<string, int?>("VIO5", 16);
	}
}
