/*
 * Maps two labels to integer codes, DROP_REPEATER to 0 and LINK_REPEATER to 1, and each key string
 * repeats its field name exactly.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DBCB_BACKHAULREPEATERTYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> DROP_REPEATER = new KeyValuePair<string, int?>("DROP_REPEATER", 0);
      public static readonly KeyValuePair<string, int?> LINK_REPEATER = new KeyValuePair<string, int?>("LINK_REPEATER", 1);
   }
}
