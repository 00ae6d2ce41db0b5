#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_SLTASSGMNT_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_SLTASSGMNT_Lov
	{

		/// <summary>
		/// Slot IDs start at 1, not 0. A zero or null slot value matches no entry in this list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> SLOT1 = new KeyValuePair<string, int?>("SLOT1", 1);

		public static readonly KeyValuePair<string, int?> SLOT2 = new KeyValuePair<string, int?>("SLOT2", 2);


	}
}
