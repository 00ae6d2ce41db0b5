/*
 * Runs the popup where language packs are picked before a set is added. Checkbox commands add
 * packs to or remove them from AddLPContext.SelectedLPs. Every change to that collection, and
 * every context property change other than ExceptionMessage, clears the shown error and re-checks
 * SelectLanguagePackCommand. Confirming closes the popup and then hands the context to the command
 * handler's AddOneSet command. Errors from that command are written to the context's
 * ExceptionMessage.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SelectLanguagePacksViewModel : PopoupViewModelBase
    {
        #region Constructor
        public SelectLanguagePacksViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddLPContext addLPContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddLPContext = addLPContext;
            // Subscribed once in the constructor, so even the add-all and clear paths, which do
            // not call RaiseCanExecuteChanged themselves, still refresh the command state.
            this.AddLPContext.SelectedLPs.CollectionChanged += SelectedLanguagePacks_CollectionChanged;
            this.FieldCheckChangedCommand = new DelegateCommand<object[]>(this.FieldCheckChanged);
            this.SelectLanguagePackCommand = new DelegateCommand(SelectLanguagePack, CanSelectLanguagePack);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(this.SelectedAllCheckChanged);
            AddLPContext.PropertyChanged += AddLPContext_PropertyChanged;
        }
        #endregion

        #region Public Properties
        public AddLPContext AddLPContext { get;  set; }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public DelegateCommand SelectLanguagePackCommand { get; private set; }

        /// <summary>
        /// Gets or sets the selected all for select.
        /// </summary>
        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }
        #endregion

        #region Private function
        /// <summary>
        /// Dose after field check changed.
        /// </summary>
        /// <param name="paras"></param>
        private void FieldCheckChanged(object[] paras)
        {
            // paras[0] is the pack and paras[1] is a bool flag. A true flag removes the pack from
            // the selection and a false flag adds it.
            AddLPContext.LanguagePackItems lp = (AddLPContext.LanguagePackItems)paras[0];
            if ((bool)paras[1])
            {
                this.AddLPContext.SelectedLPs.Remove(lp);
            }
            else
            {
                this.AddLPContext.SelectedLPs.Add(lp);
            }

            this.SelectLanguagePackCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does when select language pack clicked.
        /// </summary>
        private void SelectLanguagePack()
        {
            try
            {
                // The popup closes before AddOneSet runs, so an exception message is stored on the
                // context after the window is already closed.
                this.CloseCommand.Execute();
                this.CommandHandler.AddOneSet.Execute(new object[] { this.AddLPContext });
            }
            catch (Exception e)
            {
                this.AddLPContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }


        /// <summary>
        /// Does when SelectedAll clicked
        /// </summary>
        /// <param name="parameters"></param>
        private void SelectedAllCheckChanged(object parameters)
        {
            // The parameter comes in two shapes. A bare nullable bool applies to all of
            // LPCollection. An object[] holds that flag followed by a list of items.
            object[] objs = parameters as object[];
            if (objs == null)//FieldNodeList
            {
                // A null flag is read as false, which empties the selection.
                if (((bool?)parameters).GetValueOrDefault())
                {
                    foreach (var item in this.AddLPContext.LPCollection)
                    {
                        // Packs already selected are skipped so none appears twice.
                        if (!this.AddLPContext.SelectedLPs.Contains(item))
                        {
                            this.AddLPContext.SelectedLPs.Add(item);
                        }
                    }
                }
                else
                {
                    // Clearing removes every selected pack, not only those in LPCollection.
                    this.AddLPContext.SelectedLPs.Clear();
                }
            }
            else//SecondLevelFieldNodeList
            {
                // objs[0] is the select-all flag and objs[1] is the list whose items are added.
                bool? isSelectedAll = (bool?)objs[0];
                var FieldNodeList = objs[1] as System.Collections.Generic.List<UIModelBase>;
                if (isSelectedAll.GetValueOrDefault())
                {
                    foreach (var item in FieldNodeList)
                    {
                        // Unlike the LPCollection branch, this loop has no Contains check before
                        // adding.
                        this.AddLPContext.SelectedLPs.Add(item as AddLPContext.LanguagePackItems);
                    }
                }
                else
                {
                    // The false case empties all of SelectedLPs, not just the items from the
                    // passed list.
                    this.AddLPContext.SelectedLPs.Clear();
                }
            }
        }

        /// <summary>
        /// Dose determines whether [can select languagePack].
        /// </summary>
        private bool CanSelectLanguagePack()
        {
            try
            {
                return this.CommandHandler.AddOneSet.CanExecute(new object[] { this.AddLPContext });
            }
            catch (Exception e)
            {
                ExceptionHandler.Receive(e);
                return false;
            }
        }

        void SelectedLanguagePacks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.AddLPContext.ExceptionMessage=string.Empty;
            this.SelectLanguagePackCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Same guard as in the other popups: updating ExceptionMessage does not trigger another
        /// clear.
        /// </summary>
        void AddLPContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddLPContext.ExceptionMessage = string.Empty;
            this.SelectLanguagePackCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
