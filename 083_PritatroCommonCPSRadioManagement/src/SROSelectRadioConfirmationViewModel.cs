/*
 * A popup view model that confirms a device operation on a shared select-radio context and then
 * hands that context to the matching command on the command handler. The context's OperationMode
 * picks the command both for running and for the enable check. Each command receives the context
 * wrapped in a one-element object array. Changes to the selected devices, or to any context
 * property other than ExceptionMessage, re-query the enable state, and the latter also clears the
 * shown error. On failure the error text is stored in the context, and the select-device dialog is
 * requested again with the same context.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using MCPSResources = Pritatro.CommonCPS.ResourceRepository.Resources;
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SROSelectRadioConfirmationViewModel : PopoupViewModelBase
    {
        #region Constructor

        public SROSelectRadioConfirmationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
                    SROSelectRadioContext sroReadRadioContext)
            : base(eventAggregator, commandHandler)
        {
            SROSelectDeviceContext = sroReadRadioContext;

            // CanSROSelectRadio is re-evaluated only when RaiseCanExecuteChanged is called from
            // the two handlers subscribed below.
            SROSelectDeviceCommand = new DelegateCommand(SROSelectRadio, CanSROSelectRadio);

            SROSelectDeviceContext.PropertyChanged += new PropertyChangedEventHandler(SROReadRadioContext_PropertyChanged);
            // SelectedDevices must already be non-null here, or the constructor throws.
            SROSelectDeviceContext.SelectedDevices.CollectionChanged += SelectedDevices_CollectionChanged;
        }
        #endregion

        #region Properties
        public SROSelectRadioContext SROSelectDeviceContext { get; set; }
        public DelegateCommand SROSelectDeviceCommand { get; set; }
        #endregion

        #region Commands
        public void SROSelectRadio()
        {
            try
            {
                // The popup closes before the operation starts; a failure therefore cannot be
                // shown here, and the catch reopens the select dialog instead.
                base.CloseCommand.Execute();

                // An OperationMode not listed runs nothing, although the popup has already closed.
                switch (this.SROSelectDeviceContext.OperationMode)
                {
                    case SROOperationMode.SROReadDevice:
                        this.CommandHandler.SROReadDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        break;
                    case SROOperationMode.SROReadDeviceIDs:
                        this.CommandHandler.SROReadDeviceIDsCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        break;
                    case SROOperationMode.SROWriteDevice:
                        this.CommandHandler.SROWriteDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        break;
                    case SROOperationMode.SROCloneDevice:
                        this.CommandHandler.SROCloneDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        break;
                    case SROOperationMode.SROUpgradeDevice:
                        // In upgrade mode, IsRecover sends the context to the recover command
                        // instead of the upgrade command.
                        if (this.SROSelectDeviceContext.IsRecover)
                        {
                            this.CommandHandler.SRORecoverDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        }
                        else
                        {
                            this.CommandHandler.SROUpgradeDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        }
                        break;
                    case SROOperationMode.SRORecoverDevice:
                        this.CommandHandler.SRORecoverDeviceCommand.Execute(new object[] { this.SROSelectDeviceContext });
                        break;
                }
            }
            catch (Exception ex)
            {
                // The heading line uses the read-device failure text for every mode, followed by a
                // CRLF and the handled exception text.
                SROSelectDeviceContext.ExceptionMessage = string.Format(CultureInfo.CurrentCulture, "{0}\r\n{1}",
                    MCPSResources.RMC_Views_SRO_FailedReadDevice, ExceptionHandler.Receive(ex));

                // The same context, now carrying ExceptionMessage, is published so the
                // select-device dialog is shown again with the error.
                this.EventAggregator.GetEvent<ShowSROSelectDeviceDialogRequestedEvent>().Publish(SROSelectDeviceContext);
            }

        }

        public bool CanSROSelectRadio()
        {
            try
            {
                // Each mode asks the same command it would run whether it can execute, using the
                // same wrapped context.
                switch (this.SROSelectDeviceContext.OperationMode)
                {
                    case SROOperationMode.SROReadDevice:
                        return this.CommandHandler.SROReadDeviceCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                    case SROOperationMode.SROReadDeviceIDs:
                        return this.CommandHandler.SROReadDeviceIDsCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                    case SROOperationMode.SROWriteDevice:
                        return this.CommandHandler.SROWriteDeviceCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                    case SROOperationMode.SROCloneDevice:
                        return this.CommandHandler.SROCloneDeviceCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                    // In upgrade mode only the upgrade command's CanExecute is asked, whatever
                    // IsRecover holds.
                    case SROOperationMode.SROUpgradeDevice:
                        return this.CommandHandler.SROUpgradeDeviceCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                    case SROOperationMode.SRORecoverDevice:
                        return this.CommandHandler.SRORecoverDeviceCommand.CanExecute(new object[] { this.SROSelectDeviceContext });
                }
            }
            catch (Exception ex)
            {
                // An exception from a CanExecute check is passed to ExceptionHandler.Receive and
                // treated as disabled.
                ExceptionHandler.Receive(ex);
            }

            // Reached after a caught exception or for any OperationMode not listed, leaving the
            // command disabled.
            return false;
        }

        #endregion

        #region Private methods
        void SelectedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset of the selection re-queries the command, since the
            // commands' CanExecute may depend on the chosen devices.
            SROSelectDeviceCommand.RaiseCanExecuteChanged();
        }

        private void SROReadRadioContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Writing ExceptionMessage below may raise this handler again if the context notifies
            // for it; returning keeps that from clearing a fresh message or recursing.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            SROSelectDeviceContext.ExceptionMessage = string.Empty;
            SROSelectDeviceCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
