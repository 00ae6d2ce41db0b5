namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// When secure operation starts. No caller, comment or data shows the numbers, so the members
    /// are numbered in the order their callers name them.
    /// </summary>
    public enum SecureOperation
    {
        SECURE,
        SECURE_AFTER_ALL_VOICE_AND_ALARM_COMPLETED,
    }
}
