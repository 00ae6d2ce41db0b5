namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// Why the last connection to the server failed (RuntimeInfo.ConnectionFailureReason). The
    /// default is NoFailure; no caller shows the other numbers, so they are numbered in order.
    /// </summary>
    public enum ConnectionFailureReasonID
    {
        NoFailure,
        ProtocolComparisonFailed,
        InvalidUserPassword,
        ActiveDirectory,
        ClientCertificate,
        DownlevelVersion,
        DBMigration,
        NTMLTSPasswordMismatchClient,
        NTMLTSOneRandomPasswordMismatchClient,
        ServerAuthorization,
        UnsupportedWPMVersionClient,
        ConnectionException,
        CertificateExpired,
        JwtTokenExpired,
        KekPassphrase,
        NonMSPServer,
        ServerUnavailable,
        UserPasswordExpired,
        WrongLicenseMode,
    }
}
