/*
 * Orders identifiers for the SortedDictionary in CallbackWithIdentifier, which sets the order in
 * which candidates are tried. Identifiers whose families overlap are ranked by
 * BLVersion.CompareTo_Descending on the start version of each CP version range.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Compile.Definitions;

namespace BL.Compile.Service.Callback
{
    class CallbackIdentifierComparer : IComparer<CallbackIdentifier>
    {
        public int Compare(CallbackIdentifier x, CallbackIdentifier y)
        {
            // This is reference equality, so only the same instance compares as 0.
            if (x == y)
                return 0;
            if ((x.ProductFamily & y.ProductFamily) > 0)
            {
                //BLVersion has just been used to leverage the Comparer method CompareTo_Descending
                BLVersion rangeInitX = new BLVersion(VersionHelper.GetStartVersion(x.CPVersion));
                BLVersion rangeInitY = new BLVersion(VersionHelper.GetStartVersion(y.CPVersion));
                return rangeInitX.CompareTo_Descending(rangeInitY);
            }
            // Disjoint families return -1 whichever argument comes first.
            return -1;
        }
    }
}
