namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The state of the PCR SAC site selection dialog, which the add, remove and save site list
    /// commands take.
    /// </summary>
    public class PCRSACSelSiteContext : ContextBase
    {
    }
}
