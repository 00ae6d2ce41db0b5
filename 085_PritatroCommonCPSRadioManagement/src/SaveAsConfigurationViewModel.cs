using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class SaveAsConfigurationViewModel : PopoupViewModelBase
    {
        #region Construct
        public SaveAsConfigurationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveAsConfigurationContext saveAsConfigurationContext)
            : base(eventAggregator, commandHandler)
        {
            this.SaveAsConfigurationContext = saveAsConfigurationContext;
            this.FieldCheckChangedCommand = new DelegateCommand<object[]>(FieldCheckChanged);
            this.SaveAsConfigurationCommand = new DelegateCommand(this.SaveAsConfiguration, this.CanSaveAsConfiguraion);
            this.SelectedAllCheckChangedCommand = new DelegateCommand<object>(this.SelectedAllCheckChanged);
            this.SaveAsConfigurationContext.PropertyChanged += this.SaveAsConfigurationContext_PropertyChanged;
        }

        #endregion

        #region Properties

        public SaveAsConfigurationContext SaveAsConfigurationContext { get; set; }

        public DelegateCommand<object[]> FieldCheckChangedCommand { get; private set; }

        public DelegateCommand SaveAsConfigurationCommand { get; set; }

        public DelegateCommand<object> SelectedAllCheckChangedCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// paras[0] is the radio and paras[1] its check value before the change, so true means it
        /// is being unchecked.
        /// </summary>
        private void FieldCheckChanged(object[] paras)
        {
            RadioBase radioBase = (RadioBase)paras[0];

            if ((bool)paras[1])
            {
                this.SaveAsConfigurationContext.SelectedRadios.Remove(radioBase);
            }
            else
            {
                this.SaveAsConfigurationContext.SelectedRadios.Add(radioBase);
            }
        }

        public void SaveAsConfiguration()
        {
            try
            {
                // The dialog closes only when the command returns true; a false result leaves it
                // open without a message.
                if ((bool)this.CommandHandler.SaveAsConfigurationCommand.Execute(this.SaveAsConfigurationContext))
                {
                    this.CloseCommand.Execute();
                    //Set Cancelled state to false if it is cancelled and data saved
                    this.SaveAsConfigurationContext.IsCanclled = false;
                }
            }
            catch (Exception ex)
            {
                // The error is shown under a fixed heading line, with the handler's text on the
                // next line.
                this.SaveAsConfigurationContext.ExceptionMessage = string.Format(CultureInfo.CurrentCulture, "{0}\r\n{1}", Resources.RMC_Views_SaveAsConfiguration_ExportConfiguration, ExceptionHandler.Receive(ex, false));
            }
        }

        /// <summary>
        /// select all checkbox changed, notify the view to update the row selection
        /// </summary>
        /// <param name="parameters">
        /// 1) when the select isnt checked on using the radio list header checkbox
        /// object[0]: the check value of select all checkbox
        /// object[1]: the list of radios in the radio list, type is List<UIModelBase>, just as the itesource of the GridControl
        /// 2) when the select is checked or unchecked on clulmn headr
        /// Nullable{bool} value, the check value of select all checkbox
        /// </param>
        private void SelectedAllCheckChanged(object parameters)
        {
            // A bool? comes from the view's header checkbox; an array comes from the other caller
            // and carries its own radio list.
            object[] paras = parameters as object[];

            //the parameter is Nullable<bool> ==> select all checkbox changed on column header, update each row's selection
            if (paras == null)
            {
                bool? isSelectAllChecked = (bool?)parameters;

                // A null state is treated as unchecked and clears the selection.
                if (isSelectAllChecked.GetValueOrDefault())
                {
                    // Adding without a Clear first relies on SelectedRadios tolerating radios that
                    // are already in it.
                    foreach (RadioBase item in this.SaveAsConfigurationContext.Radios)
                    {
                        this.SaveAsConfigurationContext.SelectedRadios.Add(item);
                    }
                }
                else
                {
                    this.SaveAsConfigurationContext.SelectedRadios.Clear();
                }
            }
            else//the parameter is an array of Nullable<bool> and List<UIModelBase>
            {
                bool? isSelectAllChecked = (bool?)paras[0];
                List<UIModelBase> data = paras[1] as List<UIModelBase>;

                if (isSelectAllChecked.GetValueOrDefault())
                {
                    foreach (UIModelBase item in data)
                    {
                        // Items that are not RadioBase are added as null.
                        this.SaveAsConfigurationContext.SelectedRadios.Add(item as RadioBase);
                    }
                }
                else
                {
                    this.SaveAsConfigurationContext.SelectedRadios.Clear();
                }
            }
        }

        /// <summary>
        /// Any exception from the check disables Save instead of reaching the binding engine.
        /// </summary>
        public bool CanSaveAsConfiguraion()
        {
            try
            {
                return this.CommandHandler.SaveAsConfigurationCommand.CanExecute(this.SaveAsConfigurationContext);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Receive(ex, false);
                return false;
            }
        }

        private void SaveAsConfigurationContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ExceptionMessage is skipped so the reset below cannot clear the message just written
            // by SaveAsConfiguration.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            // Editing any other field clears the previous error and re-evaluates whether Save is
            // enabled.
            this.SaveAsConfigurationContext.ExceptionMessage = string.Empty;
            this.SaveAsConfigurationCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
