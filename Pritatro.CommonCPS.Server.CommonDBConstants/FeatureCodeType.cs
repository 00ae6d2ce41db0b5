namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The kind a FeatureCodeAttribute gives a feature code. 0, which has no name, is a plain radio
    /// feature; the named kinds are numbered from 1 in order.
    /// </summary>
    public enum FeatureCodeType
    {
        CapacityMax_Flag = 1,
        App = 2,
        RadioCombined = 3,
    }
}
