using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Update Validation Pane Tag Requested Event Public class.
    /// </summary>
    ///  <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/DockPanelNames"/>
    public class UpdateValidationPaneTagRequestedEvent : CompositePresentationEvent<DockPanelNames>
    {
    }
}
