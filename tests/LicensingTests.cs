using System;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program's licensing as its start sets it up (PCR, the main application mode, the
    /// shipped settings) and the licence jobs' dialogs run their 082 commands.
    /// </summary>
    public class LicensingTests
    {
        private const string Eid = "0123abcd-0123-4567-89ab-0123456789ab";

        /// <summary>What CpsBootstrapper sets before licensing starts.</summary>
        private static void StartAsTheDesktopProgram()
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            ServerAccessor.SetInteraction(null);
        }

        [Fact]
        public void TheStartFindsTheLicenceServerThatTheSettingsNameOnThisMachine()
        {
            StartAsTheDesktopProgram();

            Assert.True(new Uri(LocalServiceProxy.GetInstance().LocalService.GetLicenseServer()).IsLoopback);
        }

        /// <summary>Alt+P: the registration dialog's entitlement query.</summary>
        [Fact]
        public void AnApplicationLicenceQueryEndsAtTheLicenceErrorOfTheRefusal()
        {
            var context = new RegisterApplicationLicenseContext { EIDString = Eid };
            StartAsTheDesktopProgram();
            new ProgramStart.Host().Run();
            var query = InstanceResolver.GetInstance.Resolve<PcrCommandHandler>().QueryCpsLiteApplicationLicenseEIDCommand;

            Exception refusal = Assert.ThrowsAny<Exception>(() => query.Execute(context));
            // The dialog shows ExceptionHandler.Receive's text, the same as ReceiveDebug's (Receive
            // also logs through code that names WPF's MessageBox, which Mono can't load).
            string message = ExceptionHandler.ReceiveDebug(refusal);

            Assert.Contains("#576", message);
            Assert.EndsWith("License_OtherErrors", message);
            Assert.Empty(context.EIDInfos);
        }
    }
}
