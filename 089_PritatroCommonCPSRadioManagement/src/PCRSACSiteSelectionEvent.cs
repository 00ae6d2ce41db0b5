using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event name: PCRSACSiteSelectionEvent.
    /// This represents the send SAC name to PCR Module Public class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/PCRManageSystemSACInfo"/>
    public class PCRSACSiteSelectionEvent : CompositePresentationEvent<PCRManageSystemSACInfo>
    {
    }
}
