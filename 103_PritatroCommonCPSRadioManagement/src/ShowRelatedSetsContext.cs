/*
 * Holds a set and the sets related to it; both setters notify on a new reference without checking
 * IsLoading.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowRelatedSetsContext : ContextBase
    {
        private Set set;
        private ObservableCollection<Set> _relatedSets;

        /// <summary>
        /// Changing Set leaves RelatedSets as it was; the caller assigns the matching list.
        /// </summary>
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

        public ObservableCollection<Set> RelatedSets
        {
            get { return _relatedSets; }
            set
            {
                // Item changes in the current collection do not pass through here.
                if (_relatedSets != value)
                {
                    _relatedSets = value;
                    RaisePropertyChanged(() => RelatedSets);
                }
            }
        }
    }
}
