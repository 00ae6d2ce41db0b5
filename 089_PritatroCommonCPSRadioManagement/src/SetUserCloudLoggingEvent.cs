using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events {
    /// <summary>
    /// Sets the user cloud logging setting to allow/deny
    /// </summary>
    public class SetUserCloudLoggingEvent : CompositePresentationEvent<bool> {
    }
}
