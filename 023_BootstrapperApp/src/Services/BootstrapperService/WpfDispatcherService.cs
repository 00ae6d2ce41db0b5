using System;
using System.Windows.Threading;

namespace Bootstrapper.UI.Services;

/// <summary>
/// Runs work on the UI thread. Engine callbacks arrive on the bootstrapper thread, so what they
/// hand to the UI goes through the dispatcher captured on the UI thread.
/// </summary>
public class WpfDispatcherService(Dispatcher dispatcher)
{
    /// <summary>
    /// Runs the action on the UI thread and waits for it; on the UI thread itself it runs at once.
    /// Once the UI has shut down the action is dropped.
    /// </summary>
    public void Invoke(Action action) => dispatcher.Invoke(action);

    /// <summary>
    /// Ends the UI thread's message loop, which lets App.Run return.
    /// </summary>
    public void Shutdown() => dispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
}
