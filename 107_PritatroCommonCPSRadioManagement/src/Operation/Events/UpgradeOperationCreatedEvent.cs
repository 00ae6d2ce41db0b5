using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Operation.Events
{
    /// <summary>
    /// Represents the event for when the upgrade operation is created.
    /// </summary>
    public class UpgradeOperationCreatedEvent : CompositePresentationEvent<PCRUpgradeFirmwareBatchOpForConfig>
    {
    }
}
