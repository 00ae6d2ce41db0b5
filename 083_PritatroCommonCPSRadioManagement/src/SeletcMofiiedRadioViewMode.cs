/*
 * Backs a popup where the user ticks modified radios; the ticked set is kept in the context's
 * SelectedRadios. Per-row and select-all commands add, remove or clear entries. The constructor's
 * subscription to SelectedRadios changes is what refreshes SelectModifiedRadioCommand, so no
 * command handler here raises it directly. Running that command only closes the popup and leaves
 * the selection in the context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class SeletcMofiiedRadioViewMode : PopoupViewModelBase
    {
        public SelectModifiedRadioContext SelectModifiedRadioContext { get; set; }

        public SeletcMofiiedRadioViewMode(IEventAggregator eventAggregator, ICommandHandler commandHandler, SelectModifiedRadioContext context) : base(eventAggregator, commandHandler)
        {
            this.SelectModifiedRadioContext = context;
            // Each Add, Remove or Clear on the selection raises this notification and refreshes
            // the command's enabled state.
            SelectModifiedRadioContext.SelectedRadios.CollectionChanged += SelectedRadios_CollectionChanged;
            // Created without a CanExecute predicate.
            this.SelectModifiedRadioCommand = new DelegateCommand(SelectModifiedRadio);
            this.FieldCheckChangedCommand = new DelegateCommand<Object[]>(this.FieldCheckChanged);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);
        }

        private void SelectedRadios_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.SelectModifiedRadioCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public DelegateCommand SelectModifiedRadioCommand { get; }

        private void SelectModifiedRadio()
        {
            try
            {
                 CloseCommand.Execute();
            }
            catch (Exception e)
            {
               // An exception from the close is passed to ExceptionHandler instead of propagating.
               ExceptionHandler.Receive(e);
            }
        }
        private void FieldCheckChanged(Object[] paras)
        {
            // paras holds the radio at index 0 and the new checked state, a boxed bool, at index
            // 2.
            var radio = paras[0] as RadioBase;

            if ((bool)paras[2])
            {
                SelectModifiedRadioContext.SelectedRadios.Add(radio);
            }
            else
            {
                SelectModifiedRadioContext.SelectedRadios.Remove(radio);
            }
        }

        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }

        /// <summary>
        /// Accepts either a bare bool? from the view, or an array of the select-all state and a
        /// list of items.
        /// </summary>
        private void SelectedAllCheckChanged(object parameters)
        {
            Object[] objectParameters = parameters as Object[];
            if (null == objectParameters)
            {
                // A null or false value clears the selection; true adds each radio in
                // ModifiedRadios without checking for ones already selected.
                if (((bool?)parameters).GetValueOrDefault())
                {
                    foreach (var radio in SelectModifiedRadioContext.ModifiedRadios)
                    {
                        SelectModifiedRadioContext.SelectedRadios.Add(radio);
                    }
                }
                else
                {
                    SelectModifiedRadioContext.SelectedRadios.Clear();
                }
            }
            else
            {
                bool? isSelectAll = (bool?)objectParameters[0];
                // Items are cast with as, so a non-RadioBase item is added as null.
                List<UIModelBase> newTemplates = objectParameters[1] as List<UIModelBase>;
                if (isSelectAll.GetValueOrDefault())
                {
                    foreach (var template in newTemplates)
                    {
                        SelectModifiedRadioContext.SelectedRadios.Add(template as RadioBase);
                    }
                }
                else
                {
                    SelectModifiedRadioContext.SelectedRadios.Clear();
                }
            }
        }   
    }
}
