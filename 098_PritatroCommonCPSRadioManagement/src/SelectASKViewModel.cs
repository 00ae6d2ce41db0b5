/*
 * Backs a popup that pairs radios with system key data in SelectASKForCFSContext.RadioASKMapping
 * and then hands that context to the handler's SelectASKForCFSCommand. Applying a key updates the
 * mapping and re-checks whether the select command is allowed. IsSelected on the context records
 * the outcome: true after a successful select, false on cancel. Any other property change clears
 * the shown error and refreshes the select command.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.ComponentModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    public class SelectASKViewModel : PopoupViewModelBase
    {
        public SelectASKViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SelectASKForCFSContext selectASKForCFSContext)
                : base(eventAggregator, commandHandler)
        {
            SelectASKForCFSContext = selectASKForCFSContext;
            ApplyASKToRadioCommand = new DelegateCommand<object[]>(this.ApplyASKToRaido);
            CancelCommand = new DelegateCommand(this.Cancel);
            SelectASKForCFSCommand = new DelegateCommand(this.SelectASKForCFS, this.CanSelectASKForCFS);
            SelectASKForCFSContext.PropertyChanged += this.SelectASKForCFSContext_PropertyChanged;
        }

        
        public SelectASKForCFSContext SelectASKForCFSContext { get; private set; }
        public DelegateCommand SelectASKForCFSCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand<object[]> ApplyASKToRadioCommand { get; set; }

        /// <summary>
        /// Expects parameters[0] to be the radio and parameters[2] the key data; parameters[1] is
        /// not read. Key data that is not ISystemKeyData is stored as null.
        /// </summary>
        private void ApplyASKToRaido(object[] parameters)
        {
            RadioBase radio=parameters[0] as RadioBase;
            ASK.Interface.ISystemKeyData sysKeyData=parameters[2] as ASK.Interface.ISystemKeyData;

            // Overwrites the key for a radio already mapped, so each radio keeps at most one
            // entry.
            if (SelectASKForCFSContext.RadioASKMapping.Keys.Contains(radio))
            {
                SelectASKForCFSContext.RadioASKMapping[radio] = sysKeyData;
            }
            else
            {
                SelectASKForCFSContext.RadioASKMapping.Add(radio, sysKeyData);
            }
            // The handler's check receives the mapping through the context, so it must be
            // re-evaluated after every change.
            this.SelectASKForCFSCommand.RaiseCanExecuteChanged();
        }

        private void Cancel()
        {
            // Marks the outcome as not selected before closing, so callers reading IsSelected see
            // the cancel.
            SelectASKForCFSContext.IsSelected = false;
            CloseCommand.Execute();
        }

        private void SelectASKForCFS()
        {
            try
            {
                this.CommandHandler.SelectASKForCFSCommand.Execute(new object[] { SelectASKForCFSContext });
                // IsSelected is set and the window closed only if the handler returns without
                // throwing; on an exception the popup stays open and shows the message.
                SelectASKForCFSContext.IsSelected = true;
                CloseCommand.Execute();
            }
            catch(Exception ex)
            {
                SelectASKForCFSContext.ExceptionMessage = Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(ex);
            }
        }

        private bool CanSelectASKForCFS()
        {
            try
            {
                return this.CommandHandler.SelectASKForCFSCommand.CanExecute(new object[] { SelectASKForCFSContext });
            }
            catch (Exception e)
            {
                // The message from Receive is not stored here, so a failing check only disables
                // the command.
                Pritatro.CommonCPS.RadioManagement.Infrastructure.ExceptionHandler.Receive(e);
                return false;
            }
        }



        /// <summary>
        /// Same pattern as the license popup: the early return keeps the clearing of
        /// ExceptionMessage from re-entering this handler.
        /// </summary>
        private void SelectASKForCFSContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            SelectASKForCFSContext.ExceptionMessage = string.Empty;
            this.SelectASKForCFSCommand.RaiseCanExecuteChanged();
        }
    }
}
