namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum OptionStatusEnum
    {
        Active,
        Invisible,
        selectable,
        mandatory,
        locked,
        Deactivated,
        enabled,
        purchase,
        disabled,
        Free,
        Paid,
        NotAvailable,
        Y,
        N,
        Disabled,
        Enabled,
        NONE,
        Editable,
        InUse,
        ENABLE,
        UNSUPPORTED,
        LICENSED,
        Bad,
        Locked,
    }
}
