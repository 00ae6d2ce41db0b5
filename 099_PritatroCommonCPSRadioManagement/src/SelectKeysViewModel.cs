using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public abstract partial class SelectKeysViewModel<T> : PopoupViewModelBase where T : Pritatro.CommonCPS.RadioManagement.UIModels.KeyBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of 
        /// SelectKeysViewModel.
        /// </summary>        
        protected SelectKeysViewModel(
            IEventAggregator eventAggregator, ICommandHandler commandHandler, 
            AddKeyContext<T> addKeyContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddKeyContext = addKeyContext;

            this.AddKeyContext.SelectedKeys.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedKeys_CollectionChanged);

            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);

            SelectKeyCommand = new DelegateCommand(SelectKeys, CanSelectKeys);
            SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);

            this.AddKeyContext.PropertyChanged += AddKeyContext_PropertyChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the AddKeyContext
        /// </summary>
        public AddKeyContext<T> AddKeyContext
        {
            get;
            set;
        }

        /// <summary>
        /// Get the Items
        /// </summary>
        public ICollectionView Items
        {
            get
            {
                // Returns the default view of KeyCollection, so sorting or filtering applied to it
                // is shared with every other binding to that collection.
                return CollectionViewSource.GetDefaultView(this.AddKeyContext.KeyCollection);
            }
        }

        /// <summary>
        /// Get the FieldCheckChangedCommand command
        /// </summary>
        public DelegateCommand<object[]> FieldCheckChangedCommand
        {
            get;
            private  set;
        }

        /// <summary>
        /// Get the SelectKeyCommand command
        /// </summary>
        public DelegateCommand SelectKeyCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Get the SelectedAllCheckChangedCommand command
        /// </summary>
        public DelegateCommand<object> SelectedAllCheckChangedCommand
        {
            get;
            private set;
        }

        #endregion

        #region Infrastructure
       
        /// <summary>
        /// Handle the SelectKeys function
        /// </summary>
        private void SelectKeys()
        {
            try
            {
                // Unlike the certificate dialogs, this closes first, so an error from AddOneSet
                // lands in ExceptionMessage after the dialog is already gone.
                CloseCommand.Execute();
                CommandHandler.AddOneSet.Execute(new object[] { this.AddKeyContext });
            }
            catch (Exception ex)
            {
                this.AddKeyContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Check whether the SelectKey function is allowed 
        /// </summary>
        /// <returns>Whether the SelectKey function is allowed</returns>
        private bool CanSelectKeys()
        {
            try
            {
                // Queries AddOneSet against the context; an exception disables OK instead of
                // escaping to the binding.
                return CommandHandler.AddOneSet.CanExecute(new object[] {this.AddKeyContext});
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Handle the SelectedKeys_CollectionChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void SelectedKeys_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Unlike the other selectors, a selection change here does not clear ExceptionMessage.
            SelectKeyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handle the AddKeyContext_PropertyChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void AddKeyContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The guard prevents the clear below from retriggering this handler without end.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddKeyContext.ExceptionMessage = string.Empty;
            SelectKeyCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
