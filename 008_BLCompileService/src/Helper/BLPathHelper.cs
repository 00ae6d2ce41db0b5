/*
 * Classifies record sets by type: top-level, top-level with MaxNum of one (single instance), or
 * embedded, by comparing RecSetType and MaxNum.
 */
using BL.Core.Interface;

namespace BL.Compile.Service.Helper
{
    static class BLPathHelper
    {
        internal static bool IsTopRecSet(IRecSet recset)
        {
            return recset.RecSetType == SetType.TOP;
        }

        internal static bool IsTopSingleInstanceRecSet(IRecSet recset)
        {
            return IsTopRecSet(recset) && recset.MaxNum == 1;
        }

        internal static bool IsEmbeddedRecSet(IRecSet recset)
        {
            return recset.RecSetType == SetType.EMBEDDED;
        }
    }
}
