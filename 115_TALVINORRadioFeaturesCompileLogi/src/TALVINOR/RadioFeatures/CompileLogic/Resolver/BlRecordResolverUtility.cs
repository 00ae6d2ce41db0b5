using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.CompileLogic.Helper;

namespace TALVINOR.RadioFeatures.CompileLogic.Resolver
{
    internal static class BlRecordResolverUtility
    {
        //Due to there are some special cases in not standard BL<->CP mappings, we can't directly use record's recnum as the index in the destination CP File
        //please see the resolver PaMultPriGrp_Resolver for more information.
        internal static int CalculateIndexByMultipleInstanceParent(IRecSet topSet, string setName, string setUuid)
        {
            // Starts at -1 so the first nested record gets index 0; the count runs across every
            // parent record's nested set, giving one flat index over all instances.
            int recNum = -1;
            foreach (IRecord rec in topSet)
            {
                foreach (IRecord nestedRec in rec.GetRecSetFromSelf(setName))
                {
                    recNum++;
                    if (nestedRec.UUID == setUuid)
                        return recNum;
                }
            }
            // With no UUID match this returns the total count minus one, or -1 when every nested
            // set is empty, not a "not found" value.
            return recNum;
        }
    }
}
