/*
 * Pairs two string constants, Name and Status, in one static class.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class EncoderStatusListItemsSet
{
    public const string Name = "S5ENCSTSLDLL_5TSTSA";
    public const string Status = "S5ENCSTSLDLL_5TSTSNUM";
}
