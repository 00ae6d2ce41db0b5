namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// How an application licence is registered (RegisterApplicationLicenseContext.CurrentMode): by
    /// entitlement ID or from a licence file.
    /// </summary>
    public enum RegisterMode
    {
        EID,
        File
    }
}
