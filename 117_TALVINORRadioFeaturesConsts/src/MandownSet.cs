/*
 * Single string key for whether mandown user control is allowed.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class MandownSet
	{
		public const string AllowUserControl = "SURC_ALLOWMANDOWNUSERCONTROL";
	}
}
