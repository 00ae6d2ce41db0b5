namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Why the management server refused a session: the error code of the CommonException that
    /// opening the session throws. No caller, comment or data shows their numbers, so the
    /// members are numbered in order.
    /// </summary>
    public enum ConnectionResult
    {
        JwtTokenExpired,
        InvalidUserPassword,
        DownlevelVersion,
        AutoUpdate,
        MigrationFailed,
        MigrationFailedDbExists,
        UnlicensedLicenseMode,
        WrongLicenseMode,
        CertificateExpired,
        ServiceUnavailable
    }
}
