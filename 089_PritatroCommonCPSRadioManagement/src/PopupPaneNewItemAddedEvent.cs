using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Popup Pane New Item Added Event PublicClass.
    /// </summary>
    public class PopupPaneNewItemAddedEvent : CompositePresentationEvent<DockPanelNames>
    {
    }
}
