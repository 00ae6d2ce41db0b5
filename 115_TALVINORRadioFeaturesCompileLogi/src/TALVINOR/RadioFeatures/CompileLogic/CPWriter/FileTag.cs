namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter
{
    /// <summary>
    /// Tag of one section of the compile result: the writers put it before each section as a
    /// little-endian Int32 and PcrCompileManager reads it back to pick the codeplug file the
    /// section goes to. Nothing shows the numbers, so they follow in order.
    /// </summary>
    public enum FileTag
    {
        TC,
        ADJ,
        SiteAnnouncement,
        SAC,
        MNIS,
        VRC,
        IP,
        CMB,
        TGID,
        SUID,
        CmbSysSetConfig,
        PSK
    }

    /// <summary>
    /// A writer of one kind of section: it takes the blocks it supports.
    /// </summary>
    internal interface ILeaf
    {
        bool IsBlockSupport(string blockName);
    }
}
