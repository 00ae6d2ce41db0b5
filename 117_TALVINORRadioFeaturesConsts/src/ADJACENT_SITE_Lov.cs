/*
 * Defines one list entry, NONE with code 0, as a shared static readonly name and value pair.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class ADJACENT_SITE_Lov
   {
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
   }
}
