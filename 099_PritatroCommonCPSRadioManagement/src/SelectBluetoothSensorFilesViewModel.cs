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
    /// Pop-up view model for choosing Bluetooth sensor files; the chosen files are collected in
    /// AddBSContext.SelectedBSs and handed to AddOneSet as a whole when OK is pressed.
    /// </summary>
    public class SelectBluetoothSensorFilesViewModel : PopoupViewModelBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of 
        /// SelectBluetoothSensorFilesViewModel.
        /// </summary>        
        public SelectBluetoothSensorFilesViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, AddBSContext addBSContext)
            : base(eventAggregator, commandHandler)
        {
            this.AddBSContext = addBSContext;

            // Every change to the selection clears the shown error and re-evaluates the OK button,
            // so this subscription must exist before any selection command can run.
            this.AddBSContext.SelectedBSs.CollectionChanged += new NotifyCollectionChangedEventHandler(SelectedBluetoothSensorFiles_CollectionChanged);

            FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);

            SelectBluetoothSensorFileCommand = new DelegateCommand(SelectBluetoothSensorFile, CanSelectBluetoothSensorFile);
            SelectedAllCheckChangedCommand = new DelegateCommand<object>(SelectedAllCheckChanged);

            // Subscribed last, so that the commands raised from this handler are already assigned
            // when the first property change arrives.
            this.AddBSContext.PropertyChanged += AddBSContext_PropertyChanged;    
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the AddBSContext
        /// </summary>
        public AddBSContext AddBSContext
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
        /// Get the SelectBluetoothSensorFileCommand command
        /// </summary>
        public DelegateCommand SelectBluetoothSensorFileCommand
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
            // paras[0] is the row item and paras[1] is its check state before the change: true
            // removes the item, false adds it. paras[1] must be a boxed bool, or the cast throws.
            BluetoothSensorFile bs = paras[0] as BluetoothSensorFile;
            if ((bool)paras[1])
            {
                this.AddBSContext.SelectedBSs.Remove(bs);
            }
            else
            {
                this.AddBSContext.SelectedBSs.Add(bs);
            }
        }

        /// <summary>
        /// Handle the SelectBluetoothSensorFile function
        /// </summary>
        private void SelectBluetoothSensorFile()
        {
            try
            {
                // Close runs only after AddOneSet succeeds. If AddOneSet throws, the dialog stays
                // open and the message is shown in it.
                CommandHandler.AddOneSet.Execute(new object[] { this.AddBSContext });
                CloseCommand.Execute();
            }
            catch (Exception ex)
            {
                this.AddBSContext.ExceptionMessage = ExceptionHandler.Receive(ex);
            }
        }

        /// <summary>
        /// Handle the selecte all check box change
        /// </summary>
        /// <param name="parameters">The parameter passed from the UI component</param>
        private void SelectedAllCheckChanged(object parameters)
        {
            // The parameter is either a nullable bool on its own, taken to mean every row in
            // BSCollection, or an array of { bool?, List<UIModelBase> } limited to the given rows.
            object[] paras = parameters as object[];
            if (paras == null)
            {
                // A null or indeterminate value counts as false and clears the selection.
                bool allSelected = ((bool?)parameters).GetValueOrDefault();
                if (allSelected)
                {
                    foreach (var certificates in this.AddBSContext.BSCollection)
                    {
                        // Rows that are already selected are skipped, so a row that was checked
                        // before does not end up in SelectedBSs twice.
                        if (!this.AddBSContext.SelectedBSs.Contains(certificates))
                        {
                            this.AddBSContext.SelectedBSs.Add(certificates);
                        }
                    }
                }
                else
                {
                    this.AddBSContext.SelectedBSs.Clear();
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
                        // Items that are not BluetoothSensorFile are added as null, and a null
                        // list throws here. Rows already selected are skipped.
                        if (!this.AddBSContext.SelectedBSs.Contains(model as BluetoothSensorFile))
                        {
                            this.AddBSContext.SelectedBSs.Add(model as BluetoothSensorFile);
                        }
                    }
                }
                else
                {
                    this.AddBSContext.SelectedBSs.Clear();
                }
            }
        }

        /// <summary>
        /// Check whether the SelectBluetoothSensorFile function is allowed 
        /// </summary>
        /// <returns>Whether the SelectBluetoothSensorFile function is allowed</returns>
        private bool CanSelectBluetoothSensorFile()
        {
            // The OK button's enabled state follows AddOneSet's own check against the same context
            // object. A failure in that check disables the button instead of propagating.
            try
            {
                return CommandHandler.AddOneSet.CanExecute(new object[] { this.AddBSContext });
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
        /// Handle the SelectedBluetoothSensorFiles_CollectionChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void SelectedBluetoothSensorFiles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.AddBSContext.ExceptionMessage = string.Empty;
            SelectBluetoothSensorFileCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Handle the AddBSContext_PropertyChanged event
        /// </summary>
        /// <param name="sender">The parameter passed from the UI component</param>
        /// <param name="e">The parameter passed from the UI component</param>
        private void AddBSContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Skipping ExceptionMessage matters here, because clearing it below raises this same
            // event again and would otherwise loop.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }
            this.AddBSContext.ExceptionMessage = string.Empty;
            SelectBluetoothSensorFileCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
