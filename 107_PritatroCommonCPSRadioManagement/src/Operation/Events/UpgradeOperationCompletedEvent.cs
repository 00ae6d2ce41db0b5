using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Operation.Events
{
    /// <summary>
    /// Represents the event for when the Upgrade operation is completed.
    /// </summary>
    public class UpgradeOperationCompletedEvent : CompositePresentationEvent<PCRUpgradeFirmwareBatchOpForConfig>
    {
    }
}
