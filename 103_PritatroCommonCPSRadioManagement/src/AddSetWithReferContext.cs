/*
 * Set-adding context that names a referencing set type and field and holds the chosen sets. Only
 * SelectedSets raises a change, and only outside loading.
 */
using System.Collections.ObjectModel;
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSetWithReferContext : AddSetsContext
    {
        private ObservableCollection<Set> selectedSets;
        public string ReferSetType { get; set; }

        public string ReferFieldName { get; set; }

        public ObservableCollection<Set> SelectedSets
        {
            get
            {
                return this.selectedSets;
            }
            set
            {
                // Compares references: only swapping the whole collection reaches this setter, not
                // adding items to the current one.
                if (value != this.selectedSets)
                {
                    this.selectedSets = value;
                    if (!this.IsLoading)
                        RaisePropertyChanged(() => SelectedSets);
                }
            }
        }
    }
}
