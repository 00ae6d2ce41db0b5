/*
 * Holds the reference relations between sets for display, and whether the user confirmed. Each
 * property raises its change notification only when its value or reference changes.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowSetReferenceContext : ContextBase
    {
        private bool isConfirmed;

        private ObservableCollection<RefRelationSet> _refRelationSets;

        public ObservableCollection<RefRelationSet> RefRelationSets
        {
            get { return _refRelationSets; }
            set
            {
                // Only replacing the collection raises RefRelationSets; changes inside the
                // collection raise nothing here.
                if (_refRelationSets != value)
                {
                    _refRelationSets = value;
                    RaisePropertyChanged("RefRelationSets");
                }
            }
        }

        public bool IsConfirmed
        {
            get { return isConfirmed; }
            set
            {
                if (value != isConfirmed)
                {
                    isConfirmed = value;
                    RaisePropertyChanged("IsConfirmed");
                }
            }
        }
    }
}
