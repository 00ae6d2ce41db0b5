
/*
 * Dialog state for copying a set and optionally assigning the copy: the new name, the chosen
 * option, whether it is a top set, and the referenced set. Two write-only flags feed three
 * read-only properties that say which options are enabled. Those derived properties raise no
 * change events when the flags change, so a view must read them after the flags are set.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CopyAndAssignSetContext : ContextBase
    {
        private string newSetName;
        /// <summary>
        /// Defaults to true, so both assign options start enabled unless a caller sets
        /// IsNonForceloadSet to false.
        /// </summary>
        private bool isNonForceloadSet = true;
        private CopyAndAssignSetOption option;
        private bool isOnlySupportAssignCurrentConfig;
        private bool isTopSet;
        public Set ReferencedSet { get; set; }
        public SetCategory ReferencedSetCategory { get; set; }
        public CopyAndAssignSetOption Option
        {
            get
            {
                return this.option;
            }
            set
            {
                if (value != this.option)
                {
                    this.option = value;
                    this.RaisePropertyChanged(() => this.Option);
                }
            }
        }

        public string Name
        {
            get
            {
                return this.newSetName;
            }
            set
            {
                if (value != this.newSetName)
                {
                    this.newSetName = value;
                    this.RaisePropertyChanged(() => this.Name);
                }
            }
        }
        public bool IsTopSet
        {
            get
            {
                return this.isTopSet;
            }
            set
            {
                if (value != this.isTopSet)
                {
                    this.isTopSet = value;
                    this.RaisePropertyChanged(() => this.IsTopSet);
                }
            }
        }

        public bool IsEnableCopySetOnly
        {
            get
            {
                return !this.isOnlySupportAssignCurrentConfig;
            }
        }
        /// <summary>
        /// Example: isNonForceloadSet true and isOnlySupportAssignCurrentConfig false gives true.
        /// Setting either flag the other way gives false.
        /// </summary>
        public bool IsEnableCopyAndAssignCurrentConfig
        {
            get
            {
                return this.isNonForceloadSet && !this.isOnlySupportAssignCurrentConfig;
            }
        }
        /// <summary>
        /// Uses the same condition as IsEnableCopyAndAssignCurrentConfig, so the two are always
        /// enabled and disabled together.
        /// </summary>
        public bool IsEnableCopyAndAssignAllConfig
        {
            get
            {
                return this.isNonForceloadSet && !this.isOnlySupportAssignCurrentConfig;
            }
        }

        /// <summary>
        /// Write-only; the value is read only through the derived IsEnable properties.
        /// </summary>
        public bool IsNonForceloadSet
        {
            set
            {
                if (value != this.isNonForceloadSet)
                {
                    this.isNonForceloadSet = value;
                }
            }
        }

        public bool IsOnlySupportAssignCurrentConfig
        {
            set
            {
                if (value != this.isOnlySupportAssignCurrentConfig)
                {
                    this.isOnlySupportAssignCurrentConfig = value;
                }
            }
        }
    }
}
