/*
 * Two server type entries, ENTERPRISE with code 0 and CLOUD with code 1, where each key equals its
 * field name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class WAVECFGBLK_WAVESERVERTYPE_Lov
   {
      public static readonly KeyValuePair<string, int?> ENTERPRISE = new KeyValuePair<string, int?>("ENTERPRISE", 0);
      public static readonly KeyValuePair<string, int?> CLOUD = new KeyValuePair<string, int?>("CLOUD", 1);
   }
}
