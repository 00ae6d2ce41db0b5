using System.Windows;
using BL.Core.ConstraintsBuilder;
using BL.RFHooks;
using Microsoft.Practices.Prism.MefExtensions;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using RMCBLL;

namespace Tests
{
    /// <summary>
    /// The desktop program's start as the tests take it. Other tests put their own container and
    /// constraint source in place, so a test starts from the kernel the client's entry builds, then
    /// starts the business logic for the PCR line as the configuration service does.
    /// </summary>
    internal static class ProgramStart
    {
        internal static void BusinessLogic()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
            ConstraintMapManager.Instance.RFHandlerFactory = RFHandlerFactory.Instance();
            RMCBLLFactory.SetCpsMode(true);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().InitBLLCache(PACType.PCR);
        }

        /// <summary>The shell's bootstrapper without its window (WPF doesn't run here).</summary>
        internal sealed class Host : MefBootstrapper
        {
            protected override DependencyObject CreateShell() => null;
        }
    }
}
