/*
 * Lists every combination of five satellite systems as a code from 0 to 31. Each single system
 * owns one bit: GPS is 1, GLONASS is 2, BEIDOU is 4, GALILEO is 8 and QZSS is 16. Each combined
 * entry's code is the sum of the bits named in its key, so each code from 0 to 31 appears exactly
 * once. A code can therefore be tested for one system with a bitwise AND against that system's
 * value. For example, 13 AND 4 is 4, so GPS_BEIDOU_GALILEO includes BEIDOU.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
   [Serializable]
   public static class GNSSCFGCMPBLK_USERSELECTION_Lov
   {
      /// <summary>
      /// NONE is 0 because no system bit is set, and it is the only entry whose key names no
      /// system.
      /// </summary>
      public static readonly KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);
      public static readonly KeyValuePair<string, int?> GPS = new KeyValuePair<string, int?>("GPS", 1);
      public static readonly KeyValuePair<string, int?> GLONASS = new KeyValuePair<string, int?>("GLONASS", 2);
      /// <summary>
      /// GPS_GLONASS is 1 + 2 = 3, the first code that combines two system bits.
      /// </summary>
      public static readonly KeyValuePair<string, int?> GPS_GLONASS = new KeyValuePair<string, int?>("GPS_GLONASS", 3);
      public static readonly KeyValuePair<string, int?> BEIDOU = new KeyValuePair<string, int?>("BEIDOU", 4);
      public static readonly KeyValuePair<string, int?> GPS_BEIDOU = new KeyValuePair<string, int?>("GPS_BEIDOU", 5);
      public static readonly KeyValuePair<string, int?> GLONASS_BEIDOU = new KeyValuePair<string, int?>("GLONASS_BEIDOU", 6);
      /// <summary>
      /// GPS_GLONASS_BEIDOU is 1 + 2 + 4 = 7, which sets all three lower bits, and it closes the
      /// group of codes without GALILEO or QZSS.
      /// </summary>
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_BEIDOU = new KeyValuePair<string, int?>("GPS_GLONASS_BEIDOU", 7);
      /// <summary>
      /// Codes 8 to 15 repeat the pattern of codes 0 to 7 with GALILEO added to each key. The empty
      /// case 0 becomes plain GALILEO at 8, and 15 is GPS_GLONASS_BEIDOU_GALILEO, which is 1 + 2 +
      /// 4 + 8.
      /// </summary>
      public static readonly KeyValuePair<string, int?> GALILEO = new KeyValuePair<string, int?>("GALILEO", 8);
      public static readonly KeyValuePair<string, int?> GPS_GALILEO = new KeyValuePair<string, int?>("GPS_GALILEO", 9);
      public static readonly KeyValuePair<string, int?> GLONASS_GALILEO = new KeyValuePair<string, int?>("GLONASS_GALILEO", 10);
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_GALILEO = new KeyValuePair<string, int?>("GPS_GLONASS_GALILEO", 11);
      public static readonly KeyValuePair<string, int?> BEIDOU_GALILEO = new KeyValuePair<string, int?>("BEIDOU_GALILEO", 12);
      public static readonly KeyValuePair<string, int?> GPS_BEIDOU_GALILEO = new KeyValuePair<string, int?>("GPS_BEIDOU_GALILEO", 13);
      public static readonly KeyValuePair<string, int?> GLONASS_BEIDOU_GALILEO = new KeyValuePair<string, int?>("GLONASS_BEIDOU_GALILEO", 14);
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_BEIDOU_GALILEO = new KeyValuePair<string, int?>("GPS_GLONASS_BEIDOU_GALILEO", 15);
      /// <summary>
      /// QZSS is 16, and codes 16 to 31 repeat codes 0 to 15 with QZSS appended to each key. For
      /// example, 5 (GPS_BEIDOU) becomes 21 (GPS_BEIDOU_QZSS).
      /// </summary>
      public static readonly KeyValuePair<string, int?> QZSS = new KeyValuePair<string, int?>("QZSS", 16);
      public static readonly KeyValuePair<string, int?> GPS_QZSS = new KeyValuePair<string, int?>("GPS_QZSS", 17);
      public static readonly KeyValuePair<string, int?> GLONASS_QZSS = new KeyValuePair<string, int?>("GLONASS_QZSS", 18);
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_QZSS = new KeyValuePair<string, int?>("GPS_GLONASS_QZSS", 19);
      public static readonly KeyValuePair<string, int?> BEIDOU_QZSS = new KeyValuePair<string, int?>("BEIDOU_QZSS", 20);
      public static readonly KeyValuePair<string, int?> GPS_BEIDOU_QZSS = new KeyValuePair<string, int?>("GPS_BEIDOU_QZSS", 21);
      public static readonly KeyValuePair<string, int?> GLONASS_BEIDOU_QZSS = new KeyValuePair<string, int?>("GLONASS_BEIDOU_QZSS", 22);
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_BEIDOU_QZSS = new KeyValuePair<string, int?>("GPS_GLONASS_BEIDOU_QZSS", 23);
      public static readonly KeyValuePair<string, int?> GALILEO_QZSS = new KeyValuePair<string, int?>("GALILEO_QZSS", 24);
      public static readonly KeyValuePair<string, int?> GPS_GALILEO_QZSS = new KeyValuePair<string, int?>("GPS_GALILEO_QZSS", 25);
      public static readonly KeyValuePair<string, int?> GLONASS_GALILEO_QZSS = new KeyValuePair<string, int?>("GLONASS_GALILEO_QZSS", 26);
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_GALILEO_QZSS = new KeyValuePair<string, int?>("GPS_GLONASS_GALILEO_QZSS", 27);
      public static readonly KeyValuePair<string, int?> BEIDOU_GALILEO_QZSS = new KeyValuePair<string, int?>("BEIDOU_GALILEO_QZSS", 28);
      public static readonly KeyValuePair<string, int?> GPS_BEIDOU_GALILEO_QZSS = new KeyValuePair<string, int?>("GPS_BEIDOU_GALILEO_QZSS", 29);
      public static readonly KeyValuePair<string, int?> GLONASS_BEIDOU_GALILEO_QZSS = new KeyValuePair<string, int?>("GLONASS_BEIDOU_GALILEO_QZSS", 30);
      /// <summary>
      /// The last entry is 31 because it sets all five bits: 1 + 2 + 4 + 8 + 16.
      /// </summary>
      public static readonly KeyValuePair<string, int?> GPS_GLONASS_BEIDOU_GALILEO_QZSS = new KeyValuePair<string, int?>("GPS_GLONASS_BEIDOU_GALILEO_QZSS", 31);
   }
}
