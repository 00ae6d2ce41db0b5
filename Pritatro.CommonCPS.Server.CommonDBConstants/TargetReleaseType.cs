namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Release type of an ASTRO firmware target; stored as an int (TargetReleaseType). The UI
    /// models spell the members BASE and FEAT, the converters Base and Feature.
    /// </summary>
    public enum TargetReleaseType
    {
        Base,
        Feature,
        BASE = Base,
        FEAT = Feature
    }
}
