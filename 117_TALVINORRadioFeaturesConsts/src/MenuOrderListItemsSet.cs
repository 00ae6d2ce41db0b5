/*
 * Single string key for a menu order list item's menu type.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MenuOrderListItemsSet
	{
		public const string MenuType = "MOLDLL_MENUTYPEENUM";
	}
}
