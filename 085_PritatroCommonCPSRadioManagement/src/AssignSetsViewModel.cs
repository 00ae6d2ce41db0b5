/*
 * Backs a popup that passes a shared context to the command handler's assign-set-selected
 * operation. Two triggers clear the context's error text and make the assign command re-query
 * CanAssignSets: any change to the SelectedSets collection, and any context property change other
 * than ExceptionMessage. A successful assignment closes the popup. A CommonException leaves it
 * open and puts the handled message on the context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class AssignSetsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// AssignSetsViewModel Constructor
        /// </summary>
        public AssignSetsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AssignSetsContext assignSetsContext) 
            : base(eventAggregator, commandHandler)
        {
            AssignSetsContext = assignSetsContext;
            // Listening to the collection itself catches item additions and removals. The
            // context's PropertyChanged handler below would see those only if the context raised
            // that event for them.
            AssignSetsContext.SelectedSets.CollectionChanged += new NotifyCollectionChangedEventHandler(AssignSetsContext_SelectedSets_CollectionChanged);
            AssignSetsCommand = new DelegateCommand(AssignSets, CanAssignSets);
            AssignSetsContext.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(AssignSetsContext_PropertyChanged);
        }

        public AssignSetsContext AssignSetsContext
        {
            get;
        }

        public DelegateCommand AssignSetsCommand
        {
            get;
        }


        /// <summary>
        /// Assign Sets to required Member
        /// </summary>
        private void AssignSets()
        {
            try
            {
                using (new WaitCursor())
                {
                    // The popup closes only when Execute returns normally, so a failed assignment
                    // keeps it open with its message shown.
                    CommandHandler.AssignSetSelectedCommand.Execute(new object[] { AssignSetsContext });
                    CloseCommand.Execute();
                }
            }
            catch (Pritatro.Common.CustomException.CommonException exception)
            {
                AssignSetsContext.ExceptionMessage = ExceptionHandler.Receive(exception);
            }
        }

        /// <summary>
        /// Determines whether Sets can be assigned to required members
        /// </summary>
        /// <returns>If assigning sets is allowed or not</returns>
        private bool CanAssignSets()
        {
            try
            {
                bool canAssignSets = CommandHandler.AssignSetSelectedCommand.CanExecute(new object[] { AssignSetsContext });
                return canAssignSets;

            }
            catch (Exception exception)
            {
                // Any exception during the check is passed to the handler and treated as not
                // allowed, which disables the button instead of letting the error escape.
                ExceptionHandler.Receive(exception);
                return false;
            }
        }

        void AssignSetsContext_SelectedSets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AssignSetsContext.ExceptionMessage = string.Empty;
            AssignSetsCommand.RaiseCanExecuteChanged();
        }

        void AssignSetsContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignoring this name keeps the clearing write below from re-triggering this handler.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            AssignSetsContext.ExceptionMessage = string.Empty;
            AssignSetsCommand.RaiseCanExecuteChanged();
        }
    }
}
