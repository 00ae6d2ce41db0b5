/*
 * Holds a set and a view of the configurations related to it. Each setter raises a change whenever
 * a different reference arrives, regardless of loading.
 */
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowRelatedConfigurationsContext : ContextBase
    {
        private Set set;
        private ICollectionView _relatedConfigurations;

        public Set Set
        {
            get { return set; }
            set
            {
                if (this.set != value)
                {

                    this.set = value;
                    RaisePropertyChanged(() => Set);
                }
            }
        }

        public ICollectionView RelatedConfigurations
        {
            get { return _relatedConfigurations; }
            set
            {
                // The view is replaced as a whole; filtering or sorting it does not pass through
                // this setter.
                if (_relatedConfigurations != value)
                {
                    _relatedConfigurations = value;
                    RaisePropertyChanged(() => RelatedConfigurations);
                }
            }
        }
    }
}
