/*
 * Helpers for the value-choice lists that map CP integer values to named choices, where a visible
 * choice is preferred over hidden ones with the same key or name. Misses are reported with the
 * ChoiceNotFound sentinel. The file also checks and converts GUID strings, compares int and double
 * values within a fixed tolerance, compares arrays element by element, and converts jagged
 * two-column arrays between int, double and decimal.
 */
namespace BL.Core.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pba = Pritatro.Common.Communication.Pba;

    public static class ElementValueExtensions
    {
        /// <summary>
        /// Example: entries (3,"Low",hidden) and (3,"Min",visible) with cpValue 3 give "Min"; a
        /// single match is returned whatever its visibility.
        /// </summary>
        public static string FindStringValueByCPValue(this IList<KeyValuePair<int, ValueChoiceInfo>> map, int cpValue)
        {
            var nameList = map.Where(x => x.Key == cpValue).Select(x => x.Value);

            int lstCnt = nameList.Count();

            if (1 == lstCnt)
            {
                return nameList.First().Name;
            }
            else if (lstCnt > 1)
            {
                // The first visible entry in list order wins; if none is visible, the first match
                // is used.
                var vsbCount = nameList.FirstOrDefault(x => x.Visibility);
                if (vsbCount != null)
                {
                    return vsbCount.Name;
                }
                else
                {
                    return nameList.First().Name;
                }
            }
            // With no match the result is the string "NULL", not null.
            return BlElementsConst.ChoiceNotFound.Key;

        }

        /// <summary>
        /// Example: (3,"Low",hidden) and (5,"Low",visible) give 5, because a visible match returns
        /// at once while scanning. (3,"Low",hidden) and (5,"Low",hidden) give -1.
        /// </summary>
        public static int FindCPValueByStringValue(this IList<KeyValuePair<int, ValueChoiceInfo>> map, string stringValue)
        {
            var cpValList = new List<int>();

            for (int index = 0; index < map.Count; index++)
            {
                if (map[index].Value.Name == stringValue)
                {
                    cpValList.Add(map[index].Key);

                    if (map[index].Value.Visibility == true)
                    {
                        return map[index].Key;
                    }
                }
            }

            // Reached only when no match was visible: exactly one hidden match is accepted, while
            // zero or several give -1.
            if (cpValList.Count == 1)
            {
                return cpValList[0];
            }
            else
            {
                return BlElementsConst.ChoiceNotFound.Value;
            }
        }

        /// <summary>
        /// Returns the first key whose name matches, ignoring visibility, or -1.
        /// </summary>
        public static int FindCPValueByStringValueDirectly(this IList<KeyValuePair<int, ValueChoiceInfo>> map, string stringValue)
        {
            for (int index = 0; index < map.Count; index++)
            {
                if (map[index].Value.Name == stringValue)
                {
                    return map[index].Key;
                }
            }

            return BlElementsConst.ChoiceNotFound.Value;
        }

        public static bool IsUnqiueRecordIdentifier(this string strValue)
        {
            Guid guid;
            // True for any format Guid.TryParse accepts; null or empty gives false.
            return Guid.TryParse(strValue, out guid);
        }

        public static Guid ToGuid(this string strValue)
        {
            Guid guid;
            if (Guid.TryParse(strValue, out guid))
            {
                return guid;
            }
            else
            {
                // Unparsable or null input gives Guid.Empty, so callers cannot tell it apart from
                // a parsed empty GUID.
                return Guid.Empty;
            }
        }

        public static int ToGuidNumber(this Guid guid)
        {
            // The 16 bytes are XORed as four 32-bit words, and the result is then made
            // non-positive, so the number is never above 0 and different GUIDs can give the same
            // number.
            var bytes = guid.ToByteArray();
            var number = 0;

            for (int i = 0; i < bytes.Length; i += 4)
            {
                number ^= BitConverter.ToInt32(bytes, i);
            }

            if (number > 0)
            {
                number = -number;
            }

            return number;
        }

        /// <summary>
        /// An absolute tolerance, so 1 and 1.00000005 are equal while 1 and 1.0000002 are not; NaN
        /// never equals anything.
        /// </summary>
        public static readonly double PRECISION = 1E-7;

        public static bool IsEquals(this int iValue, double dValue)
        {
            return Math.Abs(dValue - iValue) < PRECISION;
        }

        public static bool IsEquals(this double dValue, int iValue)
        {
            return iValue.IsEquals(dValue);
        }

        public static bool IsEquals(this double dValue1, double dValue2)
        {
            return Math.Abs(dValue1 - dValue2) < PRECISION;
        }

        public static bool IsArrayEquals(Array array1, Array array2)
        {
            // Arrays of different runtime types, such as int[] and object[], are never equal, even
            // when their contents match.
            if (array1.GetType() != array2.GetType())
            {
                return false;
            }

            if (array1.GetLength(0) != array2.GetLength(0))
            {
                return false;
            }

            // Elements are read with a single index, which suits one-dimensional arrays.
            for(int i=0; i<array1.GetLength(0); i++)
            {
                var value1 = array1.GetValue(i);
                var value2 = array2.GetValue(i);

                if (value1 == null && value2 == null)
                {
                    continue;
                }

                if ((value1 == null && value2 != null) || (value1 != null && value2 == null))
                {
                    return false;
                }

                // Equals on the boxed values compares by value for primitives and strings, and by
                // reference for types that do not override Equals.
                if (!value1.Equals(value2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads only the first two entries of each row, so every row needs at least two.
        /// Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4, and values outside
        /// the int range throw OverflowException.
        /// </summary>
        public static int[][] ConvertToInt(this double[][] dValues)
        {
            if (dValues == null)
            {
                return null;
            }

            int[][] iValues = new int[dValues.Length][];

            if (dValues != null)
            {
                for (int rowIndex = 0; rowIndex < dValues.Length; rowIndex++)
                {
                    iValues[rowIndex] = new int[]
                    {
                        Convert.ToInt32(dValues[rowIndex][0]),
                        Convert.ToInt32(dValues[rowIndex][1])
                    };
                }
            }

            return iValues;
        }

        /// <summary>
        /// Keeps only the first two entries of each row; the widening from int to double is exact.
        /// </summary>
        public static double[][] ConvertToDouble(this int[][] iValues)
        {
            if (iValues == null)
            {
                return null;
            }

            double[][] dValues = new double[iValues.Length][];

            if (iValues != null)
            {
                for (int rowIndex = 0; rowIndex < iValues.Length; rowIndex++)
                {
                    dValues[rowIndex] = new double[]
                    {
                        iValues[rowIndex][0],
                        iValues[rowIndex][1]
                    };
                }
            }

            return dValues;
        }

        /// <summary>
        /// Each value is rounded to an int before it becomes a decimal, so 2.7 becomes 3 and any
        /// fraction is lost.
        /// </summary>
        private static decimal[][] ConvertToDecimal(this double[][] dValues)
        {
            if (dValues == null)
            {
                return null;
            }

            decimal[][] dcValues = new decimal[dValues.Length][];

            if (dValues != null)
            {
                for (int rowIndex = 0; rowIndex < dValues.Length; rowIndex++)
                {
                    dcValues[rowIndex] = new decimal[]
                    {
                        Convert.ToInt32(dValues[rowIndex][0]),
                        Convert.ToInt32(dValues[rowIndex][1])
                    };
                }
            }

            return dcValues;
        }

        /// <summary>
        /// Converts the first two entries of each row back to double.
        /// </summary>
        private static double[][] ConvertToDouble(this decimal[][] dcValues)
        {
            if (dcValues == null)
            {
                return null;
            }

            double[][] dValues = new double[dcValues.Length][];

            if (dcValues != null)
            {
                for (int rowIndex = 0; rowIndex < dcValues.Length; rowIndex++)
                {
                    dValues[rowIndex] = new double[]
                    {
                        Convert.ToDouble(dcValues[rowIndex][0]),
                        Convert.ToDouble(dcValues[rowIndex][1])
                    };
                }
            }

            return dValues;
        }
    }
}
