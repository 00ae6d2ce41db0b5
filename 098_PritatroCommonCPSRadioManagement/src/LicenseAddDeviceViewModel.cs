/*
 * Manages the list of devices to license in a popup, kept in
 * DeviceLicenseContext.DevicesForLicensing. Rows come from Add, from a CSV import command or from
 * the connected-devices command. Imported and connected rows pass ValidateSerialNumber before they
 * join the list, and typed serials are checked when a grid edit ends. Grid selection fills
 * SelectedDevicesEditMode, which Delete and CanDelete read. Errors go to the shared context's
 * ExceptionMessage. After most list changes TakeActionCommand is re-queried, and both its
 * availability and its action are delegated to the command handler's recover-license command.
 */
using Infragistics.Windows.DataPresenter.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class LicenseAddDeviceViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Accepts exactly ten ASCII letters or digits: "AB12CD34EF" matches, but the
        /// nine-character "AB12CD34E" and "AB12-CD34E", which contains a hyphen, do not.
        /// </summary>
        private static readonly Regex _serialNumberCheck = new Regex(@"^[0-9A-Za-z]{10}$", RegexOptions.Compiled);
        /// <summary>
        /// These strings are compared with e.Cell.Field.Name in the edit handlers, so renaming a
        /// grid field without changing them silently disables those checks.
        /// </summary>
        private const string ModelNumber = "ModelNumber";
        private const string IpAddress = "IpAddress";
        private const string SerialNumber = "SerialNumber";

        /// <summary>
        /// Subscribes to the context's PropertyChanged so that changes made to the context
        /// elsewhere also clear the error and re-query TakeActionCommand.
        /// </summary>
        public LicenseAddDeviceViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CpsDeviceLicenseContextBase contextBase)
            : base(eventAggregator, commandHandler)
        {
            this.DeviceLicenseContext = contextBase;
            this.ActionButtonText = Resources.RMC_Action_Recover;
            // TakeActionCommand is enabled by CanTakeAction and DeleteCommand by CanDelete; the
            // remaining commands are always executable.
            this.TakeActionCommand = new DelegateCommand(this.TakeAction, this.CanTakeAction);
            this.AddConnectedDevicesCommand = new DelegateCommand(this.AddConnectedDevices);
            this.AddCommand = new DelegateCommand(this.Add);
            this.DeleteCommand = new DelegateCommand(this.Delete, this.CanDelete);
            this.ImportCommand = new DelegateCommand(this.Import);
            this.DevicesSelectionChangedCommand = new DelegateCommand<List<UIModelBase>>(this.DevicesSelectionChanged);
            this.DeviceLicenseContext.PropertyChanged += this.LicenseAddDevice_PropertyChanged;
        }

        #region Command

        public DelegateCommand TakeActionCommand { get; set; }

        public DelegateCommand AddCommand { get; set; }

        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand ImportCommand { get; private set; }

        public DelegateCommand AddConnectedDevicesCommand { get; private set; }

        public DelegateCommand<List<UIModelBase>> DevicesSelectionChangedCommand { get; private set; }

        #endregion

        #region Property

        public CpsDeviceLicenseContextBase DeviceLicenseContext { get; private set; }

        public string ActionButtonText { get; set; }

        #endregion

        /// <summary>
        /// Closes the popup first and then runs the recover command with the context as its only
        /// argument; a failure in either step is shown through ExceptionMessage.
        /// </summary>
        private void TakeAction()
        {
            try
            {
                this.CloseCommand.Execute();
                this.CommandHandler.CpsRecoverDeviceLicenseCommand.Execute(new object[] { this.DeviceLicenseContext });
            }
            catch (Exception ex)
            {
                this.DeviceLicenseContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Cancelling the edit keeps ModelNumber and IpAddress cells read-only, so rows created by
        /// Add keep their not-applicable placeholder.
        /// </summary>
        public void EditModeStarting(object sender, EditModeStartingEventArgs e)
        {
            if (e.Cell.Field.Name == ModelNumber ||
                e.Cell.Field.Name == IpAddress)
            {
                e.Cancel = true;
            }
        }

        public void OnCellLostFocus(object sender, RoutedEventArgs e)
        {

        }

        public void EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            // Any earlier error is cleared whenever an edit ends, for every field.
            this.DeviceLicenseContext.ExceptionMessage = string.Empty;
            if (e.Cell.Field.Name == SerialNumber)
            {
                // If the source is not an RMDataGrid, the method returns before TakeActionCommand
                // is re-queried.
                RMDataGrid dataGrid = e.OriginalSource as RMDataGrid;
                if (dataGrid == null)
                {
                    return;
                }
                DeviceUiModel rmDeviceRow = dataGrid.ActiveDataItem as DeviceUiModel;
                string serialNumber = e.Editor.Text;
                if (!string.IsNullOrEmpty(serialNumber))
                {
                    // Uppercasing comes before validation, so "ab12cd34ef" is checked and stored
                    // as "AB12CD34EF". The editor text is uppercased even when the value did not
                    // change.
                    serialNumber = serialNumber.ToUpper();
                    e.Editor.Text = serialNumber;

                    if (e.Cell.IsDataChanged)
                    {
                        try
                        {
                            if (rmDeviceRow != null)
                            {
                                // Validation runs only for a changed cell on an active
                                // DeviceUiModel row. The duplicate scan covers
                                // DevicesForLicensing, which still holds this row with its
                                // previous serial.
                                this.ValidateSerialNumber(serialNumber);

                                rmDeviceRow.SerialNumber = serialNumber;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A rejected serial blanks the editor text and shows the error.
                            e.Editor.Text = string.Empty;
                            this.DeviceLicenseContext.ExceptionMessage = ExceptionHandler.Receive(
                                ex);
                        }
                    }
                }
            }

            this.TakeActionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Appends a row without validating it; its serial is checked only once it is typed into
        /// the grid.
        /// </summary>
        public virtual void Add()
        {
            ClearExceptionMsg();
            DeviceUiModel newDevice = new DeviceUiModel();
            newDevice.ModelNumber =
                newDevice.IpAddress = Resources.CPS2_Register_Device_NotApplicable;

            this.DeviceLicenseContext.DevicesForLicensing.Add(newDevice);
            this.TakeActionCommand.RaiseCanExecuteChanged();
        }

        private void Delete()
        {
            if (this.DeviceLicenseContext.DevicesForLicensing.Any())
            {
                // Rows are matched by value rather than by reference. Every row whose
                // SerialNumber, ModelNumber and IpAddress all equal a selected row is removed, so
                // two untouched rows from Add disappear together even when only one is selected.
                List<DeviceUiModel> list = new List<DeviceUiModel>(this.DeviceLicenseContext.SelectedDevicesEditMode);
                List<DeviceUiModel> DeviceList = new List<DeviceUiModel>(this.DeviceLicenseContext.DevicesForLicensing);
                foreach (DeviceUiModel item in list)
                {
                    DeviceList.RemoveAll(
                        (DeviceUiModel device) => device.SerialNumber == item.SerialNumber && device.ModelNumber == item.ModelNumber && device.IpAddress == item.IpAddress);
                }

                this.DeviceLicenseContext.DevicesForLicensing.Clear();
                // The surviving rows are copied into a new collection that replaces the old one on
                // the context.
                this.DeviceLicenseContext.DevicesForLicensing = new ObservableCollectionFast<DeviceUiModel>(DeviceList);
            }
            ClearExceptionMsg();
        }

        private void Import()
        {
            // A result that is not a DeviceUiModel sequence, null included, ends the import with
            // nothing added.
            IEnumerable<DeviceUiModel> collection = this.CommandHandler.PrepareImportFromCsvFileCommand.Execute(new object[0]) as IEnumerable<DeviceUiModel>;
            if (collection == null)
            {
                return;
            }
            // Each row is validated on its own, so valid rows are kept and invalid ones are
            // skipped. Each failure overwrites ExceptionMessage, so only the last error stays
            // visible. A repeated serial inside the file is rejected because the earlier row is
            // already in the list.
            foreach (DeviceUiModel item in collection)
            {
                this.AddToDevicesForLicensing(item);
            }

            this.TakeActionCommand.RaiseCanExecuteChanged();
        }

        private void AddConnectedDevices()
        {
            // Any result other than an ObservableCollectionFast<DeviceUiModel> is treated as no
            // devices.
            ObservableCollectionFast<DeviceUiModel> devices = this.CommandHandler.PrepareConnectedDevicesContextCommand.Execute(new object[] { this.DeviceLicenseContext }) as ObservableCollectionFast<DeviceUiModel>;
            if (devices != null && devices.Any())
            {
                foreach (DeviceUiModel device in devices)
                {
                    this.AddToDevicesForLicensing(device);
                }
            }

            this.TakeActionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The serial is validated as given, without uppercasing, so both the format check and the
        /// duplicate check are case-sensitive here.
        /// </summary>
        public virtual void AddToDevicesForLicensing(DeviceUiModel device)
        {
            string serialNumber = device.SerialNumber;
            try
            {
                this.ValidateSerialNumber(serialNumber);
                this.DeviceLicenseContext.DevicesForLicensing.Add(device);
            }
            catch (Exception e)
            {
                this.DeviceLicenseContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }

        /// <summary>
        /// Replaces the whole selection with the grid's list and then re-queries DeleteCommand,
        /// whose CanDelete reads this collection.
        /// </summary>
        private void DevicesSelectionChanged(List<UIModelBase> list)
        {
            this.DeviceLicenseContext.SelectedDevicesEditMode.Clear();
            foreach (UIModelBase item in list)
            {
                DeviceUiModel uiModelBase = item as DeviceUiModel;
                this.DeviceLicenseContext.SelectedDevicesEditMode.Add(uiModelBase);
            }

            this.DeleteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reports failure by throwing rather than by returning a value. A null serial gives a
        /// common error, while a format mismatch and a serial already present each give their own
        /// Cps2Exception. Callers catch the exception and show its message.
        /// </summary>
        protected void ValidateSerialNumber(string serialNumber)
        {
            if (serialNumber == null)
            {
                throw CpsCommonErrorWrapFactory.Create(CommonErrorCode.CommonError,
                    "serialNumber");
            }

            if (!_serialNumberCheck.IsMatch(serialNumber))
            {
                // Invalid serial number, correct format is 10 alphanumeric characters
                throw new Cps2Exception(Cps2ErrorCodes.SerialNumberInvalidFormat, serialNumber);
            }

            // Check if the serial number already exists
            if (this.DeviceLicenseContext.DevicesForLicensing.Any(dfr => dfr.SerialNumber == serialNumber))
            {
                throw new Cps2Exception(Cps2ErrorCodes.DuplicateSerialNumber,
                    serialNumber);
            }

        }

        private bool CanTakeAction()
        {
            // Called by the DelegateCommand whenever RaiseCanExecuteChanged runs, so this stays
            // current only through those calls.
            return this.CommandHandler.CpsRecoverDeviceLicenseCommand.CanExecute(new object[] { this.DeviceLicenseContext });
        }

        private bool CanDelete()
        {
            if (this.DeviceLicenseContext.SelectedDevicesEditMode.Any())
            {
                return true;
            }

            return false;
        }

        private void LicenseAddDevice_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignoring ExceptionMessage changes keeps a message that was just set from being wiped
            // by its own change notification.
            if (e.PropertyName == "ExceptionMessage") return;
            this.ClearExceptionMsg();
            this.TakeActionCommand.RaiseCanExecuteChanged();

        }

        protected void ClearExceptionMsg()
        {
            this.DeviceLicenseContext.ExceptionMessage = string.Empty;
        }
    }
}
