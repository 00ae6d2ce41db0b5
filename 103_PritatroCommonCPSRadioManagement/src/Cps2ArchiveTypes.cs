namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The kind of a CPS archive file (ArchiveInfo.Type; 082 ArchiveOperationCreator picks the
    /// archive operation by it). No caller, comment or data shows their numbers, so the members are
    /// numbered in order, Unknown first.
    /// </summary>
    public enum Cps2ArchiveTypes
    {
        Unknown,
        Cps2Dat,
        TempCodeplug,
        ExtendCtb,
        XCtb
    }
}
