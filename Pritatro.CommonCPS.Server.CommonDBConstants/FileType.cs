namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The kind of a file stored on the server or in a local folder. No caller, comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum FileType
    {
        Template,
        CPS,
        Archive,
        PBA,
        BinaryCodeplug,
        Cpsb,
        Content,
        RMFile,
        RmVoice,
        CODEPLUG,
        TEMPLATE
    }
}
