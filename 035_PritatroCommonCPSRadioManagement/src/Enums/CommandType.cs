namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Enums
{
    /// <summary>
    /// The command a template check or apply runs for. No caller, comment or data shows their
    /// numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum CommandType
    {
        EditTemplate,
        ApplyTemplate,
        Import,
        RMC
    }
}
