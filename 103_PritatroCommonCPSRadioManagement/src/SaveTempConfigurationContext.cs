/*
 * Holds the name under which a compare cache is saved, the cache itself, and whether the user
 * chose to save.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SaveTempConfigurationContext : ContextBase
    {
        private string newConfigurationName;

        /// <summary>
        /// Writes the name field directly, so construction raises no NewConfigurationName
        /// notification.
        /// </summary>
        public SaveTempConfigurationContext(CompareCache cache, string configName)
        {
            this.CompareCache = cache;
            this.newConfigurationName = configName;
        }

        public string NewConfigurationName
        {
            get
            {
                return this.newConfigurationName;
            }
            set
            {
                if(this.newConfigurationName != value)
                {
                    this.newConfigurationName = value;
                    this.RaisePropertyChanged("NewConfigurationName");
                }
            }
        }

        /// <summary>
        /// Always returns an empty string and has no setter.
        /// </summary>
        public string RadioAlias
        {
            get
            {
                return String.Empty;
            }
        }

        public CompareCache CompareCache { get; private set; }

        // Is user choice to save the cache
        public Boolean IsSaved { get; set; }
        
    }
}
