using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 21321 [public] Open Hook Suspend Scan
	/// The Open Hook Suspend Scan value stored inside the device. By 
	/// default and configured in cps device firmware sample will be 
	/// enabled.
	/// </summary>
	[Serializable]
	public static class SS_OHSUSPSCAN_Lov
	{
		/// <summary>
		/// The stored value is a flag. 0 turns the feature off, and 1 suspends all scanning while
		/// the hook is open.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
		public static readonly KeyValuePair<string, int?> SUSPALLSCAN = new KeyValuePair<string, int?>("SUSPALLSCAN", 1);
	}
}
