namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum ImportOption
    {
        None,
        CPS,
        ApplyConfigOrTemplateToRadio,
        CheckOutAndApplyConfigOrTemplate,
        OnlyCheckOutFromStatusBar,
        OnlyApplyConfigOrTemplateFromStatusBar,
        RadioIdentifiers,
        NewTemplate,
        ConfigurationOnly,
    }
}
