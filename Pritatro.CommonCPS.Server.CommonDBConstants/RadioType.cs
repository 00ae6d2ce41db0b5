namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Named only by an alias line; no caller, comment or data names a member.
    /// </summary>
    public enum RadioType
    {
    }
}
