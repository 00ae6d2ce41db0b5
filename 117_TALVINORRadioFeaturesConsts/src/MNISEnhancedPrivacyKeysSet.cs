/*
 * String keys for an MNIS enhanced privacy key's ID, alias and value.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISEnhancedPrivacyKeysSet
	{
		public const string KeyID = "MNISENHPRI_PKEYID";

		public const string KeyAlias = "MNISENHPRI_PKEYALIAS";

		public const string KeyValue = "MNISENHPRI_PKEY";
	}
}
