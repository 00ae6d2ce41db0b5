/*
 * Lists selectable codes as static readonly KeyValuePair fields, each pairing a string token that
 * repeats the field name with a nullable int ID. Apart from ID_BLANK_VALUE at 0, the 42 coded
 * entries are declared in strictly rising ID order, from 670 for STR_XZ up to 2541 for STR_0Z. No
 * two entries share an ID, so each ID maps back to exactly one token. KeyValuePair is a struct
 * whose Key and Value are read-only, so reading a field gives a fixed pair that callers cannot
 * change.
 */
#pragma warning disable 1591

namespace TALVINOR.RadioFeatures.Consts
{
	using System.Collections.Generic;
	using System;

	/// <summary>
	/// Dictionary 'CP_RXTPLCODE_Lov'.<br />
	/// Value: key - replacement token, value - ID (int?).
	/// </summary>
	[Serializable]
	public static class CP_RXTPLCODE_Lov
	{

		/// <summary>
		/// ID 0 lies below the smallest coded ID, 670, so it never clashes with a real code; every
		/// other Value here falls between 670 and 2541.
		/// </summary>
		public static readonly KeyValuePair<string, int?> ID_BLANK_VALUE = new KeyValuePair<string, int?>("ID_BLANK_VALUE", 0);

		/// <summary>
		/// The suffix letters do not follow ID order: STR_XZ (670) comes before STR_WZ (693), which
		/// comes before STR_XA (719), so sorting by token name would reorder the list.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_XZ = new KeyValuePair<string, int?>("STR_XZ", 670);

		public static readonly KeyValuePair<string, int?> STR_WZ = new KeyValuePair<string, int?>("STR_WZ", 693);

		public static readonly KeyValuePair<string, int?> STR_XA = new KeyValuePair<string, int?>("STR_XA", 719);

		public static readonly KeyValuePair<string, int?> STR_WA = new KeyValuePair<string, int?>("STR_WA", 744);

		public static readonly KeyValuePair<string, int?> STR_XB = new KeyValuePair<string, int?>("STR_XB", 770);

		public static readonly KeyValuePair<string, int?> STR_WB = new KeyValuePair<string, int?>("STR_WB", 797);

		public static readonly KeyValuePair<string, int?> STR_YZ = new KeyValuePair<string, int?>("STR_YZ", 825);

		public static readonly KeyValuePair<string, int?> STR_YA = new KeyValuePair<string, int?>("STR_YA", 854);

		public static readonly KeyValuePair<string, int?> STR_YB = new KeyValuePair<string, int?>("STR_YB", 885);

		public static readonly KeyValuePair<string, int?> STR_ZZ = new KeyValuePair<string, int?>("STR_ZZ", 915);

		public static readonly KeyValuePair<string, int?> STR_ZA = new KeyValuePair<string, int?>("STR_ZA", 948);

		public static readonly KeyValuePair<string, int?> STR_ZB = new KeyValuePair<string, int?>("STR_ZB", 974);

		/// <summary>
		/// From here the tokens run in digit groups of Z, A and B, each with a higher ID than the
		/// one before; for example, STR_1Z is 1000, STR_1A is 1035 and STR_1B is 1072.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_1Z = new KeyValuePair<string, int?>("STR_1Z", 1000);

		public static readonly KeyValuePair<string, int?> STR_1A = new KeyValuePair<string, int?>("STR_1A", 1035);

		public static readonly KeyValuePair<string, int?> STR_1B = new KeyValuePair<string, int?>("STR_1B", 1072);

		public static readonly KeyValuePair<string, int?> STR_2Z = new KeyValuePair<string, int?>("STR_2Z", 1109);

		public static readonly KeyValuePair<string, int?> STR_2A = new KeyValuePair<string, int?>("STR_2A", 1148);

		public static readonly KeyValuePair<string, int?> STR_2B = new KeyValuePair<string, int?>("STR_2B", 1188);

		public static readonly KeyValuePair<string, int?> STR_3Z = new KeyValuePair<string, int?>("STR_3Z", 1230);

		public static readonly KeyValuePair<string, int?> STR_3A = new KeyValuePair<string, int?>("STR_3A", 1273);

		public static readonly KeyValuePair<string, int?> STR_3B = new KeyValuePair<string, int?>("STR_3B", 1318);

		public static readonly KeyValuePair<string, int?> STR_4Z = new KeyValuePair<string, int?>("STR_4Z", 1365);

		public static readonly KeyValuePair<string, int?> STR_4A = new KeyValuePair<string, int?>("STR_4A", 1413);

		public static readonly KeyValuePair<string, int?> STR_4B = new KeyValuePair<string, int?>("STR_4B", 1462);

		public static readonly KeyValuePair<string, int?> STR_5Z = new KeyValuePair<string, int?>("STR_5Z", 1514);

		public static readonly KeyValuePair<string, int?> STR_5A = new KeyValuePair<string, int?>("STR_5A", 1567);

		public static readonly KeyValuePair<string, int?> STR_5B = new KeyValuePair<string, int?>("STR_5B", 1622);

		public static readonly KeyValuePair<string, int?> STR_6Z = new KeyValuePair<string, int?>("STR_6Z", 1679);

		public static readonly KeyValuePair<string, int?> STR_6A = new KeyValuePair<string, int?>("STR_6A", 1738);

		public static readonly KeyValuePair<string, int?> STR_6B = new KeyValuePair<string, int?>("STR_6B", 1799);

		public static readonly KeyValuePair<string, int?> STR_7Z = new KeyValuePair<string, int?>("STR_7Z", 1862);

		/// <summary>
		/// The 7 group has no B entry, and after STR_7A (1928) the next ID, 2035, belongs to
		/// STR_M1.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_7A = new KeyValuePair<string, int?>("STR_7A", 1928);

		/// <summary>
		/// STR_M entries are placed by ID, not by name: STR_M1 (2035) falls between STR_7A and
		/// STR_8Z (2065), and STR_M2 to STR_M4 follow STR_8Z.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_M1 = new KeyValuePair<string, int?>("STR_M1", 2035);

		public static readonly KeyValuePair<string, int?> STR_8Z = new KeyValuePair<string, int?>("STR_8Z", 2065);

		public static readonly KeyValuePair<string, int?> STR_M2 = new KeyValuePair<string, int?>("STR_M2", 2107);

		public static readonly KeyValuePair<string, int?> STR_M3 = new KeyValuePair<string, int?>("STR_M3", 2181);

		public static readonly KeyValuePair<string, int?> STR_M4 = new KeyValuePair<string, int?>("STR_M4", 2257);

		/// <summary>
		/// STR_9Z (2291) sits between STR_M4 (2257) and STR_M5 (2336), which keeps declaration
		/// order equal to ID order.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_9Z = new KeyValuePair<string, int?>("STR_9Z", 2291);

		public static readonly KeyValuePair<string, int?> STR_M5 = new KeyValuePair<string, int?>("STR_M5", 2336);

		public static readonly KeyValuePair<string, int?> STR_M6 = new KeyValuePair<string, int?>("STR_M6", 2418);

		public static readonly KeyValuePair<string, int?> STR_M7 = new KeyValuePair<string, int?>("STR_M7", 2503);

		/// <summary>
		/// STR_0Z has the largest ID, 2541, even though its digit is 0; to keep the order rising,
		/// an entry added after it needs an ID above 2541.
		/// </summary>
		public static readonly KeyValuePair<string, int?> STR_0Z = new KeyValuePair<string, int?>("STR_0Z", 2541);


	}
}
