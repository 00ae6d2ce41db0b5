/*
 * Reports a state change for one component, identified by its id.
 */
using BootstrapperApp.Model;
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Installer.BootstrapperService.Events
{
    public class ComponentStateChangedEventArgs : EventArgs
    {
        public string ComponentId { get; }
        public PackageState? DetectedState { get; }
        public ComponentActionState? RequestedAction { get; }
        public int? ApplyHResult { get; }

        /// <summary>
        /// Only the id is required, and detected state, requested action and apply HRESULT stay
        /// null unless passed, so handlers must check which are present.
        /// </summary>
        public ComponentStateChangedEventArgs(string id,
                                              PackageState? detected = null,
                                              ComponentActionState? requested = null,
                                              int? applyResult = null)
        {
            ComponentId = id;
            DetectedState = detected;
            RequestedAction = requested;
            ApplyHResult = applyResult;
        }
    }
}
