namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Defines the <see cref="MoveDeviceContext" />.
    /// </summary>
    public class MoveDeviceContext : ContextBase
    {
        /// <summary>
        /// Gets or sets the <see cref="Radios"/>.
        /// </summary>
        private ObservableCollection<RadioBase> radios;

        /// <summary>
        /// Radios being moved. Notification is skipped while IsLoading is set.
        /// </summary>
        public ObservableCollection<RadioBase> Radios
        {
            get
            {
                return radios;
            }
            set
            {
                if (value != radios)
                {
                    radios = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Radios");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Groups"/>.
        /// </summary>
        public ObservableCollection<Group> Groups { get; set; }

        /// <summary>
        /// Gets or sets the TargetGroup.
        /// </summary>

        private Group targetGroup;
        /// <summary>
        /// The group the radios move to. It notifies only when the value changes and no load is in
        /// progress.
        /// </summary>
        public Group TargetGroup
        {
            get
            {
                return targetGroup;
            }
            set
            {
                if (value != targetGroup)
                {
                    targetGroup = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("TargetGroup");
                    }
                }
            }
        }
    }
}
