/*
 * Holds one string constant whose member name equals its value.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class FlexibleCapacityPlusRXGroupListItemsSet
{
    public const string FLEXIBLECAPPLUSRXTGDLL_LEDITEM = "FLEXIBLECAPPLUSRXTGDLL_LEDITEM";
}
