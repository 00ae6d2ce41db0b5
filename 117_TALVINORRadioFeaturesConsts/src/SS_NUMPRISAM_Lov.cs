using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 21319 [public] Numeric Priority Samples
	/// The Group Scan Call Naming Priority Samples number stored inside
	/// the device. By default and configured in cps device firmware 
	/// sample will be 1.
	/// </summary>
	[Serializable]
	public static class SS_NUMPRISAM_Lov
	{
		/// <summary>
		/// The stored value is one less than the count its key names. STR_ONE stores 0 and STR_TWO
		/// stores 1, so the value must not be read as the sample count.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_ONE = new KeyValuePair<string, int?>("STR_ONE", 0);
		public static readonly KeyValuePair<string, int?> STR_TWO = new KeyValuePair<string, int?>("STR_TWO", 1);
	}
}
