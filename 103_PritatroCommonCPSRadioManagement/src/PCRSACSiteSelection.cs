using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A named set of sites of a PCR (DMR3) system that SAC records share: its name and whether
    /// it selects sites by gateway or by channel.
    /// </summary>
    public class PCRSACSiteSelection : UIModelBase
    {
        public string SiteSelName { get; set; }

        public SACSiteSelectionType SelectionType { get; set; }
    }
}
