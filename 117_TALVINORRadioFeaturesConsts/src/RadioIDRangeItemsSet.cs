/*
 * Holds three keys for a radio ID range: its lower bound, its upper bound, and whether access is
 * allowed.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class RadioIDRangeItemsSet
    {
        public const string MinRadioID = "RASSUIDRG_RASSUIDMINVAL";
        public const string MaxRadioID = "RASSUIDRG_RASSUIDMAXVAL";
        public const string Allow = "RASSUIDRG_RASSUACCESSALLOWED";
    }
}
