/*
 * Runs the two steps of device licence activation on one shared context. Next asks the command
 * handler to prepare activation for the ticked radios, and Activate writes the chosen features.
 * The view reports grid selections to the context, and its FeatureSelectChanaged event arrives
 * here. The handler copies the features into SelectedFeatures and refreshes the Activate button.
 * Errors from either step are turned into text and stored in the context's ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Popup for activating radio licenses on the connected devices; all state lives in the
    /// shared CpsActivateRadioLicenseContext.
    /// </summary>
    public class ActivateDevicesViewModel : PopoupViewModelBase
    {
        public ActivateDevicesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsActivateRadioLicenseContext context)
            : base(eventAggregator, commandHandler)
        {
            this.ActivateRadioLicenseContext = context;
            // NextCommand has no CanExecute, so it is always enabled; Next itself ignores an empty
            // device selection.
            this.NextCommand = new DelegateCommand(this.Next);
            // Whether Activate is enabled is re-evaluated only when the feature selection changes.
            this.ActivateCommand = new DelegateCommand(this.Activate, this.CanActivate);
            this.ActivateRadioLicenseContext.FeatureSelectChanaged += this.ActivateRadioLicenseContext_FeatureSelectChanaged;
        }

        public DelegateCommand NextCommand { get; private set; }

        public DelegateCommand ActivateCommand { get; private set; }

        public CpsActivateRadioLicenseContext ActivateRadioLicenseContext { get; private set; }

        /// <summary>
        /// With several radios, reads the first ticked one; on success its context shows the
        /// features that can be activated.
        /// </summary>
        private void Next()
        {
            try
            {
                // With no ticked device, the handler is not called and no error is shown.
                if (this.ActivateRadioLicenseContext.SelectedDevices.Any())
                {
                    this.CommandHandler.PrepareActivateDeviceLicenseCommand.Execute(new object[] { this.ActivateRadioLicenseContext });
                }
            }
            catch (Exception ex)
            {
                this.ActivateRadioLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void Activate()
        {
            try
            {
                // The popup closes before activation runs, so a failure is recorded on the context
                // after the popup is gone.
                this.CloseCommand.Execute();
                this.CommandHandler.ActivateDeviceLicenseCommand.Execute(new object[] { this.ActivateRadioLicenseContext });
            }
            catch (Exception ex)
            {
                this.ActivateRadioLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanActivate()
        {
            return this.CommandHandler.ActivateDeviceLicenseCommand.CanExecute(new object[] { this.ActivateRadioLicenseContext });
        }

        /// <summary>
        /// The features chosen in the view become the ones the activate command writes.
        /// </summary>
        private void ActivateRadioLicenseContext_FeatureSelectChanaged(List<FeatureItem> value)
        {
            // Only CpsFeatureItem entries are kept; any other FeatureItem type in the selection is
            // dropped.
            this.ActivateRadioLicenseContext.SelectedFeatures.Reset(value.OfType<CpsFeatureItem>());
            this.ActivateCommand.RaiseCanExecuteChanged();
        }
    }
}
