/*
 * Mirrors the popup's check-box choices into AddVAContext.SelectedVAs and runs the add command
 * from there. FieldCheckChangedCommand adds or removes one announcement, and
 * SelectedAllCheckChangedCommand adds many or clears all. SelectVACommand hands the whole context
 * to CommandHandler.AddOneSet and closes the popup on success. Every change to SelectedVAs, and
 * every context property change other than ExceptionMessage, clears the error text and asks
 * SelectVACommand to re-evaluate CanSelectVA, so the button's enabled state follows the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// ViewModel for SelectVoiceAnnouncementsView
    /// </summary>
    public class SelectVoiceAnnouncementsViewModel : PopoupViewModelBase
    {
        /// <summary>
        /// The construction
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="commandHandler"></param>
        /// <param name="addVAContext"></param>
        public SelectVoiceAnnouncementsViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
             AddVAContext addVAContext)
            : base(eventAggregator, commandHandler)
        {
            AddVAContext = addVAContext;
            this.AddVAContext.SelectedVAs.CollectionChanged += SelectedVAs_CollectionChanged;
            this.FieldCheckChangedCommand = new DelegateCommand<object[]>(this.FieldCheckChanged);
            this.SelectVACommand = new DelegateCommand(this.SelectVA, this.CanSelectVA);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(this.SelectedAllCheckChanged);
            this.AddVAContext.PropertyChanged += AddVAContext_PropertyChanged;
        }

        /// <summary>
        /// Any exception from the can-execute check is reported and the command is treated as
        /// disabled, so a failure only greys the button out.
        /// </summary>
        private bool CanSelectVA()
        {
            try
            {
                return CommandHandler.AddOneSet.CanExecute(new object[] { AddVAContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }
        /// <summary>
        /// paras holds the row's VoiceAnnouncement and the check box's value before the click. True
        /// means it was checked and is now being cleared, so the item is removed; false means it is
        /// added.
        /// </summary>
        private void FieldCheckChanged(object[] paras)
        {
            VoiceAnnouncement curVA = paras[0] as VoiceAnnouncement;
            bool oldValue = (bool)paras[1];
            if (oldValue)
            {
                AddVAContext.SelectedVAs.Remove(curVA);
            }
            else
            {
                AddVAContext.SelectedVAs.Add(curVA);
            }
        }
        private void SelectVA()
        {
            try
            {
                // If AddOneSet throws, CloseCommand is not reached and the popup stays open with
                // the message returned by ExceptionHandler.
                CommandHandler.AddOneSet.Execute(new object[] { this.AddVAContext });
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                AddVAContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }
        /// <summary>
        /// Accepts two argument shapes. A bare bool?, as sent by the view's reset, acts on the
        /// whole VACollection. An object[] of {bool? isChecked, List&lt;UIModelBase&gt; items} acts
        /// only on the listed items. In both, a null or false flag clears the entire selection, not
        /// just the listed items.
        /// </summary>
        private void SelectedAllCheckChanged(object parameters)
        {
            object[] paras = parameters as object[];
            if (paras == null)
            {
                if (((bool?)parameters).GetValueOrDefault())
                {
                    foreach (VoiceAnnouncement item in AddVAContext.VACollection)
                    {
                        // Rows already selected are skipped, so none appears twice.
                        if (!AddVAContext.SelectedVAs.Contains(item))
                        {
                            AddVAContext.SelectedVAs.Add(item);
                        }
                    }
                }
                else
                {
                    AddVAContext.SelectedVAs.Clear();
                }
            }
            else
            {
                bool? isChecked = (bool?)paras[0];
                List<UIModelBase> models = paras[1] as List<UIModelBase>;

                if (isChecked.GetValueOrDefault())
                {
                    foreach (UIModelBase item in models)
                    {
                        // Items already in the selection are skipped, so selecting all while some
                        // rows are already selected gives no duplicates.
                        if (!AddVAContext.SelectedVAs.Contains(item as VoiceAnnouncement))
                        {
                            AddVAContext.SelectedVAs.Add(item as VoiceAnnouncement);
                        }
                    }
                }
                else
                {
                    AddVAContext.SelectedVAs.Clear();
                }
            }
        }
        #region Properties
        /// <summary>
        /// Gets or sets AddVAContext
        /// </summary>
        public AddVAContext AddVAContext { get; set; }        
        /// <summary>
        /// Gets or sets FieldCheckChangedCommand
        /// </summary>
        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }
        /// <summary>
        /// Gets or sets SelectVACommand
        /// </summary>
        public DelegateCommand SelectVACommand { get; private set; }
        /// <summary>
        /// Gets or sets SelectedAllCheckChangedCommand
        /// </summary>
        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }
        #endregion

        #region Event Handler
        private void SelectedVAs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.AddVAContext.ExceptionMessage = string.Empty;
            this.SelectVACommand.RaiseCanExecuteChanged();
        }
        private void AddVAContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to ExceptionMessage are ignored, so an error stored by SelectVA's catch is
            // not wiped by its own change notification, and the write below does not re-enter this
            // handler.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddVAContext.ExceptionMessage = string.Empty;
            this.SelectVACommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
