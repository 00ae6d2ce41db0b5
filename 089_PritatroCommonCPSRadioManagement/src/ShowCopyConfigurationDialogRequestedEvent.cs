using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Copy Configuration Dialog Requested Event Public Class.
    /// </summary>
    public class ShowCopyConfigurationDialogRequestedEvent : CompositePresentationEvent<CopyConfigurationContext>
    {
    }
}
