/*
 * Two scan modes, NORMAL as code 0 and AGRESSIVE as code 1, where each key string equals its field
 * name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class INDOORLOCATIONDLH_BTLEAGGRESSIVESCAN_Lov
   {
      public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 0);
      public static readonly KeyValuePair<string, int?> AGRESSIVE = new KeyValuePair<string, int?>("AGRESSIVE", 1);
   }
}
