namespace Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl
{
    /// <summary>
    /// The permissions the access control grants, sent by their text: "view"/"modify" on one radio,
    /// configuration or shareable set, "read"/"write" on a key resource server-wide.
    /// </summary>
    public static class AccessControlPermissions
    {
        public static readonly string[] RadioPermissions = { "view", "modify" };

        public static readonly string[] ConfigurationPermissions = { "view", "modify" };

        public static readonly string[] ShareableSetPermissions = { "view", "modify" };

        public static readonly string[] KeyPermissions = { "read", "write" };
    }
}
