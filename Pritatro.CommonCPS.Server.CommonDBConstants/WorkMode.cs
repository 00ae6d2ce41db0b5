namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum WorkMode
    {
        Read,
        Online,
        PortableRepeater,
        DIRECTED_VIA_FILE,
        Conventional,
        Analog,
        Digital,
        MatrixMode,
        PortableMode,
        ConvertFromNovaToPMR,
        CPS_OFFLINE,
        Operation,
        TMO,
        Normal,
        Offline,
    }
}
