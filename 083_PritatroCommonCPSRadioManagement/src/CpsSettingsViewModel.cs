/*
 * Serves a settings popup by exposing one DelegateCommand per settings action and forwarding both
 * execution and the can-execute checks to the matching command on the inherited CommandHandler. It
 * passes the shared SettingsContext, or one part of it, as the argument. Apart from the three
 * license recovery actions, each action catches failures and stores them in
 * SettingsContext.ExceptionMessage through ExceptionHandler.Receive, and a successful action
 * closes the popup through CloseCommand. Any change in the context or its parts clears that
 * message and makes the editing commands re-query CanExecute, so bound buttons enable and disable
 * as the user edits.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// CommandHandler and CloseCommand, which every action below uses, are not declared here and
    /// come from PopoupViewModelBase.
    /// </summary>
    public class CpsSettingsViewModel : PopoupViewModelBase
    {
        #region field
        /// <summary>
        /// Read once at construction and never refreshed, so it reflects the dialog visibility
        /// settings as they stood when this view model was built.
        /// </summary>
        private readonly IEnumerable<DialogVisibility> initDialogVisiblity;
        #endregion field

        #region Constructor
        public CpsSettingsViewModel(IEventAggregator eventAggregator,
            ICommandHandler commandHandler,
            CpsSettingsContext cpsSettingsContext)
            : base(eventAggregator, commandHandler)
        {
            this.SettingsContext = cpsSettingsContext;
            // Every part of the context must be non-null when the context is passed in, or these
            // subscriptions throw. All of them feed the one handler at the bottom of the class.
            this.SettingsContext.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.Language.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.ButtonBarMode.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.HiddenMessage.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.DealerInfo.PropertyChanged += this.SettingsContext_PropertyChanged;
            // Dialogs raises ListChanged rather than PropertyChanged, so the lambda adapts the
            // event under the name "Dialogs". Edits to list items therefore also clear the error
            // and re-query the commands.
            this.SettingsContext.Dialogs.ListChanged += (obj, e) => { this.SettingsContext_PropertyChanged(obj, new System.ComponentModel.PropertyChangedEventArgs("Dialogs")); };
            this.SettingsContext.LogSetting.PropertyChanged += this.SettingsContext_PropertyChanged;
            this.SettingsContext.SecureKeySettings.PropertyChanged += this.SettingsContext_PropertyChanged;

            // The three recover commands are left out of the RaiseCanExecuteChanged calls in
            // SettingsContext_PropertyChanged, so edits to the context never refresh their enabled
            // state.
            this.RecoverCpsAppLicensesCommand = new DelegateCommand(this.RecoverCpsAppLicenses, this.CanRecoverCpsAppLicenses);
            this.RecoverRadioLicensesCommand = new DelegateCommand(this.RecoverRadioLicenses, this.CanRecoverRadioLicenses);
            this.RecoverCmscLicensesCommand = new DelegateCommand(this.RecoverCmscLicenses, this.CanRecoverCmscLicenses);
            this.SaveSettingsCommand = new DelegateCommand(this.SaveSettings, this.CanSaveSettings);
            this.ChangeRmAppLanguageCommand = new DelegateCommand(this.ChangeRmAppLanguage, this.CanChangeRmUserLanguages);
            this.ChangeRmAppButtonBarModeCommand = new DelegateCommand(this.ChangeRmAppButtonBarMode, this.CanChangeRmAppButtonBarMode);
            this.ChangeShowDialogCommand = new DelegateCommand(this.ChangeShowDialog, this.CanChangeShowDialog);
            this.SaveDealerInfoCommand = new DelegateCommand(this.SaveDealerInfo, this.CanSaveDealerInfo);
            this.SaveHiddenMessageCommand = new DelegateCommand(this.SaveHiddenMessage, this.CanSaveHiddenMessage);
            this.UpdateLoggingSetting = new DelegateCommand(this.UpdateLogSetting, this.CanUpdateLogSetting);
            this.UpdateSecureKeySettings = new DelegateCommand(this.UpdateSecureKeySettingsCommand, this.CanUpdateSecureKeySettings);

            this.initDialogVisiblity = DialogVisibility.GetDialogVisibilitiesSetting();
        }
        #endregion

        #region Public  methods

        /// <summary>
        /// Context for all settings.
        /// </summary>
        public CpsSettingsContext SettingsContext { get; }

        public DelegateCommand RecoverCpsAppLicensesCommand { get; }

        public DelegateCommand RecoverRadioLicensesCommand { get; }

        public DelegateCommand RecoverCmscLicensesCommand { get; }

        public DelegateCommand SaveSettingsCommand { get; }

        public DelegateCommand ChangeRmAppLanguageCommand { get; }

        public DelegateCommand ChangeRmAppButtonBarModeCommand { get; }

        public DelegateCommand ChangeShowDialogCommand { get; }

        public DelegateCommand SaveDealerInfoCommand { get; }

        public DelegateCommand SaveHiddenMessageCommand { get; }

        public DelegateCommand UpdateLoggingSetting { get; }

        public DelegateCommand UpdateSecureKeySettings { get; }

        #endregion

        #region Delegate commands

        private void ChangeRmAppLanguage()
        {
            try
            {
                // The handler's result is cast to bool; a null or non-bool result throws, and the
                // catch turns that into the message. Only a true result clears the message and
                // closes the popup; on false the popup stays open and the message is left as it
                // was.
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

        private void RecoverCpsAppLicenses()
        {
            // There is no try/catch here, so an exception leaves this method and CloseCommand is
            // skipped.
            this.CommandHandler.RecoverCpsAppLicensesCommand.Execute();
            this.CloseCommand.Execute();
        }

        private void RecoverRadioLicenses()
        {
            this.CommandHandler.RecoverRadioLicensesCommand.Execute();
            this.CloseCommand.Execute();
        }

        private void RecoverCmscLicenses()
        {
            this.CommandHandler.RecoverCMSCLicensesCommand.Execute();
            this.CloseCommand.Execute();
        }

        private void SaveSettings()
        {
            // Starting at false means a throwing handler leaves the popup open. For example, if
            // Execute throws, the catch sets the message, the flag stays false, and finally does
            // not close.
            bool isClosedNeeded = false;

            try
            {
                isClosedNeeded = (bool)this.CommandHandler.SaveSettingsCommand.Execute(this.SettingsContext);
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
            finally
            {
                if (isClosedNeeded)
                {
                    this.CloseCommand.Execute();
                }
            }
        }

        private void SaveDealerInfo()
        {
            try
            {
                // The handler's return value is ignored; the popup closes after any run that does
                // not throw.
                this.CommandHandler.SaveDealerInfoCommand.Execute(this.SettingsContext);
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void UpdateLogSetting()
        {
            try
            {
                // Only LogSetting is passed, the same argument CanUpdateLogSetting checks.
                this.CommandHandler.UpdateLogSettingCommand.Execute(this.SettingsContext.LogSetting);
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void UpdateSecureKeySettingsCommand()
        {
            try
            {
                // Only SecureKeySettings is passed, matching CanUpdateSecureKeySettings.
                this.CommandHandler.UpdateSecureKeySettingsCommand.Execute(this.SettingsContext.SecureKeySettings);
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }
        private void SaveHiddenMessage()
        {
            try
            {
                this.CommandHandler.SaveHiddenMessageCommand.Execute(this.SettingsContext);
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.SettingsContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void ChangeRmAppButtonBarMode()
        {
            try
            {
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

        private void ChangeShowDialog()
        {
            try
            {
                // Passes the edited Dialogs list together with the construction-time snapshot;
                // CanChangeShowDialog hands the handler the same pair.
                if ((bool)this.CommandHandler.ChangeShowDialogCommand.Execute(this.SettingsContext.Dialogs, this.initDialogVisiblity))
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
        #endregion

        #region CanCommands
        private bool CanChangeRmUserLanguages()
        {
            // Each Can method asks the same handler command with the same argument its Execute
            // counterpart uses, so enablement and execution judge the same data.
            return this.CommandHandler.ChangeRMAppLanguageCommand.CanExecute(this.SettingsContext);
        }

        private bool CanRecoverCpsAppLicenses()
        {
            return this.CommandHandler.RecoverCpsAppLicensesCommand.CanExecute();
        }

        private bool CanRecoverRadioLicenses()
        {
            return this.CommandHandler.RecoverRadioLicensesCommand.CanExecute();
        }

        private bool CanRecoverCmscLicenses()
        {
            return this.CommandHandler.RecoverCMSCLicensesCommand.CanExecute();
        }

        private bool CanSaveSettings()
        {
            return this.CommandHandler.SaveSettingsCommand.CanExecute(this.SettingsContext);
        }

        private bool CanSaveDealerInfo()
        {
            return this.CommandHandler.SaveDealerInfoCommand.CanExecute(this.SettingsContext);
        }

        private bool CanUpdateLogSetting()
        {
            return this.CommandHandler.UpdateLogSettingCommand.CanExecute(this.SettingsContext.LogSetting);
        }

        private bool CanUpdateSecureKeySettings()
        {
            return this.CommandHandler.UpdateSecureKeySettingsCommand.CanExecute(this.SettingsContext.SecureKeySettings);
        }

        private bool CanChangeRmAppButtonBarMode()
        {
            return this.CommandHandler.ChangeRMAppButtonBarModeCommand.CanExecute(this.SettingsContext);
        }

        private bool CanChangeShowDialog()
        {
            return this.CommandHandler.ChangeShowDialogCommand.CanExecute(this.SettingsContext.Dialogs, this.initDialogVisiblity);
        }
        private bool CanSaveHiddenMessage()
        {
            return this.CommandHandler.SaveHiddenMessageCommand.CanExecute(this.SettingsContext);
        }
        #endregion

        #region Event Handlers
        private void SettingsContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Setting ExceptionMessage below, or in the catch blocks, can raise this same event on
            // the context. Returning early stops that loop and keeps a freshly stored error from
            // being wiped at once.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Any other edit clears the error shown from the previous attempt.
            this.SettingsContext.ExceptionMessage = string.Empty;
            // Each editing command re-queries its handler, so bound buttons update their enabled
            // state after every edit.
            this.SaveSettingsCommand.RaiseCanExecuteChanged();
            this.ChangeRmAppLanguageCommand.RaiseCanExecuteChanged();
            this.ChangeRmAppButtonBarModeCommand.RaiseCanExecuteChanged();
            this.ChangeShowDialogCommand.RaiseCanExecuteChanged();
            this.SaveDealerInfoCommand.RaiseCanExecuteChanged();
            this.SaveHiddenMessageCommand.RaiseCanExecuteChanged();
            this.UpdateLoggingSetting.RaiseCanExecuteChanged();
            this.UpdateSecureKeySettings.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
