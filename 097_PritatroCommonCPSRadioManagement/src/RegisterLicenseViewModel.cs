/*
 * Drives the register application licence popup through two command-handler commands, each given
 * the shared context wrapped in a one-element object[]. Whether each button is enabled comes from
 * the handler's own CanExecute on that context. Both are re-evaluated whenever a context property
 * other than ExceptionMessage changes. A failure in either command is turned into text by
 * ExceptionHandler.Receive and stored in the context's ExceptionMessage, and the popup stays open.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ApplicationLicense
{
    /// <summary>
    /// View model of the register application licence dialog: queries an entitlement ID and
    /// registers the chosen licence (or licence file) through the command handler; errors go to
    /// the context's ExceptionMessage.
    /// </summary>
    public class RegisterLicenseViewModel : PopoupViewModelBase
    {
        public RegisterLicenseViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, RegisterApplicationLicenseContext registerApplicationLicenseContext)
            : base(eventAggregator, commandHandler)
        {
            RegisterApplicationLicenseContext = registerApplicationLicenseContext;
            // The same context object is also given to the base class's Context property.
            Context = registerApplicationLicenseContext;
            QueryCpsLiteEidCommand = new DelegateCommand(QueryCpsLiteEid, CanQueryCpsLiteEid);
            RegisterCpsApplicationLicenseCommand = new DelegateCommand(RegisterCpsApplicationLicense, CanRegisterCpsApplicationLicense);
            // Subscribed only after both commands exist, because the handler raises
            // CanExecuteChanged on them.
            RegisterApplicationLicenseContext.PropertyChanged += RegisterApplicationLicenseContext_PropertyChanged;
        }

        public RegisterApplicationLicenseContext RegisterApplicationLicenseContext { get; private set; }
        public DelegateCommand QueryCpsLiteEidCommand { get; private set; }
        public DelegateCommand RegisterCpsApplicationLicenseCommand { get; private set; }

        private void QueryCpsLiteEid()
        {
            try
            {
                CommandHandler.QueryCpsLiteApplicationLicenseEIDCommand.Execute(new object[] { RegisterApplicationLicenseContext });
            }
            catch (Exception ex)
            {
                // A failed query never closes the popup; its message goes to the context for the
                // view to show.
                RegisterApplicationLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanQueryCpsLiteEid()
        {
            return CommandHandler.QueryCpsLiteApplicationLicenseEIDCommand.CanExecute(new object[] { RegisterApplicationLicenseContext });
        }

        private void RegisterCpsApplicationLicense()
        {
            try
            {
                CommandHandler.RegisterCpsAppLicenseCommand.Execute(new object[] { RegisterApplicationLicenseContext });
                // Reached only when registration returned without throwing, so a failed
                // registration leaves the popup open with its error.
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                RegisterApplicationLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanRegisterCpsApplicationLicense()
        {
            return CommandHandler.RegisterCpsAppLicenseCommand.CanExecute(new object[] { RegisterApplicationLicenseContext });
        }

        private void RegisterApplicationLicenseContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The commands read the ID, the chosen licence and the file from the context.
            if (e.PropertyName == "ExceptionMessage")
            {
                // This means writing an error message in a catch block does not re-evaluate either
                // command.
                return;
            }
            // Both commands are re-evaluated together on any other change, including one with a
            // null or empty PropertyName.
            QueryCpsLiteEidCommand.RaiseCanExecuteChanged();
            RegisterCpsApplicationLicenseCommand.RaiseCanExecuteChanged();
        }
    }
}
