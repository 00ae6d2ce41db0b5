/*
 * Adds two non-negative whole numbers written as decimal digit strings and returns the sum as a
 * digit string, so numbers of any length can be summed. Add reverses both inputs so that index 0
 * holds the least significant digit. Adds then pads them with '0' to a common length, sums column
 * by column with carry, and has DelZeros trim surplus high zeros before Add reverses the result
 * back. Any non-digit character makes int.Parse throw.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class Calculator
    {
        /// <summary>
        /// The add function
        /// </summary>
        public static string Add(string param1, string param2)
        {
            char[] ch1 = param1.ToCharArray();
            char[] ch2 = param2.ToCharArray();
            Array.Reverse(ch1);
            Array.Reverse(ch2);
            // Example: "95" + "8" is passed in as "59" and "8", comes back as reversed "301", and
            // is returned as "103".
            char[] result = Adds(ch1, ch2);
            Array.Reverse(result);
            return new string(result);
        }
        /// <summary>
        /// 实际进行加法运算的方法
        /// </summary>
        private static char[] Adds(char[] ch1, char[] ch2)
        {

            int length = ch1.Length > ch2.Length ? ch1.Length : ch2.Length;//取出最大长度

            char[] chtem1 = InitArray(ch1, length);//使字符数组 ch1  chtem1  相等
            char[] chtem2 = InitArray(ch2, length);//使字符数组 ch2  chtem2  相等

            char[] chResult = InitArray(length + 1);//因为正数相加时，会出现进位现象，所以要来一个大一位的数组

            for (int i = 0; i < length; i++)
            {
                int digit1 = int.Parse(chtem1[i].ToString(System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture);
                int digit2 = int.Parse(chtem2[i].ToString(System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture);
                // chResult[i] holds the carry written by the previous column, or '0' from
                // InitArray; a column sum is at most 9+9+1 = 19, so chOut has one or two
                // characters.
                int carry = int.Parse(chResult[i].ToString(System.Globalization.CultureInfo.CurrentCulture), System.Globalization.CultureInfo.CurrentCulture);
                char[] chOut = (digit1 + digit2 + carry).ToString(System.Globalization.CultureInfo.CurrentCulture).ToCharArray();

                if (chOut.Length == 2)
                {
                    // Two characters mean a carry: the ones digit stays in column i and the '1'
                    // goes to column i+1, where the next iteration reads it back as carry.
                    chResult[i] = chOut[1];
                    chResult[i + 1] = chOut[0];
                }
                else
                {
                    chResult[i] = chOut[0];
                }
            }

            return DelZeros(chResult);

        }
        /// <summary>
        /// 生成n长度的数组，并全部赋值为’0‘
        /// </summary>
        private static char[] InitArray(int n)
        {
            char[] temp = new char[n];
            for (int i = 0; i < n; i++)
            {
                temp[i] = '0';
            }
            return temp;
        }
        /// <summary>
        /// 将cha数组转化为 一个长度为n的数组   以实现加法运算
        /// </summary>
        private static char[] InitArray(char[] cha, int n)
        {
            char[] temp = new char[n];
            for (int i = 0; i < n; i++)
            {
                if (i < cha.Length)
                {
                    temp[i] = cha[i];
                    continue;
                }
                temp[i] = '0';
            }
            return temp;
        }




        /// <summary>
        /// 除去数组中的 无效0‘   防止如‘00034’  这样的结果   并且将‘00034’--> ‘’34
        /// </summary>
        private static char[] DelZeros(char[] ch)
        {
            int i = 0;

            for (; i < ch.Length - 1; i++)//默认运算结果最后一个是有效值！
            {
                //当结果第一个不为‘0’时  跳出
                if (ch[ch.Length - 1 - i] != '0')
                    break;
            }
            // The scan counts zeros from the high end but stops one short, so at least one digit
            // survives: reversed "300" gives i = 2 and keeps "3", and an all-zero result keeps one
            // "0"; InitArray with a smaller n truncates.
            return InitArray(ch, ch.Length - i);
        }

    }
}
