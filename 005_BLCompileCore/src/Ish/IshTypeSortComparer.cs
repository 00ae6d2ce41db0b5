/*
 * Orders item types by Value alone, in ascending order, ignoring kind and the single-instance
 * flag. It can therefore disagree with IshType.CompareTo, which groups by kind first.
 */
using System.Collections.Generic;
namespace BL.Compile.Core.Ish
{
    public class IshTypeSortComparer : IComparer<IshType>
    {
        public IshTypeSortComparer()
        {
        }

        public int Compare(IshType x, IshType y)
        {
            if (x.Value > y.Value)
            {
                return 1;
            }
            else if (x.Value < y.Value)
            {
                return -1;
            }
            return 0;
        }
    }
}
