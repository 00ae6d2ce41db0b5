// Stand-in for the Prism interactivity interface a popup's view model implements to be handed
// its notification and window (Microsoft.Practices.Prism.Interactivity).
using System.Windows;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace Microsoft.Practices.Prism.Interactivity
{
    public interface IPopupWindowActionAware
    {
        Notification Notification { get; set; }

        Window Window { get; set; }
    }
}
