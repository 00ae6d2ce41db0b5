namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A configuration's status on the server, as a save confirmation reports it.
    /// </summary>
    public enum ConfigurationStatus
    {
        InactiveCacheOnly
    }

    /// <summary>
    /// A data profile field that an edit changes. No caller names a member.
    /// </summary>
    public enum ProfileFieldType
    {
    }

    /// <summary>
    /// A radio system field that an edit changes. No caller names a member.
    /// </summary>
    public enum RadioSystemFieldType
    {
    }

    /// <summary>
    /// An OTAR profile field that an edit changes. No caller names a member.
    /// </summary>
    public enum OtarFieldType
    {
    }
}
