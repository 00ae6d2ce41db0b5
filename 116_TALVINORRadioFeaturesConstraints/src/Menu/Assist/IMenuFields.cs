namespace TALVINOR.RadioFeatures.Constraints.Menu.Assist
{
    /// <summary>
    /// What the constraints read through MenuFields.
    /// </summary>
    internal interface IMenuFields
    {
        bool EditList { get; }
        bool FlexibleRXList { get; }
        bool SelectNewList { get; }
        bool SiteLock { get; }
        bool ManualSiteRoam { get; }
    }
}
