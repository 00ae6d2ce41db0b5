/*
 * Five preference levels with codes 1 to 5 and no entry at 0. Only the first and last keys follow
 * the VOXPRELEVEL pattern; levels 2 to 4 use the keys STR2 to STR4, and no key equals its field
 * name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class VOICE_CHANNEL_PREFERENCE_LEVEL_Lov
   {
      public static readonly KeyValuePair<string, int?> VOXLEVEL1 = new KeyValuePair<string, int?>("VOXPRELEVEL1", 1);
      public static readonly KeyValuePair<string, int?> VOXLEVEL2 = new KeyValuePair<string, int?>("STR2", 2);
      public static readonly KeyValuePair<string, int?> VOXLEVEL3 = new KeyValuePair<string, int?>("STR3", 3);
      public static readonly KeyValuePair<string, int?> VOXLEVEL4 = new KeyValuePair<string, int?>("STR4", 4);
      public static readonly KeyValuePair<string, int?> VOXLEVEL5 = new KeyValuePair<string, int?>("VOXPRELEVEL5", 5);
   }
}
