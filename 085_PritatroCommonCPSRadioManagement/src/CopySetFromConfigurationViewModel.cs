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
    /// A view-model for the second step of copying sets from another configuration: OK copies the
    /// chosen sets into the original set category.
    /// </summary>
    public class CopySetFromConfigurationViewModel : PopoupViewModelBase
    {
        public CopySetFromConfigurationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CopySetsFromConfigurationContext context)
            : base(eventAggregator, commandHandler)
        {
            this.CopySetsFromConfigurationContext = context;
            this.CopySetsCommand = new DelegateCommand(this.CopySets, this.CanCopySets);
            this.CopySetsFromConfigurationContext.PropertyChanged += new PropertyChangedEventHandler(this.Context_PropertyChanged);
        }

        public DelegateCommand CopySetsCommand { get; private set; }

        public CopySetsFromConfigurationContext CopySetsFromConfigurationContext { get; private set; }

        private void CopySets()
        {
            try
            {
                using (new WaitCursor())
                {
                    this.CommandHandler.CopySetsFromConfigurationCommand.Execute(this.CopySetsFromConfigurationContext);
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                this.CopySetsFromConfigurationContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        private bool CanCopySets()
        {
            try
            {
                return this.CommandHandler.CopySetsFromConfigurationCommand.CanExecute(this.CopySetsFromConfigurationContext);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.CopySetsFromConfigurationContext.ExceptionMessage = string.Empty;
            this.CopySetsCommand.RaiseCanExecuteChanged();
        }
    }
}
