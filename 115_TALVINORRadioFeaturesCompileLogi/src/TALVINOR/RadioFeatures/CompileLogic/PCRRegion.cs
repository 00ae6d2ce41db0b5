/*
 * Internal enumeration with six sequential members valued 0 to 5, plus a final member formed by
 * OR-ing bits 0 through 7.
 */
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    internal enum PCRRegion
    {
        SUPERTANAPA = 0,
        NA,
        LA,
        EMEA,
        AS,
        FEDERAL,
        CPSUNPROGMMBLE = 1 << 7 | 1 << 6 | 1 << 5 | 1 << 4 | 1 << 3 | 1 << 2 | 1 << 1 | 1 // 255 CPS unprogrammable (infinity)
    };
}
