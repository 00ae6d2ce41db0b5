namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// An IP programming system field that an edit changes. No caller, comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum IPProgramSystemFieldType
    {
        Alias,
        HostNameOrAddress,
        Port,
        NetworkID,
        AuthenticationKey,
        Comment
    }
}
