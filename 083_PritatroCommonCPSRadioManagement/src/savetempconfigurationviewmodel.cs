/*
 * Backs the popup that saves a temporary configuration by passing the context to the handler's
 * SaveTempConfigurationCommand. Any context property change other than ExceptionMessage clears the
 * shown error and re-queries whether saving is allowed. A failed save writes the error text back
 * to the context.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SaveTempConfigurationViewModel : PopoupViewModelBase
    {
        public SaveTempConfigurationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveTempConfigurationContext saveTempConfigurationContext) : base(eventAggregator, commandHandler)
        {
            this.SaveTempConfigurationContext = saveTempConfigurationContext;
            this.SaveTempConfigurationCommand = new DelegateCommand(SaveTempConfiguration, CanSaveTempConfiguraion);
            this.SaveTempConfigurationContext.PropertyChanged += new PropertyChangedEventHandler(SaveTempConfigurationContext_PropertyChanged);
        }

        public SaveTempConfigurationContext SaveTempConfigurationContext { get; set; }

        public DelegateCommand SaveTempConfigurationCommand { get; set; }

        public void SaveTempConfiguration()
        {
            try
            {
                // The wait cursor is disposed on leaving the block, whether the save returns or
                // throws. The popup closes only after a successful save.
                using (new WaitCursor())
                {
                    this.CommandHandler.SaveTempConfigurationCommand.Execute(new object[] { SaveTempConfigurationContext });
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                // The text returned by ExceptionHandler.Receive is shown through the context, and
                // the popup stays open.
                this.SaveTempConfigurationContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        public bool CanSaveTempConfiguraion()
        {
            try
            {
                return this.CommandHandler.SaveTempConfigurationCommand.CanExecute(new object[] { SaveTempConfigurationContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        private void SaveTempConfigurationContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping ExceptionMessage keeps the clearing below from re-triggering this handler.
            // It also keeps a newly set error from being wiped at once.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.SaveTempConfigurationContext.ExceptionMessage = string.Empty;
            this.SaveTempConfigurationCommand.RaiseCanExecuteChanged();
        }
    }
}
