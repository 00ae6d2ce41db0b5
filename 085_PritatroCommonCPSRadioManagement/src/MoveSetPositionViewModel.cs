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
    /// A view-model for the move to position view: OK moves the context's set to the position given.
    /// </summary>
    public class MoveSetPositionViewModel : PopoupViewModelBase
    {
        public MoveSetPositionViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, MoveSetContext moveSetContext)
            : base(eventAggregator, commandHandler)
        {
            this.MoveSetContext = moveSetContext;
            this.MoveSetCommand = new DelegateCommand(this.MoveSet, this.CanMoveSet);
            this.MoveSetContext.PropertyChanged += new PropertyChangedEventHandler(this.MoveSetContext_PropertyChanged);
        }

        public DelegateCommand MoveSetCommand { get; private set; }

        public MoveSetContext MoveSetContext { get; private set; }

        private void MoveSet()
        {
            try
            {
                using (new WaitCursor())
                {
                    this.CommandHandler.MoveSet.Execute(this.MoveSetContext);
                    this.CloseCommand.Execute();
                }
            }
            catch (Exception exception)
            {
                this.MoveSetContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        private bool CanMoveSet()
        {
            try
            {
                return this.CommandHandler.MoveSet.CanExecute(this.MoveSetContext);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        private void MoveSetContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.MoveSetContext.ExceptionMessage = string.Empty;
            this.MoveSetCommand.RaiseCanExecuteChanged();
        }
    }
}
