namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The permission a resource access check asks the server for; the server's check takes it as
    /// text, and "view" is the text callers pass to check viewing.
    /// </summary>
    public static class ServerAccessAction
    {
        public const string ViewAction = "view";
    }
}
