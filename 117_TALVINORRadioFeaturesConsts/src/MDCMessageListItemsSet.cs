/*
 * String keys for MDC message list items, each value sharing one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MDCMessageListItemsSet
	{
		public const string MDCMessageListName = "MDCMSGLST_MSGA";

		public const string MDCMessageListMDCSystem = "MDCMSGLST_MDCSYSASITEM";

		/// <summary>
		/// The value is the revert channel key below with _Zone appended.
		/// </summary>
		public const string MDCMSGLST_RVTPERITEM_Zone = "MDCMSGLST_RVTPERITEM_Zone";

		public const string MDCMessageListRevertChannel = "MDCMSGLST_RVTPERITEM";

		public const string MDCMessageListStripTPL_DPL = "MDCMSGLST_STRIPTPLDPL";
	}
}
