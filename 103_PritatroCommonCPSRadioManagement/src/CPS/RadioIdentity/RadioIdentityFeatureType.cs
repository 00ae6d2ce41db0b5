namespace Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity
{
    /// <summary>
    /// The feature that shows a radio identity field; None for the fields always shown. The view
    /// model names the same features with an "Identity" suffix.
    /// </summary>
    public enum RadioIdentityFeatureType
    {
        None,
        FiveTone,
        Wave,
        WaveOnCloud,
        FiveToneIdenity = FiveTone,
        WaveIdentity = Wave,
        WaveOnCloudIdentity = WaveOnCloud
    }
}
