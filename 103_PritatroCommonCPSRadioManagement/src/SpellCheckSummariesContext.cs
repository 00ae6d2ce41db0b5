/*
 * Holds the state of a spell-check summary view as one shared instance: progress, a filter option,
 * search and count text, and a collection view over results. Progress, FilterOption and CountText
 * store a new value only when it differs, and raise a change notice unless IsLoading is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SpellCheckSummariesContext : ContextBase
    {
        private static SpellCheckSummariesContext _instance;
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static SpellCheckSummariesContext GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SpellCheckSummariesContext();
            }
            return _instance;

        }

        /// <summary>
        /// Private by default, so instances come only through GetInstance.
        /// </summary>
        SpellCheckSummariesContext()
        {
            _progress = 0;
            this._filterOption = SpellCheckResultsFilterOption.All;
            // The results view wraps a new, empty collection and, being get-only, stays the same
            // view for the instance's lifetime.
            this.SpellCheckResults = CollectionViewSource.GetDefaultView(new ObservableCollectionMT<SpellCheckResultItem>());
        }

        private double _progress = 0;
        public double Progress
        {
            get { return _progress; }
            set
            {
                if (value != _progress)
                {
                    _progress = value;
                    // While IsLoading is true, the value is stored without notifying listeners.
                    if (!IsLoading)
                        RaisePropertyChanged("Progress");
                }
            }
        }


        private SpellCheckResultsFilterOption _filterOption = SpellCheckResultsFilterOption.All;
        public SpellCheckResultsFilterOption FilterOption
        {
            get { return _filterOption; }
            set
            {
                if (value != _filterOption)
                {
                    _filterOption = value;
                    if (!IsLoading)
                        RaisePropertyChanged("FilterOption");
                }
            }
        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                // Unlike the other setters, this stores every value and raises no change notice.
                _searchText = value;
            }
        }

        private string _countText;

        public string CountText
        {
            get { return _countText; }
            set
            {
                if (value != _countText)
                {
                    _countText = value;
                    if (!IsLoading)
                        RaisePropertyChanged("CountText");
                }
            }
        }
        public ICollectionView SpellCheckResults { get; }
    }
}
