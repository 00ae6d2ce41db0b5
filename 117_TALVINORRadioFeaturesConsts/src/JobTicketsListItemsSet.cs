/*
 * String keys for job ticket list items; member names differ from their key text, so anything
 * matching stored data must compare against the values.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsListItemsSet
	{
		public const string Index = "JTSO_ACTSTSNUM";

		public const string Action_Response = "JTSO_ACTRSPTXT";

		public const string StatusFolder = "JTSO_STSOPTFLDNAME";

		public const string LastStateFlag = "JTSO_LASTSTATE";
	}
}
