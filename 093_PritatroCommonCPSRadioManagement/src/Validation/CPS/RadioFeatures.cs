namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS
{
    /// <summary>
    /// The feature codes that the bulk-programming check reads from an archived radio's features;
    /// nothing shows their numbers, so they are numbered in order.
    /// </summary>
    public enum RadioFeatures
    {
        DmrDigitalRepeater
    }

    /// <summary>
    /// A stored feature's status: one above Expired counts as purchased.
    /// </summary>
    public enum StatusValue
    {
        Expired
    }
}
