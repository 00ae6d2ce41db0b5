/*
 * String keys for MDC status list items, each value sharing one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MDCStatusListItemsSet
	{
		public const string MDCStatusListName = "MDCSTSLST_STSA";

		public const string MDCStatusListMDCSystem = "MDCSTSLST_MDCSYSASITEM";

		/// <summary>
		/// The value is the revert channel key below with _Zone appended.
		/// </summary>
		public const string MDCSTSLST_RVTPERITEM_Zone = "MDCSTSLST_RVTPERITEM_Zone";

		public const string MDCStatusListRevertChannel = "MDCSTSLST_RVTPERITEM";

		public const string MDCStatusListStripTPL_DPL = "MDCSTSLST_STRIPTPLDPL";
	}
}
