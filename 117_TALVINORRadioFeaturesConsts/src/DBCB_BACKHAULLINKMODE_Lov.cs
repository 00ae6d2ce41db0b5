/*
 * A two-entry list that pairs each label with a nullable integer code: NONE is 0 and
 * DEDICATED_LINK is 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DBCB_BACKHAULLINKMODE_Lov
   {
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
      public static readonly KeyValuePair<string, int?> DEDICATED_LINK = new KeyValuePair<string, int?>("DEDICATED_LINK", 1);
   }
}
