/*
 * Backs a settings popup by sending each user action to the command of the same name on the shared
 * command handler, passing the SettingsContext or one part of it, and closing the window when that
 * call succeeds. Errors are not rethrown; they are turned into text in
 * SettingsContext.ExceptionMessage, which the view can show while the window stays open. The
 * constructor attaches one handler to the context and to each of its sub-objects, and that handler
 * clears stale error text, reloads database size and roles when IsConnected changes, and makes the
 * save and change commands re-check whether they can run. A static callback lets a view clear its
 * password fields after a password change and on every close. IsSaved records a successful
 * SaveSettings so that closing the window can mark the session as cancelled otherwise.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// View Model of Settings View
    /// </summary>
    public class SettingsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// Signature of the callback kept in RaiseCleanPasswordEvt; each time it is invoked it
        /// receives a new, empty EventArgs.
        /// </summary>
        public delegate void CleanPasswordEvt(EventArgs e);

        #region Fields

        /// <summary>
        /// Holds the last integer published through FeatureTypeRequestedEvent;
        /// OnFeatureTypeRequested is the only code that writes it.
        /// </summary>
        private int featureType;

        /// <summary>
        /// Set only by a SaveSettings call that reports success, and never reset to false
        /// afterwards; OnWindowClosed reads it to decide whether to set RuntimeInfo.IsCancelled.
        /// </summary>
        private bool IsSaved;

        #endregion

        #region Constructors

        /// <summary>
        /// Intialize the instance of Settingsviewmodel
        /// </summary>
        /// <param name="eventAggregator">eventAggregator instance</param>
        /// <param name="commandHandler">command handler instance</param>
        /// <param name="settingsContext">settingscontext instance</param>
        public SettingsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SettingsContext settingsContext)
            : base(eventAggregator, commandHandler)
        {
            // Stored before the subscriptions below, because the handler and every can-execute
            // check read this.SettingsContext.
            this.SettingsContext = settingsContext;

            // The same handler is attached to the context and to each sub-object, so an edit to
            // any nested field, such as a DealerInfo value, clears the error text and re-checks
            // the commands just as a top-level change does.
            this.SettingsContext.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.Connection.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.Language.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.ButtonBarMode.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.DealerInfo.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.DBSizeInfo.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.RMUserPassword.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.HiddenMessage.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.LogSetting.PropertyChanged += this.SettingsContext_PropertyChanged;

            // Each can-execute predicate asks the handler's command of the same name, so the rules
            // for when an action is allowed are kept in the command handler and this class only
            // passes them on.
            this.RecoverApplicationLicensesCommand = new DelegateCommand(this.RecoverApplicationLicenses, this.CanRecoverApplicationLicenses);
            this.RecoverRadioLicensesCommand = new DelegateCommand(this.RecoverRadioLicenses, this.CanRecoverRadioLicenses);
            this.RecoverCMSCLicensesCommand = new DelegateCommand(this.RecoverCMSCLicenses, this.CanRecoverCMSCLicenses);
            this.SaveSettingsCommand = new DelegateCommand(this.SaveSettings, this.CanSaveSettings);
            this.ChangeRMUserPasswordCommand = new DelegateCommand(this.ChangeRMUserPassword, this.CanChangeRMUserPassword);
            this.ChangeRMAppLanguageCommand = new DelegateCommand(this.ChangeRMAppLanguage, this.CanChangeRMUserLanguages);
            this.ChangeRMAppButtonBarModeCommand = new DelegateCommand(this.ChangeRMAppButtonBarMode, this.CanChangeRMAppButtonBarMode);
            this.SaveDealerInfoCommand = new DelegateCommand(this.SaveDealerInfo, this.CanSaveDealerInfo);
            this.SaveHiddenMessageCommand = new DelegateCommand(this.SaveHiddenMessage, this.CanSaveHiddenMessage);
            this.UpdateLoggingSetting = new DelegateCommand(this.UpdateLogSetting, this.CanUpdateLogSetting);

            // The published integer is stored in featureType by OnFeatureTypeRequested.
            eventAggregator.GetEvent<FeatureTypeRequestedEvent>().Subscribe(this.OnFeatureTypeRequested);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets SettingsContext property
        /// </summary>
        public SettingsContext SettingsContext { get; private set; }

        /// <summary>
        /// Raise event to clean password in Setting view
        /// </summary>
        public static CleanPasswordEvt RaiseCleanPasswordEvt { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets CancelCommand property
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets RecoverApplicationLicensesCommand property
        /// </summary>
        public DelegateCommand RecoverApplicationLicensesCommand { get; private set; }

        /// <summary>
        /// Gets RecoverRadioLicensesCommand property
        /// </summary>
        public DelegateCommand RecoverRadioLicensesCommand { get; private set; }

        /// <summary>
        /// Gets RecoverCMSCLicensesCommand property
        /// </summary>
        public DelegateCommand RecoverCMSCLicensesCommand { get; private set; }

        /// <summary>
        /// Gets SaveSettingsCommand property
        /// </summary>
        public DelegateCommand SaveSettingsCommand { get; private set; }

        /// <summary>
        /// Gets ChangeRMUserPasswordCommand property
        /// </summary>
        public DelegateCommand ChangeRMUserPasswordCommand { get; private set; }

        /// <summary>
        /// Gets ChangeRMAppLanguageCommand property
        /// </summary>
        public DelegateCommand ChangeRMAppLanguageCommand { get; private set; }

        /// <summary>
        /// Gets ChangeRMAppButtonBarModeCommand property
        /// </summary>
        public DelegateCommand ChangeRMAppButtonBarModeCommand { get; private set; }

        /// <summary>
        /// Gets SaveDealerInfoCommand property
        /// </summary>
        public DelegateCommand SaveDealerInfoCommand { get; private set; }

        /// <summary>
        /// Gets SaveHiddenMessageCommand property
        /// </summary>
        public DelegateCommand SaveHiddenMessageCommand { get; private set; }

        /// <summary>
        /// Gets UpdateLoggingSetting property
        /// </summary>
        public DelegateCommand UpdateLoggingSetting { get; }

        #endregion

        #region Licenses

        /// <summary>
        /// Recover licenses
        /// </summary>
        private void RecoverApplicationLicenses()
        {
            // No result is checked and there is no catch here, so the popup closes unless Execute
            // throws, in which case the exception goes to the caller.
            this.CommandHandler.RecoverApplicationLicensesCommand.Execute();

            this.CloseCommand.Execute();
        }

        /// <summary>
        /// Follows the same steps as RecoverApplicationLicenses, but through the radio license
        /// command.
        /// </summary>
        private void RecoverRadioLicenses()
        {
            this.CommandHandler.RecoverRadioLicensesCommand.Execute();

            this.CloseCommand.Execute();
        }

        /// <summary>
        /// Follows the same steps as RecoverApplicationLicenses, but through the CMSC license
        /// command.
        /// </summary>
        private void RecoverCMSCLicenses()
        {
            this.CommandHandler.RecoverCMSCLicensesCommand.Execute();

            this.CloseCommand.Execute();
        }

        #endregion

        #region Local Settings

        /// <summary>
        /// Save settings
        /// </summary>
        private void SaveSettings()
        {
            // Starts as false so that if Execute throws before the assignment, the finally block
            // leaves the window open and the catch has already set the error text.
            bool isSaveSuccess = false;
            try
            {
                // Execute returns object, so the result is unboxed to bool; a null or non-bool
                // result throws here and is reported through the catch, just like a failure inside
                // the command.
                isSaveSuccess = (bool)this.CommandHandler.SaveSettingsCommand.Execute(this.SettingsContext);
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
            finally
            {
                // The popup closes only on a reported success; a false result or an exception
                // leaves it open so the user can correct the input.
                if (isSaveSuccess == true)
                {
                    // Set before the close so that OnWindowClosed, if it runs as part of closing,
                    // sees the save and does not set RuntimeInfo.IsCancelled.
                    this.IsSaved = true;
                    this.CloseCommand.Execute();
                }
            }
        }

        /// <summary>
        /// Save dealer info
        /// </summary>
        private void SaveDealerInfo()
        {
            try
            {
                // The command returns nothing to check, so reaching the next line without an
                // exception counts as success.
                this.CommandHandler.SaveDealerInfoCommand.Execute(this.SettingsContext);

                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                // The window stays open, and the error text becomes visible through the bound
                // context.
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Save hidden message
        /// </summary>
        private void SaveHiddenMessage()
        {
            try
            {
                // Like SaveDealerInfo, success here means only that Execute did not throw.
                this.CommandHandler.SaveHiddenMessageCommand.Execute(this.SettingsContext);

                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Change password for local setting
        /// </summary>
        private void ChangeRMUserPassword()
        {
            try
            {
                // The unboxed result decides the outcome: true clears the password fields, clears
                // the error text and closes; false does nothing more, so the window stays open
                // with whatever message the command left.
                if ((bool)this.CommandHandler.ChangeRMUserPasswordCommand.Execute(this.SettingsContext))
                {
                    // The callback is static and optional; with no view registered, the password
                    // change still completes and the window closes.
                    if (RaiseCleanPasswordEvt != null)
                    {
                        EventArgs e = new EventArgs();
                        RaiseCleanPasswordEvt(e);
                    }

                    // Clears a message left by an earlier failed attempt before the popup closes.
                    this.SettingsContext.ExceptionMessage = string.Empty;

                    this.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Change language settings
        /// </summary>
        private void ChangeRMAppLanguage()
        {
            try
            {
                // Same pattern as the password change, but without clearing password fields.
                if ((bool)this.CommandHandler.ChangeRMAppLanguageCommand.Execute(this.SettingsContext))
                {
                    this.SettingsContext.ExceptionMessage = string.Empty;

                    this.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Change ButtonBarMode settings
        /// </summary>
        private void ChangeRMAppButtonBarMode()
        {
            try
            {
                // Same pattern as the language change.
                if ((bool)this.CommandHandler.ChangeRMAppButtonBarModeCommand.Execute(this.SettingsContext))
                {
                    this.SettingsContext.ExceptionMessage = string.Empty;

                    this.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Get database size summary
        /// </summary>
        public void GetDatabaseSizeSummary()
        {
            try
            {
                // Asks the server only while connected; otherwise there is nothing to query.
                if (RuntimeInfo.IsConnected)
                {
                    // The result is cast to DatabaseSizeSummary; a null result throws when its
                    // members are read, and the catch below handles that as a failure.
                    DatabaseSizeSummary sizeSummary = (DatabaseSizeSummary)this.CommandHandler.GetDatabaseSizeSummaryCommand.Execute(this.SettingsContext);

                    this.SettingsContext.DBSizeInfo.DBSize = sizeSummary.AllOccupy;
                    this.SettingsContext.DBSizeInfo.SetSize = sizeSummary.OccupiedBySets;
                    this.SettingsContext.DBSizeInfo.NumberOfSets = sizeSummary.RowCountOfSets;
                }
                else
                {
                    // -1 in all three figures marks them as unavailable, not as an empty database.
                    this.SettingsContext.DBSizeInfo.DBSize = -1;
                    this.SettingsContext.DBSizeInfo.SetSize = -1;
                    this.SettingsContext.DBSizeInfo.NumberOfSets = -1;
                }
            }
            catch (Exception ex)
            {
                // The same -1 values as the disconnected case, so a failed query and no connection
                // look alike in the figures, and the reason is given in ExceptionMessage.
                this.SettingsContext.DBSizeInfo.DBSize = -1;
                this.SettingsContext.DBSizeInfo.SetSize = -1;
                this.SettingsContext.DBSizeInfo.NumberOfSets = -1;
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void UpdateLogSetting()
        {
            try
            {
                // Only LogSetting is passed, matching what CanUpdateLogSetting hands to the same
                // command.
                this.CommandHandler.UpdateLogSettingCommand.Execute(this.SettingsContext.LogSetting);

                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        #endregion

        #region RolePermission

        /// <summary>
        /// Public so it can be called from outside this class; the property-change handler also
        /// calls it each time IsConnected changes.
        /// </summary>
        public void GetRolesForCurrentUser()
        {
            try
            {
                if (RuntimeInfo.IsConnected)
                {
                    // The roles are joined one per line, so {"Admin", "Viewer"} becomes
                    // "Admin\nViewer"; an empty array gives an empty string, and a null result
                    // throws in String.Join and ends up in the catch as NA.
                    string[] roles = (string[])this.CommandHandler.GetRolesForCurrentUserCommand.Execute(this.SettingsContext.RoleSetting);
                    SettingsContext.RoleSetting.UserRoles = String.Join("\n", roles);
                }
                else
                {
                    // The NA resource text is shown in place of roles while disconnected.
                    SettingsContext.RoleSetting.UserRoles = Resources.NA;
                }
               
            }
            catch (Exception ex)
            {
                // On failure the roles show NA as if disconnected, and the error text is set as
                // well.
                SettingsContext.RoleSetting.UserRoles = Resources.NA;
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Update IsCancelled to true when the window is closed without clicking save button
        /// </summary>
        protected override void OnWindowClosed()
        {
            // Closing without a successful save sets the global RuntimeInfo.IsCancelled flag;
            // nothing in this class sets it back to false.
            if (!this.IsSaved)
            {
                RuntimeInfo.IsCancelled = true;
            }

            // Password fields are cleared on every close, whether or not anything was saved.
            if (RaiseCleanPasswordEvt != null)
            {
                EventArgs e = new EventArgs();
                RaiseCleanPasswordEvt(e);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Unboxes the handler's CanExecute result; the three license checks take no argument,
        /// unlike the checks that follow.
        /// </summary>
        private bool CanRecoverApplicationLicenses()
        {
            return (bool)(this.CommandHandler.RecoverApplicationLicensesCommand.CanExecute());
        }

        private bool CanRecoverRadioLicenses()
        {
            return (bool)(this.CommandHandler.RecoverRadioLicensesCommand.CanExecute());
        }

        private bool CanRecoverCMSCLicenses()
        {
            return (bool)(this.CommandHandler.RecoverCMSCLicensesCommand.CanExecute());
        }

        /// <summary>
        /// Receives the whole context, so the handler's rules can look at any setting.
        /// </summary>
        private bool CanSaveSettings()
        {
            return (bool)(this.CommandHandler.SaveSettingsCommand.CanExecute(this.SettingsContext));
        }

        private bool CanSaveDealerInfo()
        {
            return (bool)(this.CommandHandler.SaveDealerInfoCommand.CanExecute(this.SettingsContext));
        }

        private bool CanChangeRMUserPassword()
        {
            return (bool)(this.CommandHandler.ChangeRMUserPasswordCommand.CanExecute(this.SettingsContext));
        }

        private bool CanChangeRMUserLanguages()
        {
            return (bool)(this.CommandHandler.ChangeRMAppLanguageCommand.CanExecute(this.SettingsContext));
        }

        private bool CanChangeRMAppButtonBarMode()
        {
            return (bool)(this.CommandHandler.ChangeRMAppButtonBarModeCommand.CanExecute(this.SettingsContext));
        }

        private bool CanSaveHiddenMessage()
        {
            return (bool)(this.CommandHandler.SaveHiddenMessageCommand.CanExecute(this.SettingsContext));
        }

        private bool CanUpdateLogSetting()
        {
            return (bool)this.CommandHandler.UpdateLogSettingCommand.CanExecute(this.SettingsContext.LogSetting);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Settings context property changed
        /// </summary>
        /// <param name="sender">NotificationObject instance</param>
        /// <param name="e">PropertyChangedEventArgs instance</param>
        void SettingsContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This handler writes ExceptionMessage itself further down, so ignoring changes to it
            // keeps the handler from calling itself again for its own write.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // A connection change reloads the database figures and the user's roles before the
            // error text is cleared and the commands are re-checked.
            if (e.PropertyName == "IsConnected")
            {
                this.GetDatabaseSizeSummary();
                this.GetRolesForCurrentUser();
            }

            // Any other edit removes a stale error, on the basis that the user has changed the
            // input that caused it.
            this.SettingsContext.ExceptionMessage = string.Empty;

            // Only the commands whose checks read the context are re-checked here; the three
            // license recovery commands are not.
            this.SaveSettingsCommand.RaiseCanExecuteChanged();
            this.ChangeRMAppLanguageCommand.RaiseCanExecuteChanged();
            this.ChangeRMAppButtonBarModeCommand.RaiseCanExecuteChanged();
            this.SaveDealerInfoCommand.RaiseCanExecuteChanged();
            this.ChangeRMUserPasswordCommand.RaiseCanExecuteChanged();
            this.SaveHiddenMessageCommand.RaiseCanExecuteChanged();
            this.UpdateLoggingSetting.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// Handler for FeatureTypeRequestedEvent; it stores the published value and does nothing
        /// else.
        /// </summary>
        void OnFeatureTypeRequested(int ftype)
        {
            this.featureType = ftype;
        }
    }
}
