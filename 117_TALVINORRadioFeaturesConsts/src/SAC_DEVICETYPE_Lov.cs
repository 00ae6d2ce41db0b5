/*
 * Five device type entries with codes 0 to 4 in declaration order. Every key matches its field
 * name except the one at code 1, so any lookup by key string must use that key text rather than
 * the field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class SAC_DEVICETYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> PRITATRODEVICE = new KeyValuePair<string, int?>("PRITATRODEVICE", 0);
      /// <summary>
      /// The label differs from the member name: NONPRITATRODEVICE shows as NONPRITATRORADIO.
      /// </summary>
      public static readonly KeyValuePair<string, int?> NONPRITATRODEVICE = new KeyValuePair<string, int?>("NONPRITATRORADIO", 1);
      public static readonly KeyValuePair<string, int?> CONSOLE = new KeyValuePair<string, int?>("CONSOLE", 2);
      public static readonly KeyValuePair<string, int?> VOICEGATEWAY = new KeyValuePair<string, int?>("VOICEGATEWAY", 3);
      public static readonly KeyValuePair<string, int?> DATAGATEWAY = new KeyValuePair<string, int?>("DATAGATEWAY", 4);
   }
}
