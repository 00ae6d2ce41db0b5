namespace Pritatro.CommonCPS.RadioManagement.Events.CPS
{
    using Microsoft.Practices.Prism.Events;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// The pre-shared key chosen in the desktop program's key selection dialog was submitted.
    /// </summary>
    public class SelectCpsPreSharedKeySubmited : CompositePresentationEvent<CpsSelectPreSharedKeyContext>
    {
    }

    /// <summary>
    /// The configuration editor rebuilds its path sections from the current state; no payload.
    /// </summary>
    public class ForceUpdatePathSectionsRequestedEvent : CompositePresentationEvent<object>
    {
    }
}
