namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// TELTERA licence feature codes: a licence name read from the device parses as a member, and
    /// its number is the radio feature's FeatureName. No caller shows the numbers, so they are
    /// numbered in order.
    /// </summary>
    public enum TELTERAFeatureCode
    {
        ID_PACKAGE,
    }
}
