/*
 * Maps the two call type labels to codes, OACSU to 0 and FOACAU to 1, with keys equal to the field
 * names.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class ERS_EMERALDINDIVIDUALVOICECALLTYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> OACSU = new KeyValuePair<string, int?>("OACSU", 0);
      public static readonly KeyValuePair<string, int?> FOACAU = new KeyValuePair<string, int?>("FOACAU", 1);
   }
}
