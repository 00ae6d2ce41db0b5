/*
 * Event data naming one component and carrying any of its detected state, requested action or
 * apply HRESULT; each is optional, so null means the sender did not supply that value.
 */
using WixToolset.BootstrapperApplicationApi;
using Enums = Bootstrapper.Shared.Enums;

namespace Bootstrapper.Shared.EventArgs
{
    public class ComponentStateChangedEventArgs(
        string id,
        PackageState? detected = null,
        Enums.ComponentActionState? requested = null,
        int? applyResult = null) : System.EventArgs
    {
        public string ComponentId { get; } = id;

        public PackageState? DetectedState { get; } = detected;

        public Enums.ComponentActionState? RequestedAction { get; } = requested;

        public int? ApplyHResult { get; } = applyResult;
    }
}
