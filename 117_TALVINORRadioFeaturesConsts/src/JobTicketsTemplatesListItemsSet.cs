/*
 * String keys for the items of a job ticket template, each mapping a readable member name onto a
 * key that shares one prefix.
 */
using System;
namespace TALVINOR.RadioFeatures.Consts
{
	[Serializable]
	public static class JobTicketsTemplatesListItemsSet
	{
		public const string Position = "JTTDLL_POSITION";

		public const string Type = "JTTDLL_TEMPALTEITEMTYPE";

		public const string Length = "JTTDLL_ITEMLENGTHFORTEXT";

		public const string Tag = "JTTDLL_ITEMTAG";

		public const string Name = "JTTDLL_ITEMNAME";

		public const string OriginalText = "JTTDLL_ORIGINALTEXT";

		/// <summary>
		/// LengthHigh, LengthGUI and OriginalTextGUI use the base keys' text plus a suffix, so a
		/// prefix match on the base key would also catch these.
		/// </summary>
		public const string LengthHigh = "JTTDLL_ITEMLENGTHFORTEXTHIGH";

		public const string LengthGUI = "JTTDLL_ITEMLENGTHFORTEXT_GUI";

		public const string OriginalTextGUI = "JTTDLL_ORIGINALTEXT_GUI";

		public const string OptionList = "JTTDLL_OPTIONLISTIT";

		public const string OriginalTextPart2 = "JTTDLL_ORIGINALTEXTPART2";
	}
}
