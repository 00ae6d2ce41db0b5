namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The package column an update changes; None changes no column alone. No caller, comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum PackageColumns
    {
        None
    }
}
