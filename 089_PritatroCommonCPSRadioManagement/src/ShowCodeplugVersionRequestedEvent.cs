using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Codeplug Version Requested Event. 
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/SelectCodeplugVersionContext"/>
    public class ShowCodeplugVersionRequestedEvent : CompositePresentationEvent<SelectCodeplugVersionContext>
    {
    }
}
