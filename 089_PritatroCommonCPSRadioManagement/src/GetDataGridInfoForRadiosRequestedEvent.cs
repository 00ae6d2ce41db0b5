using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Get Data Grid Info For Radios Requested Event Public Class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/RMDataGridInfo"/>
    public class GetDataGridInfoForRadiosRequestedEvent : CompositePresentationEvent<ResultPayload<RMDataGridInfo>>
    {
    }
}
