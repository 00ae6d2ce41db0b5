/*
 * Backs the log-setting popup, whose command parameter is the text "true" or "false" and becomes
 * UploadToServer on the given LogSetting. If the hide box is ticked, an entry hiding the
 * LogSetting dialog is saved first. The setting then goes to the handler's UpdateLogSettingCommand
 * when CanExecute allows it, and the popup closes. Any exception on this path goes to
 * ExceptionHandler and leaves the popup open.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.ResourceRepository;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class UpdateLogSettingViewModel : PopoupViewModelBase
    {                        
        private readonly IEnumerable<DialogVisibility> initDialogVisiblity;

        public UpdateLogSettingViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, LogSetting logSetting)
            : base(eventAggregator, commandHandler)
        {           
            this.initDialogVisiblity = DialogVisibility.GetDialogVisibilitiesSetting();

            this.UpdateLogSettingCommand = new DelegateCommand<object>(UpdateLogSetting);

            this.CurrentLogSetting = logSetting;
        }

        public DelegateCommand<object> UpdateLogSettingCommand { get; }
        
        public LogSetting CurrentLogSetting { get; private set; }

        #region Method

        private void UpdateLogSetting(object newLogSetting)
        {
            try
            {
                // bool.Parse accepts only "true" or "false" in any letter case; null or other text
                // throws here and skips every later step, including the close.
                this.CurrentLogSetting.UploadToServer = bool.Parse((string)newLogSetting);

                if (this.CurrentLogSetting.HideDialogChecked)
                {
                    var dialogVisibilities = new List<DialogVisibility>();
                    var setting = new DialogVisibility()
                    {
                        Operation = UserOperationType.LogSetting,
                        Show = false
                    };
                    dialogVisibilities.Add(setting);
                    // The result of this call is not inspected, so the log-setting update below
                    // runs whether or not the hide choice was saved.
                    this.CommandHandler.ChangeShowDialogCommand.Execute(dialogVisibilities, this.initDialogVisiblity);
                }

                if (this.CommandHandler.UpdateLogSettingCommand.CanExecute(this.CurrentLogSetting))
                {
                    this.CommandHandler.UpdateLogSettingCommand.Execute(this.CurrentLogSetting);
                }
                // Runs even when CanExecute refused the update, so a refused update closes the
                // popup without any message.
                this.CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, true);
            }
        }

        #endregion
    }
}
