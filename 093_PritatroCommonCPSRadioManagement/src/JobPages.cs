using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The server lists job containers and jobs by page number and page size (pages numbered from
    /// 0 here), while a view cache asks for a start index and a length that need not fall on a page
    /// boundary: the pages that cover the range are read and the range is cut out of them.
    /// </summary>
    internal static class JobPages
    {
        public static List<T> Read<T>(int startIndex, int length, Func<int, int, IList<T>> listPage)
        {
            var rows = new List<T>();
            if (length <= 0)
            {
                return rows;
            }
            int firstPage = startIndex / length;
            int lastPage = (startIndex + length - 1) / length;
            for (int page = firstPage; page <= lastPage; page++)
            {
                rows.AddRange(listPage(page, length));
            }
            return rows.Skip(startIndex - firstPage * length).Take(length).ToList();
        }
    }
}
