/*
 * Popup view model for a database upgrade dialog. It drives the flags of a shared DBUpgradeContext
 * and reports the outcome through the context's CanShowRMC property. Upgrading hides the confirm
 * box, shows progress, sets the status to running and hands the context to the command handler's
 * UpgradeConfigurationCommand. Completing or cancelling closes the dialog. CanShowRMC is set to
 * false on cancel or on SYSTEM_UPDATE_RESOURCE_UPDATE_FAIL, and to true otherwise. All three
 * commands can always execute.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class DBUpgradeViewModel : PopoupViewModelBase
    {
        public DBUpgradeContext DBUpgradeContext { get; set; }

        public DelegateCommand UpgradeConfigurationCommand { get; private set; }

        public DelegateCommand CompleteCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DBUpgradeViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, DBUpgradeContext dbUpgradeContext)
            : base(eventAggregator, commandHandler)
        {
            DBUpgradeContext = dbUpgradeContext;
            UpgradeConfigurationCommand = new DelegateCommand(UpgradeConfiguration, CanUpgradeConfiguration);
            CompleteCommand = new DelegateCommand(CompleteDBUpgrade, CanCompleteMigration);
            CancelCommand = new DelegateCommand(CancelDBUpgrade, CanCalcelDBUpgrade);
        }
        private void CancelDBUpgrade()
        {
            CloseDialog(false);
        }

        private void UpgradeConfiguration()
        {
            // These flags switch the dialog from the confirmation display to the progress display
            // before the upgrade starts.
            DBUpgradeContext.DisplayDBUpgradeConfirmBox = false;
            DBUpgradeContext.DisplayDBUpgradeProgress = true;
            DBUpgradeContext.StatusBarState = Resources.DISPLAY_STRING_RUNNING;

            CommandHandler.UpgradeConfigurationCommand.Execute(new object[] { DBUpgradeContext });
        }

        private void CompleteDBUpgrade()
        {
            // Only the resource-update failure status blocks showing RMC. Any other status counts
            // as success.
            if (DBUpgradeContext.DBUpgradeStatus == DBUpgradeStatus.SYSTEM_UPDATE_RESOURCE_UPDATE_FAIL)
            {
                CloseDialog(false);
            }
            else
            {
                CloseDialog(true);
            }
        }

        private bool CanUpgradeConfiguration()
        {
            return true;
        }

        private bool CanCompleteMigration()
        {
            return true;
        }

        private bool CanCalcelDBUpgrade()
        {
            return true;
        }
        private void CloseDialog(bool canShowRMC)
        {
            // Set before Close, so code that reads the context after the dialog closes sees the
            // result.
            this.DBUpgradeContext.CanShowRMC = canShowRMC;
            Close();
        }

        protected override void Close()
        {
            base.Close();
        }
    }
}
