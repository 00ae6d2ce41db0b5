/*
 * Declares a set-existence enum whose zero default is NotExist, and a bool delegate that checks an
 * identifier name on a CP record with a FeatureSetMap.
 */
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Constructor.Attribute;

namespace BL.Compile.Service
{
    internal enum SetExistenceType
    {
        NotExist = 0,
        TopSet = 1,
        EmbeddedSet = 2,
    }

    internal delegate bool CheckMatchIdentifier(ICPRecord cpRec, string idName, FeatureSetMap fsm);
}
