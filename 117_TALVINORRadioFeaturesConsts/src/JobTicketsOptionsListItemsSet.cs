/*
 * String keys for job ticket option list items: position, name and index.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsOptionsListItemsSet
	{
		public const string Position = "JTTOLDLL_POSITION";

		public const string Name = "JTTOLDLL_OPTIONNAME";

		public const string Index = "JTTOLDLL_OPTIONINDEX";
	}
}
