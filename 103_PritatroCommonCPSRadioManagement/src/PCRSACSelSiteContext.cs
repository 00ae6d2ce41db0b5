using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The state of the PCR SAC site selection dialog, which the add, remove and save site list
    /// commands take: the site selection plans edited and every site they may choose from.
    /// </summary>
    public class PCRSACSelSiteContext : ContextBase
    {
        public ObservableCollection<PCRSACSiteSelection> PCRSACSiteSelectionPlans { get; set; }

        public ObservableCollection<PCRSACSelSite> AllAvailableSites { get; set; }
    }
}
