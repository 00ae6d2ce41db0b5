/*
 * String keys for indoor location list items; each value is identical to its constant's name.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class IndoorLocationsListItemsSet
	{
		public const string ILANCHORDLL_ANCHORALIAS = "ILANCHORDLL_ANCHORALIAS";

		public const string ILANCHORDLL_ANCHORUUID = "ILANCHORDLL_ANCHORUUID";
	}
}
