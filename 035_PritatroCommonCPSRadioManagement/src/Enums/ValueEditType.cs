namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Enums
{
    /// <summary>
    /// How the value of a query condition or a system field is edited. No caller, comment or
    /// data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum ValueEditType
    {
        Disabled,
        Optional,
        None,
        Choice,
        TextBox,
    }
}
