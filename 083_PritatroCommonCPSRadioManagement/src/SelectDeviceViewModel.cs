/*
 * Backs a device-selection popup over a SelectDeviceContext. The constructor rejects a null
 * context, marks it cancelled, and attaches one handler to the context and to each device present
 * at that moment. Each change refreshes the selected-device caption, clears the error text and
 * re-checks whether SelectDeviceCommand is enabled. Only choosing a device clears IsCancelled
 * before closing, so any other close leaves the context cancelled. Window close detaches the same
 * handler from the context and from the devices then in the list.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SelectDeviceViewModel : PopoupViewModelBase
    {
        public SelectDeviceViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SelectDeviceContext selectDeviceContext) 
            : base(eventAggregator, commandHandler)
        {
            this.SelectDeviceContext = selectDeviceContext ?? 
                throw CommonBase.Utility.CpsCommonErrorWrapFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.NullArguments, "selectDeviceContext");
            this.OperationType = selectDeviceContext.Operation;
            SelectDeviceCommand = new DelegateCommand(OnSelectDevice, CanSelectDevice);
            this.SelectDeviceContext.PropertyChanged += SelectDeviceContext_PropertyChanged;
            // Hooks only the devices already in the collection; this loop never attaches to
            // devices added later.
            SetPropertyChangedEvent(this.SelectDeviceContext.Devices);

            // Cancellation is the default outcome until OnSelectDevice reverses it.
            this.SelectDeviceContext.IsCancelled = true;
        }

        #region Properties

        public UserOperationType OperationType { get; set; }

        public SelectDeviceContext SelectDeviceContext { get; }

        #endregion

        #region Commands

        public DelegateCommand SelectDeviceCommand { get; }

        #endregion

        #region Command Methods

        /// <summary>
        /// IsCancelled is cleared before CloseCommand runs, so the selection counts even if closing
        /// throws; such an exception is passed to ExceptionHandler and its result is discarded.
        /// </summary>
        public void OnSelectDevice()
        {
            try
            {
                this.SelectDeviceContext.IsCancelled = false;
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        protected override void OnWindowClosed()
        {
            this.SelectDeviceContext.PropertyChanged -= SelectDeviceContext_PropertyChanged;
            // Walks the collection as it stands at close time, matching the hookup loop in the
            // constructor.
            RemovePropertyChangeEvent(this.SelectDeviceContext.Devices);
            base.OnWindowClosed();
        }

        /// <summary>
        /// Enabled only when SelectedDevices is non-null and holds at least one item; any exception
        /// raised while checking goes to ExceptionHandler and disables the command.
        /// </summary>
        public bool CanSelectDevice()
        {
            try
            {
                return this.SelectDeviceContext?.SelectedDevices != null &&
                    SelectDeviceContext.SelectedDevices.Any();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }
        #endregion

        #region Events Handler
        private void SetPropertyChangedEvent(ObservableCollectionFast<DeviceUiModel> devices)
        {
            foreach (var device in devices)
            {
                device.PropertyChanged += SelectDeviceContext_PropertyChanged;
            }
        }

        private void RemovePropertyChangeEvent(ObservableCollectionFast<DeviceUiModel> devices)
        {
            foreach (var device in devices)
            {
                device.PropertyChanged -= SelectDeviceContext_PropertyChanged;
            }
        }

        /// <summary>
        /// Serves both the context and each device. ExceptionMessage changes are ignored because
        /// this handler writes that property itself, so reacting to it could repeat the handler.
        /// </summary>
        private void SelectDeviceContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            if (this.SelectDeviceContext?.SelectedDevices != null &&
                SelectDeviceContext.SelectedDevices.Any())
            {
                // The caption names only the first selected device: with two selected, the first
                // one's SerialNumber is appended to the header text. With none selected, the
                // caption stays as it was, but the error text is still cleared and the command
                // re-checked.
                var device = SelectDeviceContext.SelectedDevices[0];
                SelectDeviceContext.SelectedCaption = Resources.CPS2_Header_Selected_Device + device.SerialNumber;
            }
            SelectDeviceContext.ExceptionMessage = "";
            SelectDeviceCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
