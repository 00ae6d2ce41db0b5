/*
 * Single string key for a job ticket option list's name.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsOptionsSet
	{
		public const string Name = "JTTOLDLH_OPTIONLISTNAME";
	}
}
