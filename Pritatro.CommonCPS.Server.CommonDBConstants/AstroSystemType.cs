namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum AstroSystemType
    {
        ASTRO25CONVENTIONAL,
        ASTRO25CONVENTIONALBROADBAND,
        ASTRO25BROADBAND,
        ASTRO25TRUNKING,
        ASTRO25TRUNKINGBROADBAND,
        Trunking,
        Conventional,
        BroadbandOnly,
        ConventionalBroadband,
        TrunkingBroadband,
    }
}
