/*
 * A two-state flag list in which INSECURE carries code 0 and SECURE carries code 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class PSKDATA_TLSPSK_FLAG_Lov
   {
      public static readonly KeyValuePair<string, int?> INSECURE = new KeyValuePair<string, int?>("INSECURE", 0);
      public static readonly KeyValuePair<string, int?> SECURE = new KeyValuePair<string, int?>("SECURE", 1);
   }
}
