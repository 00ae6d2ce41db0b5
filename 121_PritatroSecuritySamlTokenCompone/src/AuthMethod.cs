namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// How the client signs in to the management server; callers send and compare its name.
    /// </summary>
    public enum AuthMethod
    {
        Windows,
        UserName,
        ClientCertificate,
        JwtToken,
        NtmltsUserPassword,
        NtmltsUserPasswordOneRandom,
        ServerAuthorization,
        HostedAuthentication,
        NoAuthentication,
        SecuredAuthentication
    }
}
