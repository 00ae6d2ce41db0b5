using WixToolset.BootstrapperApplicationApi;

namespace Bootstrapper
{
    public partial class WiXBoostrapperApp
    {
        /// <summary>
        /// Runs the setup without UI. Run has already asked the engine to detect; the plan for the
        /// command's action is queued behind it. OnPlanComplete then applies and, with no display or a
        /// passive one, OnApplyComplete quits the engine.
        /// </summary>
        private void RunSilentMode()
        {
            var action = Command?.Action ?? LaunchAction.Install;
            Engine.Log(LogLevel.Standard, $"Silent Mode: planning '{action}'.");
            Engine.Plan(action);
        }
    }
}
