using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Holds the user's answer when leaving a configuration. The configuration id is set once at
    /// construction and may be null.
    /// </summary>
    public class LeaveConfigurationConfirmationContext : ContextBase
    {
        public LeaveConfigurationConfirmationContext(Nullable<Guid> configurationId)
        {
            this.ConfigurationId = configurationId;
        }

        /// <summary>
        /// Whether user confirms
        /// </summary>
        public Boolean IsConfirmed { get; set; }

        /// <summary>
        /// Indicates which configuration to leave
        /// </summary>
        public Nullable<Guid> ConfigurationId { get; private set; }

        private LeaveConfigurationOptions option;
        /// <summary>
        /// Option user chooses to leave a configuration
        /// </summary>
        public LeaveConfigurationOptions Option
        {
            get
            {
                return this.option;
            }
            set
            {
                // Only a different option raises a notification, so setting the same option again
                // stays silent.
                if (value != this.option)
                {
                    this.option = value;
                    this.RaisePropertyChanged("Option");
                }
            }
        }
    }
}
