/*
 * Its only entry, NONE, uses code -1 rather than the 0 used by the other lists.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class SA_SITEID_Lov
   {
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", -1);
   }
}
