using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Holds the user's answer when leaving a set. The configuration id is set once at construction
    /// and may be null.
    /// </summary>
    public class LeaveSetConfirmationContext : ContextBase
    {
        public LeaveSetConfirmationContext(Guid? configurationId)
        {
            ConfigurationId = configurationId;
        }

        public bool IsConfirmed { get; set; }

        public Guid? ConfigurationId { get; private set; }

        private LeaveSetOption option;

        public LeaveSetOption Option
        {
            get { return option; }
            set
            {
                if (value != option)
                {
                    option = value;
                    RaisePropertyChanged("Option");
                }
            }
        }
    }
}
