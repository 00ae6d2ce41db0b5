/*
 * String keys for message update items: a name key and a value key, each with its own prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MessageUpdatesItemsSet
	{
		public const string Name = "TRKSMA_TRKSYSMSGALSALIAS";

		public const string Value = "TRKSMALELL_MSGANUM";
	}
}
