using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Show Set Fields Requested Event Public Class.
    /// </summary>
    public class ShowSetFieldsRequestedEvent: CompositePresentationEvent<Set>
    {
    }
}
