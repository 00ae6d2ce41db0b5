namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// The export metadata of a view marked with ViewExportAttribute: the region it belongs in.
    /// AutoPopulateExportedViewsBehavior reads it to add each view to its region.
    /// </summary>
    public interface IViewRegionRegistration
    {
        string RegionName { get; }
    }
}
