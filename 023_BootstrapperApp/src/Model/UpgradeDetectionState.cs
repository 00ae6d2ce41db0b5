namespace BootstrapperApp.Model
{
    /// <summary>
    /// UI-specific enums that don't depend on View/ViewModel layers
    /// </summary>
    public enum UpgradeDetectionState
    {
        None,
        Older,
        Newer
    }
}
