namespace Pritatro.Security.SamlCommonUtility.Models
{
    /// <summary>
    /// The sign-in (identity provider discovery) document the desktop fetches before an OAuth
    /// login and hands to the login dialog. No caller reads a member of it.
    /// </summary>
    public class OAuthApplicationInfo
    {
    }
}
