/*
 * String keys for an MNIS site list's name and system.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MNISSitesListSet
	{
		public const string MNISSITELST_NAME = "MNISSITELST_NAME";

		public const string MNISSITELST_DMR3SYSTEM = "MNISSITELST_DMR3SYSTEM";
	}
}
