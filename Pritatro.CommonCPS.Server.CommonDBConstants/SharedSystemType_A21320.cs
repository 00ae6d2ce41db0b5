namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Data profile type (field A21320) as the shared constraints see it; the numbers are the
    /// stored ones (045's CE_DataProfileType: trunking 0, conventional 1, broadband only 2,
    /// conventional broadband 3, trunking broadband 4).
    /// </summary>
    public enum SharedSystemType_A21320
    {
        TRUNKING = 0,
        CONVENTIONAL = 1,
        BROADBANDONLY = 2,
        CONVENTIONALBROADBAND = 3,
        TRUNKINGBROADBAND = 4,
    }
}
