/*
 * Serves as the base view model for the key selection popups, working through a shared
 * AddKeyContext. SelectKeyCommand closes the popup and runs the handler's AddOneSet with that
 * context. It is enabled only while AddOneSet.CanExecute accepts the context. Changes to the
 * context's selected keys or to its other properties clear the shown error and re-query that
 * command.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public abstract partial class SelectKeysViewModel<T> : PopoupViewModelBase where T : KeyBase
    {
        protected SelectKeysViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddKeyContext = addKeyContext;

            // This handler, and the PropertyChanged one below, are hooked in the constructor,
            // before any command exists that they could re-query.
            this.AddKeyContext.SelectedKeys.CollectionChanged += this.SelectedKeys_CollectionChanged;

            this.FieldCheckChangedCommand = new DelegateCommand<object[]>(this.FieldCheckChanged);
            this.SelectKeyCommand = new DelegateCommand(this.SelectKeys, this.CanSelectKeys);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(this.SelectedAllCheckChanged);

            this.AddKeyContext.PropertyChanged += this.AddKeyContext_PropertyChanged;
        }

        private void SelectKeys()
        {
            try
            {
                // The popup is closed before the add runs. A failure in either step is reported
                // through the context's ExceptionMessage instead of being thrown.
                this.CloseCommand.Execute();
                this.CommandHandler.AddOneSet.Execute(new object[] { this.AddKeyContext });
            }
            catch (Exception ex)
            {
                this.AddKeyContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        private bool CanSelectKeys()
        {
            try
            {
                // The context is wrapped in a one-element object array, the same shape SelectKeys
                // passes to Execute.
                return this.CommandHandler.AddOneSet.CanExecute(new object[] { this.AddKeyContext });
            }
            catch (Exception ex)
            {
                // A check that throws is logged and leaves the select button disabled.
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        public AddKeyContext<T> AddKeyContext { get; set; }

        public ICollectionView Items
        {
            // GetDefaultView hands back the one shared view WPF keeps for this KeyCollection, so
            // its sort, filter and current item match other bindings to the same collection.
            get { return CollectionViewSource.GetDefaultView(AddKeyContext.KeyCollection); }
        }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }
        public DelegateCommand SelectKeyCommand { get; private set; }
        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; private set; }

        private void SelectedKeys_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.AddKeyContext.ExceptionMessage = string.Empty;
            this.SelectKeyCommand.RaiseCanExecuteChanged();
        }

        void AddKeyContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping ExceptionMessage keeps an error set in SelectKeys from being cleared
            // straight away, if the context reports that change.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddKeyContext.ExceptionMessage = string.Empty;
            this.SelectKeyCommand.RaiseCanExecuteChanged();
        }
    }
}
