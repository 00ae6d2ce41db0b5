using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// Event name: PCRTGSASiteSelectionEvent.
    /// This represents the send TGSA Site Selection name to PCR Module Public class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/PCRManageSystemTGSAInfo"/>
    public class PCRTGSASiteSelectionEvent : CompositePresentationEvent<PCRManageSystemTGSAInfo>
    {
    }
}
