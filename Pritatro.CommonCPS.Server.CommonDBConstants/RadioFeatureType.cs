namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Which features a purchase count or list looks at, passed as an int. The local accessor's
    /// default featureType of 0 stands for SDRMFeatureType, the remote one's default; the next
    /// member follows in order.
    /// </summary>
    public enum RadioFeatureType
    {
        SDRMFeatureType = 0,
        Purchased = 1
    }
}
