using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the add copies view: OK adds the context's number of copies of one set.
    /// </summary>
    public class AddSetCopiesViewModel : PopoupViewModelBase
    {
        public AddSetCopiesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddSetCopiesContext addSetCopiesContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddSetCopiesContext = addSetCopiesContext;
            this.AddSetCopiesCommand = new DelegateCommand(this.AddSetCopies, this.CanAddSetCopies);
            this.AddSetCopiesContext.PropertyChanged += new PropertyChangedEventHandler(this.AddSetCopiesContext_PropertyChanged);
        }

        public DelegateCommand AddSetCopiesCommand { get; private set; }

        public AddSetCopiesContext AddSetCopiesContext { get; private set; }

        private void AddSetCopies()
        {
            try
            {
                using (new WaitCursor())
                {
                    this.CommandHandler.AddOneSetCopiesCommand.Execute(this.AddSetCopiesContext);
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                this.AddSetCopiesContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        private bool CanAddSetCopies()
        {
            try
            {
                return this.CommandHandler.AddOneSetCopiesCommand.CanExecute(this.AddSetCopiesContext);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        private void AddSetCopiesContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.AddSetCopiesContext.ExceptionMessage = string.Empty;
            this.AddSetCopiesCommand.RaiseCanExecuteChanged();
        }
    }
}
