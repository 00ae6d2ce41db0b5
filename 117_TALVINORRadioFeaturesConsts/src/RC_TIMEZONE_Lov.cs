/*
 * Pairs each timezone option with an integer code, storing both as a symbolic name and a number,
 * so callers can show or compare the name and store or send the number. The codes run from 0 to
 * 104 with no gaps, one step for each quarter hour of offset from UTC, from twelve hours behind to
 * fourteen hours ahead. Because the pairs are plain static fields and not an enum, callers refer
 * to them by field name and read Key or Value directly. The class itself offers no lookup from
 * name to code or from code to name.
 */
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// The class is static, so it holds only these shared fields and is never instantiated. Each
    /// field is set once during the type's static initialization, in the order written, and none
    /// depends on another.
    /// </summary>
    [Serializable]
    static public class RC_TIMEZONE_Lov
    {
        /// <summary>
        /// Code 0 is the lowest end of the range. The code for any entry equals the offset its name
        /// spells out, in minutes, plus 720, divided by 15; here -720 plus 720 gives 0. Each
        /// following field adds one to the code for each further 15 minutes.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1200 = new KeyValuePair<string, int?>("UTC_MINUS_1200", 0);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1145 = new KeyValuePair<string, int?>("UTC_MINUS_1145", 1);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1130 = new KeyValuePair<string, int?>("UTC_MINUS_1130", 2);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1115 = new KeyValuePair<string, int?>("UTC_MINUS_1115", 3);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1100 = new KeyValuePair<string, int?>("UTC_MINUS_1100", 4);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1045 = new KeyValuePair<string, int?>("UTC_MINUS_1045", 5);
        /// <summary>
        /// The Key string matches the field name character for character in every entry, so code
        /// that shows or parses Key sees the same text as the source. Keep the two equal when
        /// adding or renaming an entry.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1030 = new KeyValuePair<string, int?>("UTC_MINUS_1030", 6);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1015 = new KeyValuePair<string, int?>("UTC_MINUS_1015", 7);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_1000 = new KeyValuePair<string, int?>("UTC_MINUS_1000", 8);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0945 = new KeyValuePair<string, int?>("UTC_MINUS_0945", 9);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0930 = new KeyValuePair<string, int?>("UTC_MINUS_0930", 10);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0915 = new KeyValuePair<string, int?>("UTC_MINUS_0915", 11);
        /// <summary>
        /// KeyValuePair is a struct with get-only Key and Value, and the field is readonly, so
        /// neither the name nor the code can change after initialization. Value is typed int? but
        /// holds a number in every entry here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0900 = new KeyValuePair<string, int?>("UTC_MINUS_0900", 12);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0845 = new KeyValuePair<string, int?>("UTC_MINUS_0845", 13);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0830 = new KeyValuePair<string, int?>("UTC_MINUS_0830", 14);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0815 = new KeyValuePair<string, int?>("UTC_MINUS_0815", 15);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0800 = new KeyValuePair<string, int?>("UTC_MINUS_0800", 16);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0745 = new KeyValuePair<string, int?>("UTC_MINUS_0745", 17);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0730 = new KeyValuePair<string, int?>("UTC_MINUS_0730", 18);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0715 = new KeyValuePair<string, int?>("UTC_MINUS_0715", 19);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0700 = new KeyValuePair<string, int?>("UTC_MINUS_0700", 20);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0645 = new KeyValuePair<string, int?>("UTC_MINUS_0645", 21);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0630 = new KeyValuePair<string, int?>("UTC_MINUS_0630", 22);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0615 = new KeyValuePair<string, int?>("UTC_MINUS_0615", 23);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0600 = new KeyValuePair<string, int?>("UTC_MINUS_0600", 24);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0545 = new KeyValuePair<string, int?>("UTC_MINUS_0545", 25);
        /// <summary>
        /// Worked example for a half-hour offset: 5 hours 30 minutes behind is -330 minutes, -330 +
        /// 720 = 390, and 390 / 15 = 26, which is the code given here.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0530 = new KeyValuePair<string, int?>("UTC_MINUS_0530", 26);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0515 = new KeyValuePair<string, int?>("UTC_MINUS_0515", 27);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0500 = new KeyValuePair<string, int?>("UTC_MINUS_0500", 28);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0445 = new KeyValuePair<string, int?>("UTC_MINUS_0445", 29);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0430 = new KeyValuePair<string, int?>("UTC_MINUS_0430", 30);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0415 = new KeyValuePair<string, int?>("UTC_MINUS_0415", 31);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0400 = new KeyValuePair<string, int?>("UTC_MINUS_0400", 32);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0345 = new KeyValuePair<string, int?>("UTC_MINUS_0345", 33);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0330 = new KeyValuePair<string, int?>("UTC_MINUS_0330", 34);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0315 = new KeyValuePair<string, int?>("UTC_MINUS_0315", 35);
        /// <summary>
        /// A code comes from the entry's position in the quarter-hour sequence. An entry inserted
        /// between two existing ones cannot keep the one-step pattern without shifting every later
        /// code.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0300 = new KeyValuePair<string, int?>("UTC_MINUS_0300", 36);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0245 = new KeyValuePair<string, int?>("UTC_MINUS_0245", 37);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0230 = new KeyValuePair<string, int?>("UTC_MINUS_0230", 38);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0215 = new KeyValuePair<string, int?>("UTC_MINUS_0215", 39);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0200 = new KeyValuePair<string, int?>("UTC_MINUS_0200", 40);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0145 = new KeyValuePair<string, int?>("UTC_MINUS_0145", 41);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0130 = new KeyValuePair<string, int?>("UTC_MINUS_0130", 42);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0115 = new KeyValuePair<string, int?>("UTC_MINUS_0115", 43);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0100 = new KeyValuePair<string, int?>("UTC_MINUS_0100", 44);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0045 = new KeyValuePair<string, int?>("UTC_MINUS_0045", 45);
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0030 = new KeyValuePair<string, int?>("UTC_MINUS_0030", 46);
        /// <summary>
        /// Negative offsets stop at fifteen minutes behind with code 47. The next entry, zero
        /// offset, is the only name that carries neither MINUS nor PLUS.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_MINUS_0015 = new KeyValuePair<string, int?>("UTC_MINUS_0015", 47);
        /// <summary>
        /// Zero offset lands on 48 because 0 + 720 = 720 and 720 / 15 = 48. Codes below 48 are
        /// behind UTC and codes above 48 are ahead, so the sign of the offset follows from
        /// comparing the code with 48.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_0000 = new KeyValuePair<string, int?>("UTC_0000", 48);
        /// <summary>
        /// Positive offsets continue the same one-per-quarter-hour count upward, so fifteen minutes
        /// ahead is 48 + 1 = 49. The offset in minutes can be recovered as code times 15 minus 720:
        /// here 49 × 15 − 720 = 15.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0015 = new KeyValuePair<string, int?>("UTC_PLUS_0015", 49);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0030 = new KeyValuePair<string, int?>("UTC_PLUS_0030", 50);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0045 = new KeyValuePair<string, int?>("UTC_PLUS_0045", 51);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0100 = new KeyValuePair<string, int?>("UTC_PLUS_0100", 52);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0115 = new KeyValuePair<string, int?>("UTC_PLUS_0115", 53);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0130 = new KeyValuePair<string, int?>("UTC_PLUS_0130", 54);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0145 = new KeyValuePair<string, int?>("UTC_PLUS_0145", 55);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0200 = new KeyValuePair<string, int?>("UTC_PLUS_0200", 56);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0215 = new KeyValuePair<string, int?>("UTC_PLUS_0215", 57);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0230 = new KeyValuePair<string, int?>("UTC_PLUS_0230", 58);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0245 = new KeyValuePair<string, int?>("UTC_PLUS_0245", 59);
        /// <summary>
        /// Whole hours are four codes apart. Counting from 48 at zero, three hours ahead is 48 + 12
        /// = 60, the same result as (180 + 720) / 15.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0300 = new KeyValuePair<string, int?>("UTC_PLUS_0300", 60);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0315 = new KeyValuePair<string, int?>("UTC_PLUS_0315", 61);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0330 = new KeyValuePair<string, int?>("UTC_PLUS_0330", 62);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0345 = new KeyValuePair<string, int?>("UTC_PLUS_0345", 63);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0400 = new KeyValuePair<string, int?>("UTC_PLUS_0400", 64);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0415 = new KeyValuePair<string, int?>("UTC_PLUS_0415", 65);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0430 = new KeyValuePair<string, int?>("UTC_PLUS_0430", 66);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0445 = new KeyValuePair<string, int?>("UTC_PLUS_0445", 67);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0500 = new KeyValuePair<string, int?>("UTC_PLUS_0500", 68);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0515 = new KeyValuePair<string, int?>("UTC_PLUS_0515", 69);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0530 = new KeyValuePair<string, int?>("UTC_PLUS_0530", 70);
        /// <summary>
        /// Worked example for an offset that is neither a whole nor a half hour: 5 hours 45 minutes
        /// ahead is 345 minutes, 345 + 720 = 1065, and 1065 / 15 = 71.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0545 = new KeyValuePair<string, int?>("UTC_PLUS_0545", 71);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0600 = new KeyValuePair<string, int?>("UTC_PLUS_0600", 72);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0615 = new KeyValuePair<string, int?>("UTC_PLUS_0615", 73);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0630 = new KeyValuePair<string, int?>("UTC_PLUS_0630", 74);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0645 = new KeyValuePair<string, int?>("UTC_PLUS_0645", 75);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0700 = new KeyValuePair<string, int?>("UTC_PLUS_0700", 76);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0715 = new KeyValuePair<string, int?>("UTC_PLUS_0715", 77);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0730 = new KeyValuePair<string, int?>("UTC_PLUS_0730", 78);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0745 = new KeyValuePair<string, int?>("UTC_PLUS_0745", 79);
        /// <summary>
        /// Values ascend in the same order as the offsets, so comparing two codes numerically gives
        /// the same order as comparing their offsets. For example, 80 for eight hours ahead is
        /// below 90 for ten hours thirty ahead.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0800 = new KeyValuePair<string, int?>("UTC_PLUS_0800", 80);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0815 = new KeyValuePair<string, int?>("UTC_PLUS_0815", 81);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0830 = new KeyValuePair<string, int?>("UTC_PLUS_0830", 82);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0845 = new KeyValuePair<string, int?>("UTC_PLUS_0845", 83);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0900 = new KeyValuePair<string, int?>("UTC_PLUS_0900", 84);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0915 = new KeyValuePair<string, int?>("UTC_PLUS_0915", 85);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0930 = new KeyValuePair<string, int?>("UTC_PLUS_0930", 86);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_0945 = new KeyValuePair<string, int?>("UTC_PLUS_0945", 87);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1000 = new KeyValuePair<string, int?>("UTC_PLUS_1000", 88);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1015 = new KeyValuePair<string, int?>("UTC_PLUS_1015", 89);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1030 = new KeyValuePair<string, int?>("UTC_PLUS_1030", 90);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1045 = new KeyValuePair<string, int?>("UTC_PLUS_1045", 91);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1100 = new KeyValuePair<string, int?>("UTC_PLUS_1100", 92);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1115 = new KeyValuePair<string, int?>("UTC_PLUS_1115", 93);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1130 = new KeyValuePair<string, int?>("UTC_PLUS_1130", 94);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1145 = new KeyValuePair<string, int?>("UTC_PLUS_1145", 95);
        /// <summary>
        /// The positive side goes past twelve hours. Twelve hours ahead is code 96, since 720 + 720
        /// = 1440 and 1440 / 15 = 96, and the list continues beyond it.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1200 = new KeyValuePair<string, int?>("UTC_PLUS_1200", 96);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1215 = new KeyValuePair<string, int?>("UTC_PLUS_1215", 97);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1230 = new KeyValuePair<string, int?>("UTC_PLUS_1230", 98);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1245 = new KeyValuePair<string, int?>("UTC_PLUS_1245", 99);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1300 = new KeyValuePair<string, int?>("UTC_PLUS_1300", 100);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1315 = new KeyValuePair<string, int?>("UTC_PLUS_1315", 101);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1330 = new KeyValuePair<string, int?>("UTC_PLUS_1330", 102);
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1345 = new KeyValuePair<string, int?>("UTC_PLUS_1345", 103);
        /// <summary>
        /// The highest code, 104, is fourteen hours ahead: 840 + 720 = 1560 and 1560 / 15 = 104. A
        /// number below 0 or above 104, or a null Value, matches none of these entries.
        /// </summary>
        public static readonly KeyValuePair<string, int?> UTC_PLUS_1400 = new KeyValuePair<string, int?>("UTC_PLUS_1400", 104);

    }
}
