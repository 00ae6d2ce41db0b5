/*
 * Maps size names ID1, ID2 and ID5 through ID10 to nullable integers equal to the number in each
 * name; values 3 and 4 have no entry.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    static public class DATAREVERT_SCHGPSWDSZ_Lov
    {
        public readonly static KeyValuePair<string, int?> ID5 = new KeyValuePair<string, int?>("ID5", 5);

        public readonly static KeyValuePair<string, int?> ID6 = new KeyValuePair<string, int?>("ID6", 6);

        public readonly static KeyValuePair<string, int?> ID7 = new KeyValuePair<string, int?>("ID7", 7);

        public readonly static KeyValuePair<string, int?> ID8 = new KeyValuePair<string, int?>("ID8", 8);

        public readonly static KeyValuePair<string, int?> ID9 = new KeyValuePair<string, int?>("ID9", 9);

        public readonly static KeyValuePair<string, int?> ID10 = new KeyValuePair<string, int?>("ID10", 10);

        /// <summary>
        /// Field order differs from value order: ID1 and ID2 are declared after ID10, so code
        /// listing the fields in source order sees 5 through 10, then 1 and 2.
        /// </summary>
        public readonly static KeyValuePair<string, int?> ID1 = new KeyValuePair<string, int?>("ID1", 1);

        public readonly static KeyValuePair<string, int?> ID2 = new KeyValuePair<string, int?>("ID2", 2);
    }
}
