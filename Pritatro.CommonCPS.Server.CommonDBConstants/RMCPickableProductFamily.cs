namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The product family picked in RMC for a device whose own family is ambiguous; passed to
    /// ProductFamilyConverter.FromCCCProductFamily, where only FM2 changes the result.
    /// </summary>
    public enum RMCPickableProductFamily
    {
        PMCPE
    }
}
