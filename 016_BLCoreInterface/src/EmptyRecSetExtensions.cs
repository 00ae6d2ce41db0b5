/*
 * Treats a record set as empty when it is null, is an EmptyRecSet instance, has a TotalNum below
 * one, or yields no items when enumerated; the checks run in that order and stop at the first
 * match.
 */
using System.Linq;

namespace BL.Core.Interface
{
    public static class EmptyRecSetExtensions
    {
        /// <summary>
        /// 判断RecSet实例是否为null或空实例
        /// </summary>
        /// <param name="recSet">被判断的实例</param>
        /// <returns>如果为null或空返回true，否则false</returns>
        public static bool IsNullOrEmpty(this IRecSet recSet)
        {
            if (recSet == null)
            {
                return true;
            }

            if (recSet as EmptyRecSet != null)
            {
                return true;
            }

            return recSet.TotalNum < 1 || !recSet.Any();
        }
    }
}
