/*
 * String keys for a job ticket template's tag and name.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsTemplatesSet
	{
		public const string Tag = "JTTDLH_TEMPLATETAG";

		public const string Name = "JTTDLH_TEMPLATENAME";
	}
}
