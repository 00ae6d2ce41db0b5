namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// Result the OAuth login dialog leaves in its context. No caller reads a member of it.
    /// </summary>
    public class OAuthLoginResult
    {
    }
}
