/*
 * Backs the save-as popup. The command passes the context to the handler's save-as command and
 * uses its bool result to either close the popup or keep it open. IsCancelled on the context
 * records which of those happened, and failures put handled error text on the context. Other
 * context property changes clear that text and refresh the command.
 */
using System;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class SaveAsSetViewModel : PopoupViewModelBase
    {
        public SaveAsSetViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveAsSetContext saveAsSetContext)
            : base(eventAggregator, commandHandler)
        {
            SaveAsSetContext = saveAsSetContext;
            SaveAsSetContext.PropertyChanged += SaveAsSetContext_PropertyChanged;
            SaveAsCommand = new DelegateCommand(SaveAs, CanSaveAs);
        }

        public SaveAsSetContext SaveAsSetContext { get; private set; }

        public DelegateCommand SaveAsCommand { get; private set; }

        private void SaveAs()
        {
            try
            {
                // A true result closes the popup with IsCancelled false. A false result keeps it
                // open and sets IsCancelled true. An exception leaves IsCancelled as it was.
                if ((bool)CommandHandler.SetSaveAsCommand.Execute(new object[] { SaveAsSetContext }))
                {
                    SaveAsSetContext.IsCancelled = false;
                    CloseCommand.Execute();
                }
                else
                {
                    SaveAsSetContext.IsCancelled = true;
                }
            }
            catch (Exception ex)
            {
                SaveAsSetContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanSaveAs()
        {
            // Not wrapped in try/catch, so exceptions from the handler or the cast reach the
            // caller.
            return (bool)CommandHandler.SetSaveAsCommand.CanExecute(new object[] { SaveAsSetContext });
        }

        private void SaveAsSetContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignoring the message's own change stops the clearing below from re-entering this
            // handler.
            if (e.PropertyName == "ExceptionMessage")
                return;
            SaveAsSetContext.ExceptionMessage = string.Empty;
            SaveAsCommand.RaiseCanExecuteChanged();
        }
    }
}
