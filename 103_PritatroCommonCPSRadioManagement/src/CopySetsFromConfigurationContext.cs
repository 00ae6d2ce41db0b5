/*
 * Holds the state of a dialog that copies sets from configurations: a view over the configurations
 * to choose from, the chosen configurations and sets, the target set category, the category it
 * started from and an error code. The selection collections start empty rather than null, so
 * callers can add to them at once.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CopySetsFromConfigurationContext : ContextBase
    {
        #region User Config

        /// <summary>
        /// Created as ObservableCollectionFast but exposed as ObservableCollection. Only assigning
        /// a new instance through a setter raises a property change here; edits to the existing
        /// instance do not.
        /// </summary>
        private ObservableCollection<Set> selectedSets = new ObservableCollectionFast<Set>();
        private ObservableCollection<Configuration> selectedConfigurations = new ObservableCollectionFast<Configuration>();

        private SetCategory setCategory;
        private ICollectionView configurations;

        #endregion User Config

        #region Data contract

        /// <summary>
        /// The been selected configurations' collection.
        /// </summary>
        public ObservableCollection<Configuration> SelectedConfigurations
        {
            get { return selectedConfigurations; }
            set
            {
                // Unlike the other setters in this class, this one announces the change even while
                // IsLoading is set.
                if (value != selectedConfigurations)
                {
                    selectedConfigurations = value;
                    RaisePropertyChanged("SelectedConfigurations");
                }
            }
        }

        /// <summary>
        /// The view of the configurations.
        /// </summary>
        public ICollectionView Configurations
        {
            get { return configurations; }
            set
            {
                if (value != configurations)
                {
                    configurations = value;
                    if (!IsLoading)
                        RaisePropertyChanged("Configurations");
                }
            }
        }

        /// <summary>
        /// The been selected sets' collection.
        /// </summary>
        public ObservableCollection<Set> SelectedSets
        {
            get { return selectedSets; }
            set
            {
                if (value != selectedSets)
                {
                    selectedSets = value;
                    if (!IsLoading)
                        RaisePropertyChanged("SelectedSets");
                }
            }
        }

        /// <summary>
        /// The target SetCategory.
        /// </summary>
        public SetCategory SetCategory
        {
            get { return setCategory; }
            set
            {
                if (value != setCategory)
                {
                    setCategory = value;
                    if (!IsLoading)
                        RaisePropertyChanged("SetCategory");
                }
            }
        }

        /// <summary>
        /// OriginalSetCategory and ErrorCode are plain auto-properties and raise no change
        /// notification.
        /// </summary>
        public SetCategory OriginalSetCategory { get; set; }
        #endregion Data contract

        public int ErrorCode
        {
            get; set;
        }
    }
}
