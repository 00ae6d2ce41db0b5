/*
 * Confirms leaving a configuration from a popup. Save marks the injected context as confirmed and
 * closes, so the chosen option and IsConfirmed stay on the context object that was passed in.
 * Before that, the SaveAndLeave option with a known configuration id first asks the server whether
 * the current user may modify that configuration.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.Command;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public  class LeaveConfigurationConfirmationViewModel : PopoupViewModelBase
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator">Event Aggregator.</param>
        /// <param name="leaveConfigurationConfirmationContext">Leave Configuration Confirmation Context</param>
        public LeaveConfigurationConfirmationViewModel(IEventAggregator eventAggregator, LeaveConfigurationConfirmationContext leaveConfigurationConfirmationContext)
            : base(eventAggregator)
        {
            this.LeaveConfigurationConfirmationContext = leaveConfigurationConfirmationContext;
            // No CanExecute delegate is given, so the save command is always enabled.
            this.SaveCommand = new DelegateCommand(this.Save);         
          
        }
     
        /// <summary>
        /// Output Context.
        /// </summary>
        public LeaveConfigurationConfirmationContext LeaveConfigurationConfirmationContext { get; private set;  }

        public DelegateCommand SaveCommand { get; private set; }

        #region Private Methods


        /// <summary>
        /// Confirm leaving the configuration
        /// </summary>
        private void Save()
        {
            if (this.LeaveConfigurationConfirmationContext.Option == LeaveConfigurationOptions.SaveAndLeave)
            {
                // When ConfigurationId is null, the server check is skipped and the leave is
                // confirmed directly.
                if (LeaveConfigurationConfirmationContext.ConfigurationId.HasValue)
                {
                  // HasValue was checked above, so ToString on the nullable gives the text of the
                  // id itself.
                  ServerAccessor.GetInstance().CheckAccessForConfigurationResource(LeaveConfigurationConfirmationContext.ConfigurationId.ToString(), "modify");
                }//To avoid overwriting configuration that has been updated by others, do the permissions checking for LEAVE_WITH_SAVE options
            }
            // If the access check above throws, these lines never run: IsConfirmed keeps its
            // previous value and the popup stays open.
            this.LeaveConfigurationConfirmationContext.IsConfirmed = true;
            this.CloseCommand.Execute();
        }

        #endregion
    }
}
