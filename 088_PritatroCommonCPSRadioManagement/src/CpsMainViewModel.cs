/*
 * Acts as the view model for the CPS main window. It binds menu commands to a shared command
 * handler and turns aggregated events into dialog requests that views bind to. The constructor
 * first creates one InteractionRequest per dialog, then binds each CommandProxy command to a local
 * Execute method and, for most, a CanExecute check, and finally subscribes one handler per event.
 * Command methods forward to ServiceProxy.CommandHandler, mostly inside try/catch blocks that pass
 * failures to ExceptionHandler. Events from the aggregator arrive at the On… handlers, each of
 * which raises its request with a newly built view model and a title. Help pages open in one
 * reused window held in a field, and OnClosingWindow lets subscribers veto closing through a
 * shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Common;
using Pritatro.CommonCPS.RadioManagement.CommonCore;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Firmware;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.HelpWindowBrowser;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.RadioLicense;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ApplicationLicense;
using RegisterLicenseViewModel = Pritatro.CommonCPS.RadioManagement.ApplicationLicense.RegisterLicenseViewModel;

namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
    /// <summary>
    /// MEF exports this class under its own type, and the ImportingConstructor below is the one MEF
    /// calls, supplying the IEventAggregator.
    /// </summary>
    [Export]
    public class CpsMainViewModel : CommonMainViewModel, IDisposable
    {
        #region Fields
        /// <summary>
        /// Single help window reused across OpenHelpDoc calls. It is replaced only when it is null
        /// or reports IsClosed, so repeated help requests navigate the same window instead of
        /// opening new ones.
        /// </summary>
        private RMHelpWindow _helpWnd;

        /// <summary>
        /// The order of steps matters: the interaction requests are created first so that every
        /// event handler subscribed at the end already has a non-null request to raise. With a null
        /// aggregator the commands are still bound, but InteractionFactory is not set up and no
        /// handler is subscribed, so no dialog here can be opened through events.
        /// </summary>
        [ImportingConstructor]
        public CpsMainViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Each request is a Prism InteractionRequest. Calling Raise fires its Raised event,
            // which the bound view turns into a dialog.
            this.ShowNotificationDialogRequest = new InteractionRequest<Notification>();

            this.ShowCpsAboutViewRequest = new InteractionRequest<CpsAboutViewModel>();
            this.ShowCpsSettingsViewRequest = new InteractionRequest<CpsSettingsViewModel>();
            this.ShowPasswordViewRequest = new InteractionRequest<PasswordViewModel>();
            this.ShowArchiveProtectionToolViewRequest = new InteractionRequest<ArchiveProtectionToolViewModel>();
            this.ShowCpsProgressViewRequest = new InteractionRequest<CpsProgressViewModel>();
            this.ShowSelectDeviceDialogRequest = new InteractionRequest<SelectDeviceViewModel>();
            this.ShowCpsAppLicenseDialogRequest = new InteractionRequest<CpsAppLicenseViewModel>();
            this.ShowCpsRegisterAppLicenseDialogRequest = new InteractionRequest<RegisterLicenseViewModel>();
            this.ShowCpsQueryFeaturesDialogRequest = new InteractionRequest<QueryFeaturesViewModel>();
            this.ShowCpsActivateDevicesDialogRequest = new InteractionRequest<ActivateDevicesViewModel>();
            this.ShowCpsViewRegisteredDevicesDialogRequest = new InteractionRequest<RegisteredDevicesViewModel>();
            this.ShowCpsLicenseStatusDialogRequest = new InteractionRequest<LicenseStatusViewModel>();
            this.ShowRadioIdentityDialogRequest = new InteractionRequest<RadioIdentityViewModel>();
            this.ShowUpdateDeviceDialogRequest = new InteractionRequest<UpdateDeviceViewModel>();
            this.ShowCustomizedConfirmationDialogRequested = new InteractionRequest<CustomizedConfirmationViewModel>();
            this.ShowCpsReportsWindowRequest = new InteractionRequest<Notification>();
            this.ShowCpsPreSharedKeysDialogRequest = new InteractionRequest<Notification>();
            this.ShowSelectCpsPreSharedKeyDialogRequest = new InteractionRequest<Notification>();
            this.ShowCpsLicenseAddDeviceDialogRequest = new InteractionRequest<LicenseAddDeviceViewModel>();
            this.ShowCpsAddRegisterDeviceDialogRequest = new InteractionRequest<AddRegisterDevicesViewModel>();
            this.ShowUpdateLogSettingRequest = new InteractionRequest<UpdateLogSettingViewModel>();
            this.ShowErrorMessageRequest = new InteractionRequest<ErrorMessageViewModel>();
            this.ShowArchivePasswordViewRequest = new InteractionRequest<ArchivePasswordViewModel>();
            this.ShowArchiveProtectionReminderViewRequest = new InteractionRequest<ArchiveProtectionReminderViewModel>();
            this.ShowValidatingLicenseAndFwViewRequest = new InteractionRequest<ValidatingLicenseAndFwViewModel>();
            this.ShowErrorMessageRequest = new InteractionRequest<ErrorMessageViewModel>();

            // Commands live on the shared CommandProxy so every bound control uses the same
            // instances. Each pairs an Execute method here with a Can… check that DelegateCommand
            // calls when a bound control asks. HelpCommand and
            // PrepareImportVoiceAnnouncementCommand get no check, so they are always enabled.
            CommandProxy.HelpCommand = new DelegateCommand(ShowHelpWindow);
            CommandProxy.CpsAboutCommand = new DelegateCommand(ShowAboutWindow, CanShowAboutWindow);
            CommandProxy.CpsSettingsCommand = new DelegateCommand(ShowCpsSettingsWindow, CanShowCpsSettingsWindow);
            // The generic form passes the command parameter, a module name string, to both
            // NavigateToMainModule and CanNavigateToMainModule.
            CommandProxy.NavigateToMainModuleCommand = new DelegateCommand<string>(NavigateToMainModule, CanNavigateToMainModule);
            CommandProxy.ShowCpsAppLicenseCommand = new DelegateCommand(ShowCpsAppLicense, CanShowCpsAppLicense);
            CommandProxy.ShowCpsPreSharedKeysCommand = new DelegateCommand(ShowCpsPreSharedKeys, CanShowCpsPreSharedKeys);
            CommandProxy.ShowSelectCpsPreSharedKeyCommand = new DelegateCommand(ShowSelectCpsPreSharedKey, CanShowSelectCpsPreSharedKey);
            CommandProxy.RecoverCpsAppLicensesCommand = new DelegateCommand(RecoverCpsAppLicenses, CanRecoverCpsAppLicenses);
            CommandProxy.ShowCpsQueryFeaturesCommand = new DelegateCommand(ShowCpsQueryFeatures, CanShowCpsQueryFeatures);
            CommandProxy.ShowCpsActivateDevicesCommand = new DelegateCommand(ShowCpsActivateDevices, CanShowCpsActivateDevices);
            CommandProxy.ShowCpsViewRegisteredDevicesCommand = new DelegateCommand(ShowCpsViewRegisteredDevices, CanShowCpsViewRegisteredDevices);
            CommandProxy.ShowCpsRegisterAppLicenseCommand = new DelegateCommand(ShowCpsRegisterAppLicense, CanShowCpsRegisterAppLicense);
            CommandProxy.PrepareImportVoiceAnnouncementCommand = new DelegateCommand(PrepareImportVoiceAnnouncement);
            CommandProxy.PrepareUpdateDeviceCommand = new DelegateCommand(PrepareUpdateDevice, CanPrepareUpdateDevice);
            CommandProxy.PrepareRecoverDeviceCommand = new DelegateCommand(PrepareRecoverDevice, CanPrepareRecoverDevice);
            CommandProxy.ShowCpsAddLicensingDevicesCommand = new DelegateCommand(ShowCpsAddLicensingDevices, CanShowCpsAddLicensingDevices);
            CommandProxy.ShowUpdateLogSettingCommand = new DelegateCommand(ShowUpdateLogSetting, CanShowUpdateLogSetting);
            CommandProxy.ShowProtectArchiveCommand = new DelegateCommand(ShowArchiveProtectionTool, CanShowArchiveProtectionTool);

            if (eventAggregator != null)
            {
                // The factory receives the same aggregator before any subscription is made.
                InteractionFactory.CreateInstance(eventAggregator);
                // Prism's default Subscribe overload runs each handler on the publisher's thread.
                // A handler that touches UI therefore needs its event published from the UI
                // thread, or must marshal itself, as OnShowSelectCpsPreSharedKeyDialogRequested
                // does.
                eventAggregator.GetEvent<ShowHelpWindowRequestedEvent>().Subscribe(OnShowHelpWindowRequested);
                eventAggregator.GetEvent<ShowCpsAboutViewRequestedEvent>().Subscribe(OnShowCpsAboutViewRequested);
                eventAggregator.GetEvent<ShowCpsSettingsViewRequestedEvent>().Subscribe(OnShowCpsSettingsViewRequested);
                eventAggregator.GetEvent<ShowNotificationDialogRequestedEvent>().Subscribe(OnShowNotificationDialogRequested);
                eventAggregator.GetEvent<ShowPasswordDialogRequestedEvent>().Subscribe(OnShowPasswordDialogRequested);
                eventAggregator.GetEvent<ShowProtectArchiveDialogRequestedEvent>().Subscribe(OnShowArchiveProtectionDialogRequested);
                eventAggregator.GetEvent<ShowCpsProgressViewRequestedEvent>().Subscribe(OnShowCpsProgressViewRequested);
                eventAggregator.GetEvent<ShowSelectDeviceDialogRequestedEvent>().Subscribe(OnShowSelectDeviceDialogRequested);
                eventAggregator.GetEvent<ShowCpsAppLicenseViewRequestedEvent>().Subscribe(OnShowCpsAppLicenseDialogRequested);
                eventAggregator.GetEvent<ShowCpsRegisterAppLicenseViewRequestedEvent>().Subscribe(OnShowCpsRegisterAppLicenseDialogRequested);
                eventAggregator.GetEvent<ShowCpsPreSharedKeysRequestedEvent>().Subscribe(OnShowCpsPreSharedKeysDialogRequested);
                eventAggregator.GetEvent<ShowSelectCpsPreSharedKeyRequestedEvent>().Subscribe(OnShowSelectCpsPreSharedKeyDialogRequested);
                // Event and handler names differ here and below: the Eid-named query events open
                // the query-features and registered-devices dialogs, so trace a dialog by its
                // event type.
                eventAggregator.GetEvent<ShowCpsQueryEidFeaturesViewRequestedEvent>().Subscribe(OnShowCpsQueryFeaturesDialogRequested);
                eventAggregator.GetEvent<ShowCpsSelectActivateDevicesViewRequestedEvent>().Subscribe(OnShowCpsActivateDevicesDialogRequested);
                // ShowCpsAddLicensingDevicesViewRequestedEvent goes to
                // OnShowSelectLicenseDevicesDialogRequested, which raises the license add-device
                // request.
                eventAggregator.GetEvent<ShowCpsAddLicensingDevicesViewRequestedEvent>().Subscribe(OnShowSelectLicenseDevicesDialogRequested);
                eventAggregator.GetEvent<ShowCpsAddRegisterDevicesViewRequestedEvent>().Subscribe(OnShowAddRegisterDevicesDialogRequested);
                eventAggregator.GetEvent<ShowCpsLicenseStatusViewRequestedEvent>().Subscribe(OnShowCpLicenseStatusDialogRequested);
                eventAggregator.GetEvent<ShowCpsQueryEidDevicesRequestedEvent>().Subscribe(OnShowCpsViewRegisteredDevicesDialogRequested);
                eventAggregator.GetEvent<ShowRadioIdentityRequestEvent>().Subscribe(OnShowRadioIdentityRequested);
                eventAggregator.GetEvent<ShowUpdateDeviceDialogRequestedEvent>().Subscribe(OnShowUpdateDeviceDialogRequested);
                eventAggregator.GetEvent<ShowCustomizedConfirmationDialogRequestedEvent>().Subscribe(OnShowCustomizedConfirmationDialogRequested);
                eventAggregator.GetEvent<ShowCpsReportsWindowRequestedEvent>().Subscribe(OnShowCpsReportsWindowRequested);
                eventAggregator.GetEvent<ShowUpdateLogSettingRequestedEvent>().Subscribe(OnShowUpdateLogSettingRequest);
                eventAggregator.GetEvent<ShowErrorMessageDialogRequestedEvent>().Subscribe(OnShowErrorMessageDialogRequested);
                eventAggregator.GetEvent<ShowArchivePasswordDialogRequestedEvent>().Subscribe(OnShowArchivePasswordViewDialogRequested);
                eventAggregator.GetEvent<ShowArchiveProtectionReminderDialogRequestedEvent>().Subscribe(OnShowArchiveProtectionReminderDialogRequested);
                eventAggregator.GetEvent<ShowValidatingLicenseAndFwDialogRequestedEvent>().Subscribe(OnShowValidatingLicenseAndFwDialogRequested);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Help path set from outside and read only by ShowHelpWindow. When it is null or empty,
        /// ShowHelpWindow falls back to the default help path.
        /// </summary>
        public string ActiveFieldUrl { get; set; }
        #endregion

        #region Interaction Requests
        // Notification Dialog
        public InteractionRequest<Notification> ShowNotificationDialogRequest { get; private set; }
        public InteractionRequest<CpsAboutViewModel> ShowCpsAboutViewRequest { get; private set; }
        public InteractionRequest<CpsSettingsViewModel> ShowCpsSettingsViewRequest { get; private set; }
        public InteractionRequest<PasswordViewModel> ShowPasswordViewRequest { get; private set; }
        public InteractionRequest<ArchiveProtectionToolViewModel> ShowArchiveProtectionToolViewRequest { get; private set; }
        // Cps Progress RequestedEvent
        public InteractionRequest<CpsProgressViewModel> ShowCpsProgressViewRequest { get; private set; }
        // Select Device Dialog
        public InteractionRequest<SelectDeviceViewModel> ShowSelectDeviceDialogRequest { get; private set; }
        // Cps App License Dialog
        public InteractionRequest<CpsAppLicenseViewModel> ShowCpsAppLicenseDialogRequest { get; private set; }
        // Cps Register App License Dialog
        public InteractionRequest<RegisterLicenseViewModel> ShowCpsRegisterAppLicenseDialogRequest { get; private set; }
        // Query Eid Features
        public InteractionRequest<QueryFeaturesViewModel> ShowCpsQueryFeaturesDialogRequest { get; private set; }
        // Activate Devices
        public InteractionRequest<ActivateDevicesViewModel> ShowCpsActivateDevicesDialogRequest { get; private set; }
        // Register Eid
        public InteractionRequest<RegisteredDevicesViewModel> ShowCpsViewRegisteredDevicesDialogRequest { get; private set; }
        // Eid Status
        public InteractionRequest<LicenseStatusViewModel> ShowCpsLicenseStatusDialogRequest { get; private set; }
        // License Add Devices Dialog
        public InteractionRequest<LicenseAddDeviceViewModel> ShowCpsLicenseAddDeviceDialogRequest { get; private set; }
        // Register Add Devices Dialog
        public InteractionRequest<AddRegisterDevicesViewModel> ShowCpsAddRegisterDeviceDialogRequest { get; private set; }
        // Radio Identity Dialog
        public InteractionRequest<RadioIdentityViewModel> ShowRadioIdentityDialogRequest { get; private set; }
        //Update Device
        public InteractionRequest<UpdateDeviceViewModel> ShowUpdateDeviceDialogRequest { get; private set; }
        //Customized Confirmation Dialog
        public InteractionRequest<CustomizedConfirmationViewModel> ShowCustomizedConfirmationDialogRequested { get; private set; }
        // Reports Window
        public InteractionRequest<Notification> ShowCpsReportsWindowRequest { get; private set; }
        // PreSharedKey
        public InteractionRequest<Notification> ShowCpsPreSharedKeysDialogRequest { get; private set; }
        // Set the PreShareKey before programming
        public InteractionRequest<Notification> ShowSelectCpsPreSharedKeyDialogRequest { get; private set; }
        // LogSetting Window
        public InteractionRequest<UpdateLogSettingViewModel> ShowUpdateLogSettingRequest { get; private set; }
        // Error Message
        public InteractionRequest<ErrorMessageViewModel> ShowErrorMessageRequest { get; private set; }        
        // Archive Password Dialog
        public InteractionRequest<ArchivePasswordViewModel> ShowArchivePasswordViewRequest { get; private set; }
        // Archive Protection Reminder Dialog
        public InteractionRequest<ArchiveProtectionReminderViewModel> ShowArchiveProtectionReminderViewRequest { get; private set; }
        // Validating License And Fw Dialog
        public InteractionRequest<ValidatingLicenseAndFwViewModel> ShowValidatingLicenseAndFwViewRequest { get; private set; }
        #endregion

        #region Commands
        /// <summary>
        /// A non-empty ActiveFieldUrl is used as is, without passing through GetHelpFilePath, while
        /// an empty one asks the local service for the default by passing null. Example:
        /// ActiveFieldUrl = "" gives GetHelpFilePath(null). If the resolved path is empty,
        /// OpenHelpDoc opens nothing.
        /// </summary>
        public void ShowHelpWindow()
        {
            string fieldPath = string.IsNullOrEmpty(ActiveFieldUrl) ? ServiceProxy.GetInstance().LocalService.GetHelpFilePath(null) : ActiveFieldUrl;
            OpenHelpDoc(fieldPath);
        }

        /// <summary>
        /// Each Show/Recover wrapper below follows the same pattern: run the matching
        /// CommandHandler command and hand any exception to ExceptionHandler.Receive, so a failure
        /// is handled here rather than propagating into the DelegateCommand that invoked it.
        /// </summary>
        public void ShowCpsAppLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsAppLicenseCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowCpsPreSharedKeys()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsPreSharedKeysCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowSelectCpsPreSharedKey()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowSelectCpsPreSharedKeyCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void RecoverCpsAppLicenses()
        {
            try
            {
                ServiceProxy.CommandHandler.RecoverCpsAppLicensesCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowCpsRegisterAppLicense()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsRegisterAppLicenseCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowCpsQueryFeatures()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsQueryFeaturesCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowCpsActivateDevices()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsActivateDevicesCommand.Execute();
            }
            catch (Exception ex)
            {
                // This catch uses the longer Receive overload, passing two flags and the
                // CommandProxy command that failed, as PrepareUpdateDevice and
                // PrepareRecoverDevice also do. The other wrappers pass only the exception.
                ExceptionHandler.Receive(ex, true, false, CommandProxy.ShowCpsActivateDevicesCommand);
            }
        }

        public void ShowCpsViewRegisteredDevices()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsViewRegisteredDevicesCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        public void ShowCpsAddLicensingDevices()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowCpsAddLicensingDevicesCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// The handler is cast to IArchivePasswordICommandImplementation to reach
        /// ShowProtectArchiveCommand. If it does not implement that interface, the cast throws
        /// InvalidCastException, which the catch here passes to ExceptionHandler.
        /// </summary>
        public void ShowArchiveProtectionTool()
        {
            try
            {
                ((IArchivePasswordICommandImplementation)ServiceProxy.CommandHandler).ShowProtectArchiveCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Private and reachable only through CommandProxy.ShowUpdateLogSettingCommand. It runs the
        /// handler's ShowUpdateLogSettingWindowCommand, whose name differs from the proxy
        /// command's.
        /// </summary>
        private void ShowUpdateLogSetting()
        {
            try
            {
                ServiceProxy.CommandHandler.ShowUpdateLogSettingWindowCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// This method and ShowCpsSettingsWindow have no try/catch, so an exception from the
        /// handler command reaches whoever executed the CommandProxy command.
        /// </summary>
        public void ShowAboutWindow()
        {
            ServiceProxy.CommandHandler.ShowCpsAboutDialogCommand.Execute();
        }

        public void ShowCpsSettingsWindow()
        {
            ServiceProxy.CommandHandler.ShowCpsSettingsDialogCommand.Execute();
        }

        /// <summary>
        /// Returns without touching the window when url is null or empty. Otherwise it reuses the
        /// open window or creates a new one, then navigates to url, shows the window and focuses
        /// it. Focus brings an already open window to the front.
        /// </summary>
        public void OpenHelpDoc(string url = null)
        {
            if (string.IsNullOrEmpty(url)) return;
            if (_helpWnd == null || _helpWnd.IsClosed)
            {
                _helpWnd = new RMHelpWindow();
            }
            // FlowDirection is set on every call, so a reused window follows a change of UI
            // culture. A right-to-left culture such as Arabic or Hebrew reports IsRightToLeft true
            // and gives RightToLeft.
            _helpWnd.FlowDirection = Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft
                ? System.Windows.FlowDirection.RightToLeft : System.Windows.FlowDirection.LeftToRight;
            _helpWnd.Go(url);
            // WindowStartupLocation only takes effect the first time a window is shown, so for an
            // already visible window this leaves its position unchanged.
            _helpWnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _helpWnd.Show();
            _helpWnd.Focus();
        }

        /// <summary>
        /// Publishes the module name, then re-raises CanExecuteChanged on the commands that depend
        /// on it. The re-query comes after Publish so that, with publisher-thread subscribers, it
        /// sees the state they leave behind.
        /// </summary>
        private void NavigateToMainModule(string mainModule)
        {
            EventAggregator.GetEvent<NavigateToMainModuleRequestedEvent>().Publish(mainModule);
            CheckCommandAvailabilitites();
        }

        /// <summary>
        /// Has no CanExecute check and no try/catch, so exceptions from the handler command reach
        /// the caller.
        /// </summary>
        private void PrepareImportVoiceAnnouncement()
        {
            ServiceProxy.CommandHandler.PrepareImportVoiceAnnouncementCommand.Execute();
        }

        /// <summary>
        /// Failures are reported with PrepareUpdateDeviceCommand attached, through the same Receive
        /// overload that ShowCpsActivateDevices uses.
        /// </summary>
        private void PrepareUpdateDevice()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareUpdateDeviceCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, CommandProxy.PrepareUpdateDeviceCommand);
            }
        }

        /// <summary>
        /// Same pattern as PrepareUpdateDevice, reporting failures with PrepareRecoverDeviceCommand
        /// attached.
        /// </summary>
        private void PrepareRecoverDevice()
        {
            try
            {
                ServiceProxy.CommandHandler.PrepareRecoverDeviceCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true, false, CommandProxy.PrepareRecoverDeviceCommand);
            }
        }

        #endregion

        #region Command Availabilitites
        /// <summary>
        /// Each Can… method asks the matching CommandHandler command for CanExecute, so
        /// availability is decided by the handler. A bound control only re-queries when
        /// CanExecuteChanged is raised on its CommandProxy command, which in this class happens
        /// only in CheckCommandAvailabilitites.
        /// </summary>
        public bool CanShowCpsAppLicense()
        {
            return ServiceProxy.CommandHandler.ShowCpsAppLicenseCommand.CanExecute();
        }
        public bool CanRecoverCpsAppLicenses()
        {
            return ServiceProxy.CommandHandler.RecoverCpsAppLicensesCommand.CanExecute();
        }
        public bool CanShowCpsRegisterAppLicense()
        {
            return ServiceProxy.CommandHandler.ShowCpsRegisterAppLicenseCommand.CanExecute();
        }
        public bool CanShowCpsQueryFeatures()
        {
            return ServiceProxy.CommandHandler.ShowCpsQueryFeaturesCommand.CanExecute();
        }
        public bool CanShowCpsActivateDevices()
        {
            return ServiceProxy.CommandHandler.ShowCpsActivateDevicesCommand.CanExecute();
        }
        public bool CanShowCpsPreSharedKeys()
        {
            return ServiceProxy.CommandHandler.ShowCpsPreSharedKeysCommand.CanExecute();
        }

        public bool CanShowSelectCpsPreSharedKey()
        {
            return ServiceProxy.CommandHandler.ShowSelectCpsPreSharedKeyCommand.CanExecute();
        }

        public bool CanShowCpsViewRegisteredDevices()
        {
            return ServiceProxy.CommandHandler.ShowCpsViewRegisteredDevicesCommand.CanExecute();
        }

        public bool CanShowCpsAddLicensingDevices()
        {
            return ServiceProxy.CommandHandler.ShowCpsAddLicensingDevicesCommand.CanExecute();
        }

        /// <summary>
        /// Uses the same cast as ShowArchiveProtectionTool but has no catch. If the handler lacks
        /// the interface, the InvalidCastException goes to the code querying CanExecute.
        /// </summary>
        public bool CanShowArchiveProtectionTool()
        {
            return ((IArchivePasswordICommandImplementation)ServiceProxy.CommandHandler).ShowProtectArchiveCommand.CanExecute();
        }

        public bool CanShowUpdateLogSetting()
        {
            return ServiceProxy.CommandHandler.ShowUpdateLogSettingWindowCommand.CanExecute();
        }

        public bool CanShowAboutWindow()
        {
            return ServiceProxy.CommandHandler.ShowCpsAboutDialogCommand.CanExecute();
        }

        public bool CanShowCpsSettingsWindow()
        {
            return ServiceProxy.CommandHandler.ShowCpsSettingsDialogCommand.CanExecute();
        }

        /// <summary>
        /// PrepareCloseArchiveCommand and PrepareReportsCommand are not bound in this constructor.
        /// This method only raises CanExecuteChanged on them, so their bound controls call
        /// CanExecute again after navigation.
        /// </summary>
        private void CheckCommandAvailabilitites()
        {
            // Checks availabilities of commands which have notifications.
            CommandProxy.PrepareCloseArchiveCommand.RaiseCanExecuteChanged();
            CommandProxy.PrepareReportsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Enabled only when ModuleNames.IsModuleNameMatched accepts the requested name for
        /// RuntimeInfo.PACIdentifier. A false result keeps the navigation command disabled for that
        /// parameter.
        /// </summary>
        private bool CanNavigateToMainModule(string mainMudule)
        {
            return ModuleNames.IsModuleNameMatched(mainMudule, RuntimeInfo.PACIdentifier);
        }

        private bool CanPrepareUpdateDevice()
        {
            return ServiceProxy.CommandHandler.PrepareUpdateDeviceCommand.CanExecute();
        }

        private bool CanPrepareRecoverDevice()
        {
            return ServiceProxy.CommandHandler.PrepareRecoverDeviceCommand.CanExecute();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Unlike ShowHelpWindow, the event's fieldPath is always resolved through GetHelpFilePath,
        /// even when it is null. An empty result makes OpenHelpDoc return without opening anything.
        /// </summary>
        private void OnShowHelpWindowRequested(string fieldPath)
        {
            string url = ServiceProxy.GetInstance().LocalService.GetHelpFilePath(fieldPath);
            OpenHelpDoc(url);
        }

        // Handle ShowNotificationDialogRequest
        private void OnShowNotificationDialogRequested(Notification notification)
        {
            this.ShowNotificationDialogRequest.Raise(notification);
        }

        // Handle ShowCpsAboutViewRequestedEvent
        private void OnShowCpsAboutViewRequested(object o)
        {
            // A new view model is built on every request, so dialog state does not carry over
            // between openings. The title comes from the resource table.
            this.ShowCpsAboutViewRequest.Raise(new CpsAboutViewModel(EventAggregator, ServiceProxy.CommandHandler)
            {
                Title = Resources.CPS2_About_Title
            });
        }

        //Handle Cps Settings
        private void OnShowCpsSettingsViewRequested(CpsSettingsContext cpsSettingsContext)
        {
            // The context from the event is passed unchanged to the settings view model.
            this.ShowCpsSettingsViewRequest.Raise(new CpsSettingsViewModel(EventAggregator, ServiceProxy.CommandHandler, cpsSettingsContext)
            {
                Title = Resources.CPS2_Settings_Title
            });
        }

        //Handle Cps Pre-Shared Keys 
        private void OnShowCpsPreSharedKeysDialogRequested(string obj)
        {
            this.ShowCpsPreSharedKeysDialogRequest.Raise(new PreSharedKeysViewModel(EventAggregator, ServiceProxy.CommandHandler)
            {
                Title = Resources.CPS2_PreSharedKeys
            });

        }

        //Handle Cps Set Pre-Shared Keys 
        private void OnShowSelectCpsPreSharedKeyDialogRequested(CpsSelectPreSharedKeyContext cpsSelectPreSharedKeyContext)
        {
            // InvokeAsync queues the raise on the application's UI dispatcher and returns at once.
            // This lets the handler work when the event is published from a background thread, and
            // it means the dialog is not yet open when this handler returns.
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                this.ShowSelectCpsPreSharedKeyDialogRequest.Raise(new SelectPreSharedKeyViewModel(EventAggregator, ServiceProxy.CommandHandler, cpsSelectPreSharedKeyContext)
                {
                    Title = Resources.CPS2_SelectPreSharedKey
                });
            });

        }

        //Handle Password Dialog request
        private void OnShowPasswordDialogRequested(PasswordContext passwordContext)
        {
            this.ShowPasswordViewRequest.Raise(new PasswordViewModel(EventAggregator, ServiceProxy.CommandHandler, passwordContext)
            {
                Title = Resources.General_Password
            });
        }

        private void OnShowArchiveProtectionDialogRequested(ProtectArchiveContext archiveProtectionToolContext)
        {
            this.ShowArchiveProtectionToolViewRequest.Raise(new ArchiveProtectionToolViewModel(EventAggregator, ServiceProxy.CommandHandler, archiveProtectionToolContext)
            {
                Title = Resources.CPS2_Menu_Tools_Protect_Archive
            });
        }

        // Handle Cps Progress RequestedEvent
        private void OnShowCpsProgressViewRequested(CpsProgressContext cpsProgressContext)
        {
            // No Title is set here, so the progress view model takes everything it shows from its
            // context.
            this.ShowCpsProgressViewRequest.Raise(new CpsProgressViewModel(EventAggregator, ServiceProxy.CommandHandler, cpsProgressContext));
        }

        // Handle ShowSelectDeviceRequestedEvent
        private void OnShowSelectDeviceDialogRequested(SelectDeviceContext context)
        {
            // Title is read from the context, so a null context throws NullReferenceException here
            // before any dialog opens. The same holds for the other handlers below that copy
            // context.Title.
            this.ShowSelectDeviceDialogRequest.Raise(new SelectDeviceViewModel(this.EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = context.Title
            });
        }

        private void OnShowRadioIdentityRequested(ProgramDeviceContext context)
        {
            // Built without the command handler, unlike most dialogs raised here.
            this.ShowRadioIdentityDialogRequest.Raise(new RadioIdentityViewModel(this.EventAggregator, context));
        }

        // Handle Cps App License RequestEvent
        private void OnShowCpsAppLicenseDialogRequested(object o)
        {
            // Also receives the local service, which none of the other license dialogs here are
            // given.
            this.ShowCpsAppLicenseDialogRequest.Raise(new CpsAppLicenseViewModel(EventAggregator, ServiceProxy.LocalService, ServiceProxy.CommandHandler)
            {
                Title = Resources.CPS2_View_App_Licenses_Title
            });
        }

        // Handle Cps Register App RequestEvent
        private void OnShowCpsRegisterAppLicenseDialogRequested(RegisterApplicationLicenseContext context)
        {
            this.ShowCpsRegisterAppLicenseDialogRequest.Raise(new RegisterLicenseViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = Resources.CPS2_Register_App_Licenses_Title
            });
        }

        private void OnShowCpsQueryFeaturesDialogRequested(CpsDeviceLicenseContextBase context)
        {
            this.ShowCpsQueryFeaturesDialogRequest.Raise(new QueryFeaturesViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = Resources.CPS2_Register_Device_Licenses_Title
            });
        }

        private void OnShowCpsActivateDevicesDialogRequested(CpsActivateRadioLicenseContext context)
        {
            this.ShowCpsActivateDevicesDialogRequest.Raise(new ActivateDevicesViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = Resources.CPS2_Activate_Device_Licenses_Title
            });
        }

        private void OnShowCpsViewRegisteredDevicesDialogRequested(CpsDeviceLicenseContextBase context)
        {
            this.ShowCpsViewRegisteredDevicesDialogRequest.Raise(new RegisteredDevicesViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = Resources.CPS2_Registered_Devices_Title
            });
        }

        private void OnShowCpLicenseStatusDialogRequested(CpsDeviceLicenseContextBase context)
        {
            this.ShowCpsLicenseStatusDialogRequest.Raise(new LicenseStatusViewModel(EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = context.Title
            });
        }

        // Handle ShowCpsAddLicensingDevicesViewRequestedEvent
        private void OnShowSelectLicenseDevicesDialogRequested(CpsDeviceLicenseContextBase contextBase)
        {
            this.ShowCpsLicenseAddDeviceDialogRequest.Raise(new LicenseAddDeviceViewModel(EventAggregator, ServiceProxy.CommandHandler, contextBase)
            {
                Title = contextBase.Title
            });
        }
        private void OnShowAddRegisterDevicesDialogRequested(CpsRegisterRadioLicenseContext contextBase)
        {
            this.ShowCpsAddRegisterDeviceDialogRequest.Raise(new AddRegisterDevicesViewModel(EventAggregator, ServiceProxy.CommandHandler, contextBase)
            {
                Title = contextBase.Title
            });
        }
        /// <summary>
        /// The title comes from the update context, not from the resource table.
        /// </summary>
        private void OnShowUpdateDeviceDialogRequested(UpdateDeviceContext context)
        {
            this.ShowUpdateDeviceDialogRequest.Raise(new UpdateDeviceViewModel(this.EventAggregator, ServiceProxy.CommandHandler, context)
            {
                Title = context.Title
            });
        }
        private void OnShowCustomizedConfirmationDialogRequested(CustomizedConfirmationContext confirmationContext)
        {
            // As with the progress dialog, no Title is set, and the confirmation view model
            // receives the whole context.
            this.ShowCustomizedConfirmationDialogRequested.Raise(new CustomizedConfirmationViewModel(this.EventAggregator, ServiceProxy.CommandHandler, confirmationContext));
        }

        // Handle ShowCpsReportsWindowRequested
        private void OnShowCpsReportsWindowRequested(CpsReportsContext cpsReportsContext)
        {
            // ActiveMainView is switched to "R_ReportsView" only while Raise runs, then restored.
            // Code that reads RuntimeInfo.ActiveMainView during the raise sees the reports view.
            // For example, if a view named "Main" was active, a read during Raise gives
            // "R_ReportsView" and a read afterwards gives "Main" again.
            string prevMainView = RuntimeInfo.ActiveMainView;
            RuntimeInfo.ActiveMainView = "R_ReportsView";
            this.ShowCpsReportsWindowRequest.Raise(new Notification
            {
                Title = Resources.CPS2_Reports_Title
            });
            RuntimeInfo.ActiveMainView = prevMainView;
        }

        // Handle CpsLogSettingEvent
        private void OnShowUpdateLogSettingRequest(object o)
        {
            // A fresh LogSetting is built on each request, with the hide-dialog box unchecked and
            // no restart option, so choices from an earlier opening are not carried into the next
            // one.
            LogSetting logSetting = new LogSetting
                {
                    HideDialogChecked = false,
                    RestartOption = RestartOptions.None
                };
            this.ShowUpdateLogSettingRequest.Raise(new UpdateLogSettingViewModel(EventAggregator, ServiceProxy.CommandHandler, logSetting)
            {
                Title = Resources.CPS2_LogSetting
            });
        }

        // Handle ShowErrorMessageDialogRequestedEvent
        private void OnShowErrorMessageDialogRequested(ErrorMessageContext errorMessageContext)
        {
            this.ShowErrorMessageRequest.Raise(new ErrorMessageViewModel(EventAggregator, ServiceProxy.CommandHandler, errorMessageContext)
            {
                Title = Resources.RMC_Title_Error
            });
        }

        // Handle ShowArchivePasswordDialogRequestedEvent
        private void OnShowArchivePasswordViewDialogRequested(ArchivePasswordContext archivePasswordContext)
        {
            this.ShowArchivePasswordViewRequest.Raise(new ArchivePasswordViewModel(EventAggregator, ServiceProxy.CommandHandler, archivePasswordContext)
            {
                Title = Resources.ArchivePassword
            });
        }

        private void OnShowArchiveProtectionReminderDialogRequested(ArchiveProtectionReminderContext archivePasswordContext)
        {
            this.ShowArchiveProtectionReminderViewRequest.Raise(new ArchiveProtectionReminderViewModel(EventAggregator, ServiceProxy.CommandHandler, archivePasswordContext)
            {
                Title = Resources.CPS2_ArchiveProtection_ReminderTitle
            });
        }

        // Handle ShowValidatingLicenseAndFwDialogRequestedEvent
        private void OnShowValidatingLicenseAndFwDialogRequested(ValidatingLicenseAndFwContext context)
        {
            // Gets only the aggregator and context, not the command handler, and uses the generic
            // confirmation title.
            this.ShowValidatingLicenseAndFwViewRequest.Raise(new ValidatingLicenseAndFwViewModel(EventAggregator, context)
            {
                Title = Resources.RMC_Confirmation
            });
        }
        #endregion

        #region StartUp-ClosingWindow Related
        /// <summary>
        /// Returns true when closing should be canceled. The one-element list is a mutable flag
        /// shared with every subscriber of ActiveMainModuleChangingEvent, and any of them can set
        /// element 0 to true to veto. With no subscribers, or none that change it, element 0 stays
        /// false and the window may close. The value is read when Publish returns, so only
        /// subscribers that have run by then count.
        /// </summary>
        public bool OnClosingWindow()
        {
            List<bool> isCanceled = new List<bool> { false };
            EventAggregator.GetEvent<ActiveMainModuleChangingEvent>().Publish(isCanceled);
            return isCanceled[0];
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Calls Dispose(true) for an explicit dispose, then suppresses finalization so the
        /// finalizer does not also run a Dispose(false) pass.
        /// </summary>
        public void Dispose()
        {
            //Since this class does allow inheritance, a public non-virtual Dispose() method for the type Dispose should call the protected Dispose() method,
            //ensure that the type cannot be overridden,and suppress garbage collection.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases nothing in this class. A derived class overrides it, where disposing is true
        /// for an explicit Dispose and false when called from the finalizer, in which case managed
        /// objects must not be touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~CpsMainViewModel()
        {
            this.Dispose(false);
        }

        #endregion
    }
}
