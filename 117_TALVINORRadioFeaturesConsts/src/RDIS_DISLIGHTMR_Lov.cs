/*
 * Maps timer labels to codes that do not equal the numbers in their keys. INFINITE is 0, STR_5
 * through STR_30 run from 1 to 6, and from STR_40 on the code rises by 2. The last two entries,
 * STR_3 and STR_4, take codes 13 and 14, so sorting by code does not sort by the number in the
 * key. Both of those entries carry an OriginalReleaseVer attribute.
 */
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class RDIS_DISLIGHTMR_Lov
   {
      public static readonly KeyValuePair<string, int?> INFINITE = new KeyValuePair<string, int?>("INFINITE", 0);
      public static readonly KeyValuePair<string, int?> STR_5 = new KeyValuePair<string, int?>("STR_5", 1);
      public static readonly KeyValuePair<string, int?> STR_10 = new KeyValuePair<string, int?>("STR_10", 2);
      public static readonly KeyValuePair<string, int?> STR_15 = new KeyValuePair<string, int?>("STR_15", 3);
      public static readonly KeyValuePair<string, int?> STR_20 = new KeyValuePair<string, int?>("STR_20", 4);
      public static readonly KeyValuePair<string, int?> STR_25 = new KeyValuePair<string, int?>("STR_25", 5);
      public static readonly KeyValuePair<string, int?> STR_30 = new KeyValuePair<string, int?>("STR_30", 6);
      /// <summary>
      /// STR_40 is 8, which leaves code 7 unused; codes 9 and 11 are skipped the same way before
      /// STR_50 and STR_60.
      /// </summary>
      public static readonly KeyValuePair<string, int?> STR_40 = new KeyValuePair<string, int?>("STR_40", 8);
      public static readonly KeyValuePair<string, int?> STR_50 = new KeyValuePair<string, int?>("STR_50", 10);
      public static readonly KeyValuePair<string, int?> STR_60 = new KeyValuePair<string, int?>("STR_60", 12);
      [OriginalReleaseVer(Version = "R2.7.0")]
      public static readonly KeyValuePair<string, int?> STR_3 = new KeyValuePair<string, int?>("STR_3", 13);
      [OriginalReleaseVer(Version = "R2.7.0")]
      public static readonly KeyValuePair<string, int?> STR_4 = new KeyValuePair<string, int?>("STR_4", 14);
   }
}
