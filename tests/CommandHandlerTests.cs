using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Xunit;
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// 082's commands through PcrCommandHandler as the program resolves it (its Autofac module, after
    /// the bootstrapper has put the event aggregator behind the service locator). The dialogs' view
    /// models and the settings contexts hold WPF types or read RuntimeInfo, which don't load under
    /// Mono; these are the jobs their buttons run.
    /// </summary>
    public class CommandHandlerTests
    {
        private static ICommandHandler Handler()
        {
            new ProgramStart.Host().Run();
            return InstanceResolver.GetInstance.Resolve<PcrCommandHandler>();
        }

        [Fact]
        public void APreSharedKeyNeedsAnAliasAndAValue()
        {
            var context = new AddPreSharedKeyContext { PreSharedKey = new PreSharedKey { Alias = "Site A", KeyValue = " " } };
            var add = Handler().AddPreSharedKeyCommand;

            Assert.False(add.CanExecute(context));
            context.PreSharedKey.KeyValue = "0123456789ABCDEF";
            Assert.True(add.CanExecute(context));
        }

        [Fact]
        public void TheLogSettingIsSavedOnlyWhenItChanged()
        {
            var setting = new LogSetting();
            bool.TryParse(Settings.Default.UploadLogToServer, out bool saved);
            setting.UploadToServer = !saved;
            var update = Handler().UpdateLogSettingCommand;

            Assert.True(update.CanExecute(setting));
            update.Execute(setting);
            Assert.Equal((!saved).ToString(), Settings.Default.UploadLogToServer);
            Assert.False(update.CanExecute(setting));
        }

        /// <summary>The site selection dialog's add and remove steps take a valid context without an error.</summary>
        [Fact]
        public void TheSiteSelectionStepsTakeAValidContext()
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            var handler = (CommandHandler)Handler();
            var context = new PCRSACSelSiteContext();

            Assert.Null(handler.AddSelectedSitesCommand.Execute(context));
            Assert.Null(handler.RemoveSelectedSitesCommand.Execute(context));
        }

        [Fact]
        public void DeletingIsOffWhileNothingIsSelected()
        {
            var handler = (CommandHandler)Handler();

            Assert.False(handler.DeleteQueryCommand.CanExecute((object)null));
            Assert.False(handler.DeleteTGSARecordsCommand.CanExecute((object)null));
        }
    }
}
