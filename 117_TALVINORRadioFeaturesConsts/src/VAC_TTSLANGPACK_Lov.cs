using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <summary>
	/// 13557 [81115][QMD, public]Text To Speech for Voice Announcements
	/// </summary>
	[Serializable]
	public static class VAC_TTSLANGPACK_Lov
	{
		/// <summary>
		/// NONE, stored as 0, is the only choice declared here.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
	}
}
