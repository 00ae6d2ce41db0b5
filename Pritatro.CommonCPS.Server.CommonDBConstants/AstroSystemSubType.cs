namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum AstroSystemSubType
    {
        ASTRO25_Trunking,
        ASTRO,
        DiagnosticVoiceRecorderSystem,
        MDC1200,
        QuikCall2,
        CommonType2,
        Astro,
        MASTRCBasic,
        OPERAExpress,
        TypeII,
        Astro25,
        QuantarCell2,
    }
}
