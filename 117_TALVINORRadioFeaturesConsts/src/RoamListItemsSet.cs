/*
 * Holds two roam list keys, SSP_CNVPERCOMP and its "_Zone" companion, each named after its own
 * value.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class RoamListItemsSet
    {
        public const string SSP_CNVPERCOMP_Zone = "SSP_CNVPERCOMP_Zone";
        public const string SSP_CNVPERCOMP = "SSP_CNVPERCOMP";
    }
}
