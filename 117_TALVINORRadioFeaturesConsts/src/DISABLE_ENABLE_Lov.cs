/*
 * A two-state list where code 0 is stored under the key STR_DISABLED and code 1 under the key
 * ENABLED.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DISABLE_ENABLE_Lov
   {
      public static readonly KeyValuePair<string, int?> STR_DISABLED = new KeyValuePair<string, int?>("STR_DISABLED", 0);
      public static readonly KeyValuePair<string, int?> ENABLED = new KeyValuePair<string, int?>("ENABLED", 1);
   }
}
