/*
 * Dialog state for copying configurations: the source list, a new configuration name, a new set
 * name and whether to copy deeply. Each setter stores only a different value and notifies only
 * while IsLoading is false. IsCopyMultipleConfigurations is computed from the list on every read
 * and raises no event of its own.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CopyConfigurationContext : ContextBase
    {
        private ObservableCollection<Configuration> _configurations;
        private string _newConfigurationName;
        private string _newSetName;
        private bool _isDeepCopyConfiguration = true; // Default setting is true

        public bool IsDeepCopy
        {
            get
            {
                return this._isDeepCopyConfiguration;
            }
            set
            {
                if (value != this._isDeepCopyConfiguration)
                {
                    this._isDeepCopyConfiguration = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => IsDeepCopy);
                }
            }
        }

        public ObservableCollection<Configuration> Configurations
        {
            get
            {
                return _configurations;
            }
            set
            {
                // A new list instance raises a change even if its items match; edits inside the
                // current list do not pass through here.
                if (value != _configurations)
                {
                    _configurations = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => Configurations);
                }
            }
        }

        /// <summary>
        /// True only for two or more configurations; for example, a list of 1 gives false.
        /// Configurations must be assigned first, because this reads Count from it.
        /// </summary>
        public bool IsCopyMultipleConfigurations
        {
            get
            {
                return _configurations.Count > 1;
            }

        }

        public string NewConfigurationName
        {
            get
            {
                return _newConfigurationName;
            }
            set
            {
                if (value != _newConfigurationName)
                {
                    _newConfigurationName = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => NewConfigurationName);
                }
            }
        }

        public string NewSetName
        {
            get
            {
                return _newSetName;
            }
            set
            {
                if (value != _newSetName)
                {
                    _newSetName = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => NewSetName);
                }
            }
        }
    }
}
