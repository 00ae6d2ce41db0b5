using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.LocalService.UIContextValidator;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Drives the popup that queries features for a radio and then lists the devices registered to
    /// the chosen feature. Both commands send the same CpsViewLicenseContextManager, built over the
    /// CpsViewRegisteredDevicesContext it was given. Property changes on that context re-evaluate
    /// both commands. Errors are written to the context's ExceptionMessage. Before running the
    /// device query, the popup sets a caption from the chosen feature and closes itself.
    /// </summary>
    public class RegisteredDevicesViewModel : PopoupViewModelBase
    {
        private readonly ICpsLicenseContextManager _queryEidDevicesManager;
        public RegisteredDevicesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsDeviceLicenseContextBase context)
            : base(eventAggregator, commandHandler)
        {
            // The context must be a CpsViewRegisteredDevicesContext, because the lines below
            // dereference the result of this as-cast.
            ViewRegDeviceContext = (context as CpsViewRegisteredDevicesContext);
            _queryEidDevicesManager = new CpsViewLicenseContextManager(ViewRegDeviceContext);
            QueryEidCommand = new DelegateCommand(QueryEid, CanQueryEid);
            QueryRegisteredDevicesCommand = new DelegateCommand(QueryRegisteredDevices, CanQueryRegisteredDevices);
            ViewRegDeviceContext.PropertyChanged += ViewRegisteredRadiosContext_PropertyChanged;
        }
        public DelegateCommand QueryEidCommand { get; private set; }
        public DelegateCommand QueryRegisteredDevicesCommand { get; private set; }
        public CpsViewRegisteredDevicesContext ViewRegDeviceContext { get; private set; }
        private void QueryEid()
        {
            try
            {
                // The old error text is cleared before the query, so a message on screen belongs
                // to this attempt.
                ClearExceptionMsg();
                CommandHandler.QueryCpsFeaturesCommand.Execute(new object[] { _queryEidDevicesManager });
            }
            catch (Exception ex)
            {
                ViewRegDeviceContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
            }
        }
        private void QueryRegisteredDevices()
        {
            try
            {
                // If nothing is selected, indexing the empty result throws. The catch then turns
                // it into an error message, and the popup stays open because CloseCommand has not
                // run yet.
                var selectedItem = ViewRegDeviceContext.GetSelectedFeature()[0];
                // The first selected feature must be a PCREIDDetail. Its display name is the
                // argument for the header resource that becomes the results caption.
                ViewRegDeviceContext.CaptionFeatureName = string.Format(Resources.CPS2_ViewRegisteredDevices_Header, (selectedItem as PCREIDDetail).FeatureDisplayName);
                ClearExceptionMsg();
                CloseCommand.Execute();
                // This also sends the popup's Title along with the manager, which the can-execute
                // check below does not pass.
                CommandHandler.QueryCpsRegisteredDevicesCommand.Execute(new object[] { _queryEidDevicesManager, Title });
            }
            catch (Exception ex)
            {
                ViewRegDeviceContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
            }
        }

        private bool CanQueryEid()
        {
            try
            {
                return CommandHandler.QueryCpsFeaturesCommand.CanExecute(new object[] { _queryEidDevicesManager });
            }
            catch (Exception ex)
            {
                ViewRegDeviceContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
                return false;
            }
        }

        private bool CanQueryRegisteredDevices()
        {
            try
            {
                return CommandHandler.QueryCpsRegisteredDevicesCommand.CanExecute(new object[] { _queryEidDevicesManager});
            }
            catch (Exception ex)
            {
                ViewRegDeviceContext.ExceptionMessage = ExceptionHandler.Receive(ex, allowShowNotification: false);
                return false;
            }
        }

        private void ViewRegisteredRadiosContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // ExceptionMessage is skipped, so the catch blocks that set it do not start another
            // round of can-execute checks, which can set it again. Unlike the feature-query popup,
            // this handler does not clear the message.
            if (e.PropertyName == nameof(ContextBase.ExceptionMessage))
                return;
            QueryEidCommand.RaiseCanExecuteChanged();
            QueryRegisteredDevicesCommand.RaiseCanExecuteChanged();
        }
        private void ClearExceptionMsg()
        {
            ViewRegDeviceContext.ExceptionMessage = string.Empty;
        }
    }
}
