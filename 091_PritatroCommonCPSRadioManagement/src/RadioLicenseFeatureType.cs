namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The feature set the radio licence views show, published as an int by the navigation.
    /// </summary>
    public enum RadioLicenseFeatureType
    {
        BaseFeature,
        TELTERAFeature
    }
}
