/*
 * Runs the popup that picks language packs into AddLPContext.SelectedLPs. Check commands add or
 * remove single items, all items or filtered items. Any change to the selection, or to any other
 * context property, clears ExceptionMessage and asks SelectLanguagePackCommand to check again
 * whether it can run. Both its action and its can-run test go to CommandHandler.AddOneSet with the
 * whole context. Running it closes the popup first and then adds the set; if that fails, the error
 * text goes to ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public class SelectLanguagePacksViewModel : PopoupViewModelBase
    {
        public SelectLanguagePacksViewModel(IEventAggregator eventAggregator,
            ICommandHandler commandHandler, AddLPContext addLPContext)
            : base(eventAggregator, commandHandler)
        {
            AddLPContext = addLPContext;
            // The paired view clears the grid whenever its records change and then runs
            // SelectedAllCheckChangedCommand with false, which reaches this selection through the
            // Clear branch.
            AddLPContext.SelectedLPs.CollectionChanged += SelectedLanguagePacks_CollectionChanged;
            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);
            SelectLanguagePackCommand = new DelegateCommand(SelectLanguagePack, CanSelectLanguagePack);
            SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);
            AddLPContext.PropertyChanged += AddLPContext_PropertyChanged;
        }

        /// <summary>
        /// paras[0] is the item and paras[1] its flag: a true flag removes the item and a false
        /// flag adds it.
        /// </summary>
        private void FieldCheckChanged(object[] paras)
        {
            var language = (AddLPContext.LanguagePackItems)paras[0];
            bool isChecked = (bool)paras[1];
            if (isChecked)
            {
                AddLPContext.SelectedLPs.Remove(language);
            }
            else
            {
                AddLPContext.SelectedLPs.Add(language);
            }

        }

        public AddLPContext AddLPContext { get; set; }

        public DelegateCommand<object[]> FieldCheckChangedCommand
        {
            get;
            private set;
        }

        public DelegateCommand SelectLanguagePackCommand { get; private set; }

        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }

        private void SelectedLanguagePacks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A new selection makes an earlier error message stale.
            AddLPContext.ExceptionMessage = string.Empty;
            SelectLanguagePackCommand.RaiseCanExecuteChanged();
        }

        private void AddLPContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // For View to update ExceptionMessage
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            AddLPContext.ExceptionMessage = string.Empty;
            SelectLanguagePackCommand.RaiseCanExecuteChanged();
        }

        private void SelectLanguagePack()
        {
            try
            {
                // The popup closes before AddOneSet runs, so an exception caught below is written
                // to the context after the popup has closed.
                CloseCommand.Execute();
                CommandHandler.AddOneSet.Execute(new object[] { AddLPContext });
            }
            catch (Exception ex)
            {
                AddLPContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private void SelectedAllCheckChanged(object parameters)
        {
            // There are two shapes of parameter: a bare bool? from the view, or an object[] of {
            // bool?, List<UIModelBase> } for a filtered list.
            object[] paras = parameters as object[];

            if(paras == null)
            {
                // A null value counts as false and clears the selection.
                bool? selectAll = (bool?)parameters;
                if (selectAll.GetValueOrDefault())
                {
                    // Adds every item without clearing first; items already selected are skipped.
                    foreach (AddLPContext.LanguagePackItems language in AddLPContext.LPCollection)
                    {
                        // Example: LPCollection {A, B, C} with SelectedLPs {B} gives {B, A, C},
                        // because B is not added again.
                        if (!AddLPContext.SelectedLPs.Contains(language))
                            AddLPContext.SelectedLPs.Add(language);
                    }
                }
                else
                {
                    AddLPContext.SelectedLPs.Clear();
                    return;
                }
            }
            else
            {
                // For command 'FilterCheckChangedCommand'
                var filterSelectAll = (bool?)paras[0];
                // On false, the whole selection is cleared, not just the filtered rows.
                List<UIModelBase> filterRecords = paras[1] as List<UIModelBase>;

                if (filterSelectAll.GetValueOrDefault())
                {
                    foreach (UIModelBase record in filterRecords)
                    {
                        // A row that is not a LanguagePackItems, or is already selected, is skipped.
                        var language = record as AddLPContext.LanguagePackItems;
                        if (language != null && !AddLPContext.SelectedLPs.Contains(language))
                            AddLPContext.SelectedLPs.Add(language);
                    }
                }
                else
                {
                    AddLPContext.SelectedLPs.Clear();
                }
            }
        }

        /// <summary>
        /// Any exception from the test is passed to ExceptionHandler and counted as not runnable;
        /// its message is not stored in the context.
        /// </summary>
        private bool CanSelectLanguagePack()
        {
            try
            {
                return CommandHandler.AddOneSet.CanExecute(new object[] { AddLPContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }
    }
}
