/*
 * Two report selection entries: SHORT_LOCATION_REPORT is code 0 and LONG_LOCATION_REPORT is code
 * 1, with keys equal to the field names.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class LIP_LOCATIONREPORTSELECTION_Lov
   {
      public static readonly KeyValuePair<string, int?> SHORT_LOCATION_REPORT = new KeyValuePair<string, int?>("SHORT_LOCATION_REPORT", 0);
      public static readonly KeyValuePair<string, int?> LONG_LOCATION_REPORT = new KeyValuePair<string, int?>("LONG_LOCATION_REPORT", 1);
   }
}
