namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum RegionName
    {
        None,
        NA,
        SWRegionMax,
        SWRegionMin,
        VHFRegionMax,
        VHFRegionMin,
        UHF1RegionMax,
        UHF1RegionMin,
        UHF2RegionMax,
        UHF2RegionMin,
        E9CAPCCH,
        E9BITCAPCCH,
        ENARROW12_5,
        ENARROW20,
        EWIDE20,
        EWIDE25,
        ANBW25,
        ANBW20,
        NONE,
        LicApAsia,
        LicApEurope,
        LicApLatinAmerica,
        LicApNorthAmerica,
        Global,
        NorthAmerica,
        AsiaPac,
        LatinAmerica,
        EuropeMEA,
        CHINA,
        EMEA,
        LA,
        AS,
        KoreaNSeries,
        China,
        Europe,
        Asia,
        Korea,
        Spain,
        NAR,
        Unknown,
        ALL,
        NonZero,
    }
}
