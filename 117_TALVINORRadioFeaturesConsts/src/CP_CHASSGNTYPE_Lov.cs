#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_CHASSGNTYPE_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_CHASSGNTYPE_Lov
	{

		/// <summary>
		/// The region IDs are 0 and 1, and DOMESTIC takes 0.
		/// </summary>
		public static readonly KeyValuePair<string, int?> DOMESTIC = new KeyValuePair<string, int?>("DOMESTIC", 0);

		public static readonly KeyValuePair<string, int?> INTRNTIONL = new KeyValuePair<string, int?>("INTRNTIONL", 1);


	}
}
