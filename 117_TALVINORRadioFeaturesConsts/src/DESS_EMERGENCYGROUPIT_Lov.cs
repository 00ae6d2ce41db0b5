/*
 * Exposes one entry, NONE with code 0, as a static readonly pair.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DESS_EMERGENCYGROUPIT_Lov
   {
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
   }
}
