namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The state of a radio's feature licence (RadioFeature.CurrentStatus) that makes the licence
    /// count; 0 is taken by a deactivated feature (CustomData.FeatureState.Deactivated).
    /// </summary>
    public enum PCR_LicenseState : ushort
    {
        ENABLED = 1,
        FREE_TRIAL = 2
    }
}
