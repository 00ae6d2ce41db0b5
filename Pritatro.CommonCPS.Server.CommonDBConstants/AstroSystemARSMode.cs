namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// ARS mode of an ASTRO data profile. No caller, comment or data shows the numbers, so the
    /// members are numbered in the order their callers name them.
    /// </summary>
    public enum AstroSystemARSMode
    {
        AUTO_REGISTRATION_SVR,
        ARS_ROAMING_SUPPORT,
        ARS_ROAMING_SUPPORT_IN_REGISTRY_ONLY_MODE,
    }
}
