/*
 * Single string key for the MNIS basic privacy key.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSecuritySet
	{
		public const string BasicPrivacyKey = "MNISSEC_BASIC_PRIVACY_KEY";
	}
}
