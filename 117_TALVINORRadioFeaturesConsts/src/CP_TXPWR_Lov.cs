#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_TXPWR_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_TXPWR_Lov
	{

		/// <summary>
		/// Both power levels carry a null ID. They can be told apart only by token, so lookup by ID
		/// cannot select either one.
		/// </summary>
		public static readonly KeyValuePair<string, int?> LOWPWR = new KeyValuePair<string, int?>("LOWPWR", null);

		public static readonly KeyValuePair<string, int?> HIGHPWR = new KeyValuePair<string, int?>("HIGHPWR", null);


	}
}
