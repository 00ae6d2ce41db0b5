/*
 * Second step of radio licence registration. The base device-picking popup gets a Register action
 * and a Back action, both working on the shared CpsRegisterRadioLicenseContext. Register closes
 * the popup and then asks the command handler to register the licences, and the handler's
 * CanExecute decides when the button is enabled. Back closes the popup and reopens the query
 * features dialog on the same context. A property-changed handler keeps DevicesForRegister
 * pointing at the current DevicesForLicensing list.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Popup for choosing the devices that the features picked in the query dialog are registered
    /// to; Back returns to the query dialog with the same context.
    /// </summary>
    public class AddRegisterDevicesViewModel : LicenseAddDeviceViewModel
    {
        public AddRegisterDevicesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsRegisterRadioLicenseContext context)
            : base(eventAggregator, commandHandler, context)
        {
            this.RegisterLicenseContext = context;
            // This is where the base class's action button gets its label and is wired for
            // registration.
            this.ActionButtonText = Resources.RMC_Action_Register;
            this.TakeActionCommand = new DelegateCommand(this.Register, this.CanRegister);
            // Back has no CanExecute and is always enabled.
            this.BackCommand = new DelegateCommand(this.Back);
            // The grid edits DevicesForLicensing and registration reads DevicesForRegister, so
            // both name one list, also after Delete replaces it.
            this.RegisterLicenseContext.DevicesForRegister = this.RegisterLicenseContext.DevicesForLicensing;
            this.RegisterLicenseContext.PropertyChanged += this.RegisterLicenseContext_PropertyChanged;
        }

        public DelegateCommand BackCommand { get; private set; }

        public CpsRegisterRadioLicenseContext RegisterLicenseContext { get; private set; }

        private void Register()
        {
            try
            {
                // The popup is closed first, so an exception from registration is stored on the
                // context after the popup is gone.
                this.CloseCommand.Execute();
                this.CommandHandler.RegisterCpsRadioLicenseCommand.Execute(new object[] { this.RegisterLicenseContext });
            }
            catch (Exception ex)
            {
                this.RegisterLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanRegister()
        {
            return this.CommandHandler.RegisterCpsRadioLicenseCommand.CanExecute(new object[] { this.RegisterLicenseContext });
        }

        private void Back()
        {
            try
            {
                this.CloseCommand.Execute();
                // Passing the same context keeps the choices already made in it when the query
                // dialog reopens.
                this.CommandHandler.ShowCpsQueryFeaturesCommand.Execute(new object[] { this.RegisterLicenseContext });
            }
            catch (Exception ex)
            {
                this.RegisterLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void RegisterLicenseContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any other property change leaves DevicesForRegister as it is.
            if (e.PropertyName == "DevicesForLicensing")
            {
                this.RegisterLicenseContext.DevicesForRegister = this.RegisterLicenseContext.DevicesForLicensing;
            }
        }
    }
}
