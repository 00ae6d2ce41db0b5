/*
 * Holds eleven name/code pairs as static readonly KeyValuePair fields, each Key spelled like its
 * field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Dynamic;
using BL.Constructor.Interface;




namespace TALVINOR.RadioFeatures.Consts
{
	/// <description>Configuration options available for I/O pins</description>
	[Serializable]
	public static class TEL_IOCONFIG_Lov
	{
		/// <summary>
		/// Codes 0 to 7 form one contiguous run, with NOCONFIG at 0, so a zero code reads as
		/// NOCONFIG.
		/// </summary>
		public static readonly KeyValuePair<string, int?> NOCONFIG = new KeyValuePair<string, int?>("NOCONFIG", 0);
		public static readonly KeyValuePair<string, int?> PINVOLTHIGH = new KeyValuePair<string, int?>("PINVOLTHIGH", 1);
		public static readonly KeyValuePair<string, int?> PINVOLTLOW = new KeyValuePair<string, int?>("PINVOLTLOW", 2);
		public static readonly KeyValuePair<string, int?> TGLVOLTLVL = new KeyValuePair<string, int?>("TGLVOLTLVL", 3);
		public static readonly KeyValuePair<string, int?> PULSE = new KeyValuePair<string, int?>("PULSE", 4);
		public static readonly KeyValuePair<string, int?> ANNCVIOSSTAT = new KeyValuePair<string, int?>("ANNCVIOSSTAT", 5);
		public static readonly KeyValuePair<string, int?> ANNCSTATTXT = new KeyValuePair<string, int?>("ANNCSTATTXT", 6);
		public static readonly KeyValuePair<string, int?> QUERYSTATUS = new KeyValuePair<string, int?>("QUERYSTATUS", 7);
		/// <summary>
		/// Codes jump here to 128, 129 and 130, that is 0x80 plus 0, 1 and 2. The high bit of a
		/// byte therefore separates these three entries from the first eight. Codes 8 to 127, and
		/// any above 130, match no entry.
		/// </summary>
		public static readonly KeyValuePair<string, int?> CPBLESETPINVLT = new KeyValuePair<string, int?>("CPBLESETPINVLT", 128);
		public static readonly KeyValuePair<string, int?> CPBLETGLPINVLT = new KeyValuePair<string, int?>("CPBLETGLPINVLT", 129);
		public static readonly KeyValuePair<string, int?> CPBLEMAKEPULSE = new KeyValuePair<string, int?>("CPBLEMAKEPULSE", 130);
	}
}
