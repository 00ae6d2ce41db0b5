namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Values of RadioFeature's status fields (CurrentStatus, WorkingStatus, DisplayStatus) for a
    /// feature read from a radio: licensed on the radio (OEM) or not. No caller shows the numbers,
    /// so they are numbered in order.
    /// </summary>
    public enum RadioFeature_ModelTier_Lov
    {
        ID_OEM,
        ID_SiRFU,
    }

    /// <summary>
    /// Values of RadioFeature.LicenseFrom: where the licence came from.
    /// </summary>
    public enum RadioFeature_LicenseFrom_Lov
    {
        ID_UEReadFromRadio,
    }

    /// <summary>
    /// Values of RadioFeature.FeatureType.
    /// </summary>
    public enum RadioFeature_FeatureType_Lov
    {
        ID_Public,
    }
}
