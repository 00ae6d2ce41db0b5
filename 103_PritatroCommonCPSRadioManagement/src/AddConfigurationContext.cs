/*
 * Holds the one Configuration that an add-configuration dialog works on. A change is raised only
 * when a different reference is assigned and IsLoading is false.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddConfigurationContext : ContextBase
    {
        private Configuration configuration;
        public Configuration Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                if (value != configuration)
                {
                    configuration = value;
                    // During loading the new configuration is stored, but no event is raised for
                    // it.
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => Configuration);
                }
            }
        }
    }
}
