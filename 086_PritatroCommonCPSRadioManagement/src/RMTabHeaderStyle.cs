namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Look of an RMTabItem's header (RMTabItem.HeaderStyle).
    /// </summary>
    public enum RMTabHeaderStyle
    {
        Default
    }
}
