/*
 * String keys for an MNIS symmetric key's ID, alias and value.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSymmetricKeysSet
	{
		public const string KeyID = "MNISSYM_PKEYID";

		public const string KeyAlias = "MNISSYM_PKEYALIAS";

		public const string KeyValue = "MNISSYM_PKEY";
	}
}
