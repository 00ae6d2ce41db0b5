/*
 * Hosts the save-as-set popup. The view only loads its XAML. The view model hands the shared
 * SaveAsSetContext to the command handler's SetSaveAsCommand, records the outcome on that context,
 * and closes the popup only on success. Any other edit to the context clears earlier error text
 * and re-checks whether saving is allowed.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// SaveAsSetView.xaml 的交互逻辑
    /// </summary>
    public partial class SaveAsSetView : UserControl
    {
        public SaveAsSetView()
        {
            InitializeComponent();
        }
    }

    public class SaveAsSetViewModel : PopoupViewModelBase
    {
        public SaveAsSetViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, SaveAsSetContext saveAsSetContext)
            : base(eventAggregator, commandHandler)
        {
            this.SaveAsSetContext = saveAsSetContext;
            this.SaveAsSetContext.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SaveAsSetContext_PropertyChanged);
            this.SaveAsCommand = new DelegateCommand(SaveAs, CanSaveAs);
        }

        public SaveAsSetContext SaveAsSetContext { get; private set; }
        public DelegateCommand SaveAsCommand { get; private set; }

        /// <summary>
        /// The command's result is cast to bool. True clears IsCancelled and closes the popup,
        /// while false sets IsCancelled and keeps it open. Any exception, including a failed cast,
        /// becomes ExceptionMessage for display, and the popup stays open.
        /// </summary>
        private void SaveAs()
        {
            try
            {
                if ((bool)this.CommandHandler.SetSaveAsCommand.Execute(this.SaveAsSetContext))
                {
                    this.SaveAsSetContext.IsCancelled = false;
                    this.CloseCommand.Execute();
                }
                else
                {
                    this.SaveAsSetContext.IsCancelled = true;
                }
            }
            catch (Exception e)
            {
                this.SaveAsSetContext.ExceptionMessage = ExceptionHandler.Receive(e);
            }
        }

        private bool CanSaveAs()
        {
            return this.CommandHandler.SetSaveAsCommand.CanExecute(this.SaveAsSetContext);
        }

        private void SaveAsSetContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignoring ExceptionMessage changes stops the clearing below from re-entering this
            // handler if the context reports that property. It also keeps an error just set by
            // SaveAs from being wiped at once.
            if (e.PropertyName == "ExceptionMessage")
            {
                return;
            }

            this.SaveAsSetContext.ExceptionMessage = string.Empty;
            this.SaveAsCommand.RaiseCanExecuteChanged();
        }
    }
}
