using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Request Select General Package Dialog Event Public Class.
    /// </summary>
    public class ShowSelectGeneralPackageRequestedEvent : CompositePresentationEvent<SelectGeneralPackageContext>
    {
    }
}
