/*
 * Codes start at 2: BIDIRECTIONAL is 2 and DONOTBRIDGE is 3, so codes 0 and 1 match no entry here.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class TG_Direction_Lov
   {
      public static readonly KeyValuePair<string, int?> BIDIRECTIONAL = new KeyValuePair<string, int?>("BIDIRECTIONAL", 2);
      public static readonly KeyValuePair<string, int?> DONOTBRIDGE = new KeyValuePair<string, int?>("DONOTBRIDGE", 3);
   }
}
