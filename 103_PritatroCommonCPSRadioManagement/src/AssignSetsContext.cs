/*
 * Holds the state for assigning sets: a collection of chosen Set items and a SetCategory. Each
 * property stores a new value only when it differs from the current one, and then calls
 * RaisePropertyChanged with the property's name unless IsLoading is true.
 */
using System.Collections.ObjectModel;

using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AssignSetsContext : ContextBase
    {
        private ObservableCollection<Set> selectedSets;      
        private SetCategory setCategory;

        public AssignSetsContext()
        {       
            // SelectedSets starts as an empty ObservableCollectionFast rather than null, so
            // callers can add to it at once.
            selectedSets = new ObservableCollectionFast<Set>();
        }
               
        public ObservableCollection<Set> SelectedSets
        {
            get
            {
                return selectedSets;
            }

            set
            {
                if (selectedSets != value)
                {
                    selectedSets = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"SelectedSets");
                    }
                }
            }
        }
              
        public SetCategory SetCategory
        {
            get
            {
                return setCategory;
            }

            set
            {
                if (setCategory != value)
                {
                    setCategory = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"SetCategory");
                    }
                }
            }
        }

        /// <summary>
        /// Plain auto-property: setting it never calls RaisePropertyChanged, whatever IsLoading
        /// holds.
        /// </summary>
        public SetCategory OriginalSetCategory { get; set; }
    }
}
