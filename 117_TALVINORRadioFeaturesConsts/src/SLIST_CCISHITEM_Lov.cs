using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 20990 [81112][support] Software Programming SS feature - Tx Peer 
	/// [81113]Install
	/// [82311]Install
	/// </summary>
	[Serializable]
	public static class SLIST_CCISHITEM_Lov
	{
		/// <summary>
		/// NONE, stored as 0, is the only choice declared here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
