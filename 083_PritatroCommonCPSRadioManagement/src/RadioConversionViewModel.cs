/*
 * Backs a popup where the user picks radios to convert as one batch. The per-row and select-all
 * commands add to, remove from or clear the context's SelectedRadios, and each change re-queries
 * ConvertRadioCommand. Whether that command is enabled depends on the handler's batch conversion
 * command. Running it passes the whole selection to that batch command and closes the popup only
 * if no exception is thrown; exceptions go to ExceptionHandler.
 */
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class RadioConversionViewModel : PopoupViewModelBase
    {
        public RadioConversionContext RadioConversionContext { get; set; }

        #region Construtor
        public RadioConversionViewModel(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, ICommandHandler commandHandler, RadioConversionContext context) : base(eventAggregator, commandHandler)
        {
            this.RadioConversionContext = context;
            // CanConvertRadio is the enablement check; RaiseCanExecuteChanged after each selection
            // change makes the UI ask it again.
            this.ConvertRadioCommand = new DelegateCommand(ConvertRadio, CanConvertRadio);
            this.FieldCheckChangedCommand = new DelegateCommand<Object[]>(this.FieldCheckChanged);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);
        }
        #endregion

        #region Command
        #region ConvertRadioCommand
        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public DelegateCommand ConvertRadioCommand { get; private set; }

        private void ConvertRadio()
        {
            try
            {
                // The selection collection is wrapped as the single element of an object array. A
                // throw skips CloseCommand, so the popup stays open.
                CommandHandler.ConvertRadioInBatchCommand.Execute(new object[] { this.RadioConversionContext.SelectedRadios });
                CloseCommand.Execute();
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
            }
        }

        private void FieldCheckChanged(Object[] paras)
        {
            // paras holds the radio at index 0 and the new checked state at index 2; index 1 is
            // not read here.
            var radio = paras[0] as RadioBase;

            // The cast needs index 2 to be a boxed bool.
            if ((bool)paras[2])
            {
                RadioConversionContext.SelectedRadios.Add(radio);
            }
            else
            {
                RadioConversionContext.SelectedRadios.Remove(radio);
            }

            ConvertRadioCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }

        /// <summary>
        /// Accepts either a bare bool? sent from the view, or an array of the select-all state and
        /// a list of items to add.
        /// </summary>
        private void SelectedAllCheckChanged(object parameters)
        {
            Object[] objectParameters = parameters as Object[];
            if (null == objectParameters)
            {
                // A null or false value clears the selection.
                if (((bool?)parameters).GetValueOrDefault())
                {
                    // Each radio in Radios is added; nothing here checks whether it is already in
                    // SelectedRadios.
                    foreach (var radio in RadioConversionContext.Radios)
                    {
                        RadioConversionContext.SelectedRadios.Add(radio);
                    }
                }
                else
                {
                    RadioConversionContext.SelectedRadios.Clear();
                }
            }
            else
            {
                bool? isSelectAll = (bool?)objectParameters[0];
                // Items are cast with as, so any item that is not a RadioBase is added as null.
                List<UIModelBase> newTemplates = objectParameters[1] as List<UIModelBase>;
                if (isSelectAll.GetValueOrDefault())
                {
                    foreach (var template in newTemplates)
                    {
                        RadioConversionContext.SelectedRadios.Add(template as RadioBase);
                    }
                }
                else
                {
                    RadioConversionContext.SelectedRadios.Clear();
                }
            }

            ConvertRadioCommand.RaiseCanExecuteChanged();
        }

        private bool CanConvertRadio()
        {
            try
            {
                // The same one-element array shape as in ConvertRadio. If the check throws, the
                // error is reported and the command is disabled.
                return this.CommandHandler.ConvertRadioInBatchCommand.CanExecute(new object[] { this.RadioConversionContext.SelectedRadios });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }
        #endregion

        #endregion
    }
}
