using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Source of Scroll To Top SetCategory Requested Event Public Class.
    /// </summary>
    public class ScrollToTopSetCategoryRequestedEvent : CompositePresentationEvent<SetCategory>
    {
    }
}
