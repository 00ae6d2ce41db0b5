using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Holds the user's answer when leaving a set: the option chosen and whether it was confirmed.
    /// </summary>
    public class LeaveSetConfirmationContext : ContextBase
    {
        public LeaveSetConfirmationContext(Nullable<Guid> configurationId)
        {
            this.ConfigurationId = configurationId;
        }

        public Boolean IsConfirmed { get; set; }

        /// <summary>
        /// The configuration the set belongs to, if any
        /// </summary>
        public Nullable<Guid> ConfigurationId { get; private set; }

        private LeaveSetOption option;
        public LeaveSetOption Option
        {
            get { return this.option; }
            set
            {
                if (value != this.option)
                {
                    this.option = value;
                    this.RaisePropertyChanged("Option");
                }
            }
        }
    }
}
