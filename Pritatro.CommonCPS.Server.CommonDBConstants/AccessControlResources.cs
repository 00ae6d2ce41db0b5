namespace Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl
{
    /// <summary>
    /// The key resources a server-wide permission names, by the text the UI maps to their captions.
    /// </summary>
    public static class AccessControlResources
    {
        public static readonly string[] KeyResources = { "PreSharedKeys", "OtapKeys", "RasKeys", "PrivacyKeys", "SymmetricKeys" };
    }
}
