using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
    /// <summary>
    /// This represents the Get Data Grid Info For SAC Requested Event Public class.
    /// </summary>
    /// <seealso href="Pritatro.CommonCPS.RadioManagement.UIModels/RMDataGridInfo"/>
    public class GetDataGridInfoForSACRequestedEvent : CompositePresentationEvent<ResultPayload<RMDataGridInfo>>
    {
    }
}
