/*
 * Three labels with consecutive codes 0 to 2, so the code follows declaration order: ORIGIN_SITE
 * is 0, INTERIM_SITE is 1 and TERMINATING_SITE is 2.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DBCB_BACKHAULSITETYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> ORIGIN_SITE = new KeyValuePair<string, int?>("ORIGIN_SITE", 0);
      public static readonly KeyValuePair<string, int?> INTERIM_SITE = new KeyValuePair<string, int?>("INTERIM_SITE", 1);
      public static readonly KeyValuePair<string, int?> TERMINATING_SITE = new KeyValuePair<string, int?>("TERMINATING_SITE", 2);
   }
}
