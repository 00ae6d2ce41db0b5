namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers name the type but none of its members, so it has none.
    /// </summary>
    public enum SendFrom
    {
    }
}
