#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_SYNCMODE_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_SYNCMODE_Lov
	{

		/// <summary>
		/// The IDs are 0 and 1, with SYNCHRNOUS taking 0.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SYNCHRNOUS = new KeyValuePair<string, int?>("SYNCHRNOUS", 0);

		public static readonly KeyValuePair<string, int?> ASYNCHRNOUS = new KeyValuePair<string, int?>("ASYNCHRNOUS", 1);


	}
}
