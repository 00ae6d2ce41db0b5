namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS.DeviceFilter
{
    /// <summary>
    /// Whether a check item matches when the device's and the archive's values are equal or when
    /// they differ.
    /// </summary>
    public enum CheckType
    {
        Equals,
        NotEquals
    }
}
