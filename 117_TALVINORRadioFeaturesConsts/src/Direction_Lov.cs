/*
 * Two direction labels with codes 0 and 1, where each key string equals its field name, so the
 * name and the member agree.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class Direction_Lov
   {
      public static readonly KeyValuePair<string, int?> CAPMAXTOBRIDGED = new KeyValuePair<string, int?>("CAPMAXTOBRIDGED", 0);
      public static readonly KeyValuePair<string, int?> BRIDGEDTOCAPMAX = new KeyValuePair<string, int?>("BRIDGEDTOCAPMAX", 1);
   }
}
