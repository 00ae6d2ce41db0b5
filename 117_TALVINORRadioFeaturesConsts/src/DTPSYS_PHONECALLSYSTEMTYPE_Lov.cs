/*
 * Pairs the two phone call system labels with their codes: DTMF is 0 and INDUSTRYSTD is 1.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class DTPSYS_PHONECALLSYSTEMTYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> DTMF = new KeyValuePair<string, int?>("DTMF", 0);
      public static readonly KeyValuePair<string, int?> INDUSTRYSTD = new KeyValuePair<string, int?>("INDUSTRYSTD", 1);
   }
}
