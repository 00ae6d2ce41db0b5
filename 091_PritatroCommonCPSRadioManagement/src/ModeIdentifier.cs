namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The kind of data a module works on (ModuleNames' Mode attributes). No caller shows their
    /// numbers, so they are numbered in order.
    /// </summary>
    public enum ModeIdentifier
    {
        Configuration,
        Template,
        Mode0,
        Mode2,
    }
}
