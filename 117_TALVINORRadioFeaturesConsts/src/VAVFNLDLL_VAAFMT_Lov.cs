using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Voice Announcement; Type of algorithm used to encode audio announcement clip.</description>
	[Serializable]
	public static class VAVFNLDLL_VAAFMT_Lov
	{
		/// <summary>
		/// ULAW, stored as 0, is the only encoding declared here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ULAW = new KeyValuePair<string, int?>("ULAW", 0);
	}
}
