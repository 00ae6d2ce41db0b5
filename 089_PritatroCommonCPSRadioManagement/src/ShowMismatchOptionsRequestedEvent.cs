using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// this represents the show mismatch option requested event Public Class.
    /// </summary>
    public class ShowMismatchOptionsRequestedEvent : CompositePresentationEvent<ShowMismatchOptionsContext>
    {
    }
}
