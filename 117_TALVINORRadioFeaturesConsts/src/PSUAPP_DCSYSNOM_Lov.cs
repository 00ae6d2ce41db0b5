/*
 * The codes are 0 and 1, not the numbers in the keys: VOLT12 is stored as 0 and VOLT24 as 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class PSUAPP_DCSYSNOM_Lov
   {
      public static readonly KeyValuePair<string, int?> VOLT12 = new KeyValuePair<string, int?>("VOLT12", 0);
      public static readonly KeyValuePair<string, int?> VOLT24 = new KeyValuePair<string, int?>("VOLT24", 1);
   }
}
