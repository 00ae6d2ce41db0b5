using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Pritatro.CommonCPS.RadioManagement.Command;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// Pop-up view model for choosing CA certificates. The chosen certificates gather in
    /// AddCACertificatesContext.SelectedCACertificates until OK passes the whole context to
    /// AddOneSet.
    /// </summary>
    public class SelectCACertificatesViewModel : PopoupViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of 
        /// SelectCACertificatesViewModel.
        /// </summary>        
        public SelectCACertificatesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddCACertificatesContext addCACertificatesContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddCACertificatesContext = addCACertificatesContext;

            // Each selection change clears the stale error and re-queries whether OK is allowed,
            // so this must be wired before the commands can fire.
            this.AddCACertificatesContext.SelectedCACertificates.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedCACertificates_CollectionChanged);

            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);

            SelectCACertificatesCommand = new DelegateCommand(SelectCACertificates, CanSelectCACertificates);
            SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);

            // Wired after the commands exist, since the handler raises CanExecuteChanged on
            // SelectCACertificatesCommand.
            this.AddCACertificatesContext.PropertyChanged += AddCACertificatesContext_PropertyChanged;    
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the AddCACertificatesContext
        /// </summary>
        public AddCACertificatesContext AddCACertificatesContext
        {
            get;
            set;
        }

        public DelegateCommand<object[]> FieldCheckChangedCommand
        {
            get;
            private  set;
        }

        /// <summary>
        /// Get the SelectCACertificatesCommand command
        /// </summary>
        public DelegateCommand SelectCACertificatesCommand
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
        /// Handle the checkbox filter check box change
        /// </summary>
        /// <param name="paras">The parameter passed from the UI component</param>
        private void FieldCheckChanged(object[] paras)
        {
            // paras[1] is the check state before the toggle, so true removes the certificate and
            // false adds it. A non-bool paras[1] throws on the cast.
            CACertificates cac = paras[0] as CACertificates;
            if ((bool)paras[1])
            {
                this.AddCACertificatesContext.SelectedCACertificates.Remove(cac);
            }
            else
            {
                this.AddCACertificatesContext.SelectedCACertificates.Add(cac);
            }
        }

        /// <summary>
        /// Handle the SelectCACertificates function
        /// </summary>
        private void SelectCACertificates()
        {
            try
            {
                // Executing before closing keeps the dialog open when AddOneSet throws, so the
                // error can appear in it.
                CommandHandler.AddOneSet.Execute(new object[] { this.AddCACertificatesContext });
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.AddCACertificatesContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Handle the selecte all check box change
        /// </summary>
        /// <param name="parameters">The parameter passed from the UI component</param>
        private void SelectedAllCheckChanged(object parameters)
        {
            // Accepts either a bare bool?, which applies to the full CACertificatesCollection, or
            // an array { bool?, List<UIModelBase> } that applies to the listed models only.
            object[] paras = parameters as object[];
            if (paras == null)
            {
                // A null value is treated as unchecked, which clears every selected certificate.
                bool allSelected = ((bool?) parameters).GetValueOrDefault();
                if (allSelected)
                {
                    foreach (var certificates in this.AddCACertificatesContext.CACertificatesCollection)
                    {
                        // Certificates already selected are skipped so they are not added again.
                        if (!this.AddCACertificatesContext.SelectedCACertificates.Contains(certificates))
                        {
                            this.AddCACertificatesContext.SelectedCACertificates.Add(certificates);
                        }
                    }
                }
                else
                {
                    this.AddCACertificatesContext.SelectedCACertificates.Clear();
                }
            }
            else
            {
                bool allSelected = ((bool?)(paras[0])).GetValueOrDefault();
                List<UIModelBase> models = paras[1] as List<UIModelBase>;
                if (allSelected)
                {
                    foreach (var model in models)
                    {
                        // A model of another type is added as null, and a null models list throws
                        // a NullReferenceException. Certificates already selected are skipped.
                        if (!this.AddCACertificatesContext.SelectedCACertificates.Contains(model as CACertificates))
                        {
                            this.AddCACertificatesContext.SelectedCACertificates.Add(model as CACertificates);
                        }
                    }
                }
                else
                {
                    this.AddCACertificatesContext.SelectedCACertificates.Clear();
                }
            }
        }

        /// <summary>
        /// Check whether the SelectCACertificates function is allowed 
        /// </summary>
        /// <returns>Whether the SelectCACertificates function is allowed</returns>
        private bool CanSelectCACertificates()
        {
            try
            {
                // The enabled state of OK is whatever AddOneSet reports for this context. An
                // exception is reported and then treated as not allowed.
                return CommandHandler.AddOneSet.CanExecute(new object[] { this.AddCACertificatesContext });
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex);
                return false;
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Handle the SelectedCACertificates_CollectionChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void SelectedCACertificates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.AddCACertificatesContext.ExceptionMessage = string.Empty;
            SelectCACertificatesCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handle the AddCACertificatesContext_PropertyChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void AddCACertificatesContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This return is required: the assignment below raises ExceptionMessage itself, and
            // without the guard the handler would recurse.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddCACertificatesContext.ExceptionMessage = string.Empty;
            SelectCACertificatesCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
