/*
 * Holds one shared set of compare results and the state shown around them (progress, filter
 * option, search text, count, selection and the source and target column labels). GetInstance
 * hands out a single lazily created object, so callers share the same state. Results live in one
 * observable list wrapped by a default collection view; replacing the results copies items into
 * that list rather than swapping it, so bound views keep the same view object. Most setters raise
 * change notifications only while the inherited IsLoading flag is false.
 */
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.ResourceRepository;
using System.Windows.Data;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// ContextBase for abstract class CompareResultSummariesViewModelBase, make inherited model object sharing compare results in same type of UI: Read Only or Edit. 
    /// </summary>
    public class CompareResultSummariesContext : ContextBase
    {
        #region Instance Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        private CompareResultSummariesContext()
        {
            // The list is static while the view is per instance; GetInstance creates an instance
            // only while none exists, which keeps the two paired.
            _compareCollectionList = new ObservableCollectionMT<CompareResultViewInfo>();
            _compareResults = CollectionViewSource.GetDefaultView(_compareCollectionList);
        }
        /// <summary>
        /// Get the shared instance of the context.
        /// </summary>
        public static CompareResultSummariesContext GetInstance()
        {
            // The first call builds the instance; later calls return that same object.
            if (_instance == null)
                _instance = new CompareResultSummariesContext();

            return _instance;
        }
        #endregion

        #region Instance Variables/Properties

        #region Property Progress

        private double _progress;
        /// <summary>
        /// Property progress
        /// </summary>
        public double Progress
        {
            get { return _progress; }
            set
            {
                // Notification is skipped when the value is unchanged and while IsLoading is true,
                // so a change made during loading is stored but not announced.
                if (value != _progress)
                {
                    _progress = value;
                    if (!IsLoading)
                        RaisePropertyChanged("Progress");
                }
            }
        }
        #endregion

        #region Property FilterOption

        private CompareResultsFilterOption _filterOption;
        /// <summary>
        /// Property FilterOption
        /// </summary>
        public CompareResultsFilterOption FilterOption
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
        #endregion

        #region Property SearchText

        /// <summary>
        /// Property SearchText, get and set the text of search, not data loading friendly
        /// </summary>
        public string SearchText
        {
            // Auto-property with no change notification, so bindings are not told when code sets
            // it.
            get;set;
        }
        #endregion

        #region Property CompareResults, support two-way binding

        private readonly ICollectionView _compareResults;
        private static ObservableCollectionMT<CompareResultViewInfo> _compareCollectionList;
        /// <summary>
        /// Property CompareResults
        /// </summary>
        public ICollectionView CompareResults
        {
            get
            {
                return _compareResults;
            }
            set
            {
                // A different view is used only if its source is the same list type; its items are
                // then copied in, and any other source is ignored, leaving the current results as
                // they were.
                if (value != _compareResults)
                {
                    if (value.SourceCollection is ObservableCollectionMT<CompareResultViewInfo> tempList)
                        CompareCollectionList = tempList;
                }
            }
        }
        /// <summary>
        /// Property CompareCollectionList
        /// </summary>
        private ObservableCollectionMT<CompareResultViewInfo> CompareCollectionList
        {
            get
            {
                return _compareCollectionList;
            }
            set
            {
                // Assigning the current list itself skips the copy but still raises the
                // CompareResults notification below.
                if (value != _compareCollectionList)
                {
                    // Clearing before AddRange replaces the contents: 3 old items and a 5-item
                    // source leave 5 items, not 8.
                    _compareCollectionList.Clear();
                    _compareCollectionList.AddRange(value);
                }

                if (!IsLoading)
                    RaisePropertyChanged("CompareResults");
            }
        }
        #endregion

        #region Property ResultsCount

        private int _resultsCount;
        /// <summary>
        /// Property ResultsCount
        /// </summary>
        public int ResultsCount
        {
            get { return _resultsCount; }
            set
            {
                if (value != _resultsCount)
                {
                    _resultsCount = value;
                }
                // Unlike Progress, this notification fires even when the count is unchanged, as
                // long as IsLoading is false.
                if (!IsLoading)
                    RaisePropertyChanged("ResultsCount");
            }
        }
        #endregion

        #region Property SelectedItem
        
        private CompareResultViewInfo _selectedItem;
        /// <summary>
        /// Property SelectedItem
        /// </summary>
        public CompareResultViewInfo SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // There is no equality check, so every assignment, including the same item, raises
                // SelectedItem unless loading.
                _selectedItem = value;
                if (!IsLoading)
                    RaisePropertyChanged("SelectedItem");
            }
        }
        #endregion

        #region Property SourceDataAlias

        /// <summary>
        /// Read from the resources once for the type, these defaults are what CleanResult restores.
        /// </summary>
        private static readonly string _sourceDataAliasConst = Resources.RMC_Model_CompareResultItem_Source;
        private string _sourceDataAlias = _sourceDataAliasConst;
        /// <summary>
        /// Property SourceDataAlias
        /// </summary>
        public string SourceDataAlias
        {
            // The getter returns the stored alias, a space, then the value label; the setter
            // stores only the bare alias, and it notifies even when the alias is unchanged.
            get { return _sourceDataAlias + " " + Resources.RMC_Model_CompareResultItem_Value; }
            set
            {
                if (value != _sourceDataAlias)
                {
                    _sourceDataAlias = value;
                }
                if (!IsLoading)
                    RaisePropertyChanged("SourceDataAlias");
            }
        }
        #endregion

        #region Property TargetDataAlias

        private static readonly string _targetDataAliasConst = Resources.RMC_Model_CompareResultItem_Target;
        private string _targetDataAlias = _targetDataAliasConst;
        /// <summary>
        /// Property TargetDataAlias
        /// </summary>
        public string TargetDataAlias
        {
            // Same composition as SourceDataAlias: stored target alias, a space, then the value
            // label.
            get { return _targetDataAlias + " " + Resources.RMC_Model_CompareResultItem_Value; }
            set
            {
                if (value != _targetDataAlias)
                {
                    _targetDataAlias = value;
                }
                if (!IsLoading)
                    RaisePropertyChanged("TargetDataAlias");
            }
        }
        #endregion

        #endregion

        #region Instance Methods
        /// <summary>
        /// Clean information of the context
        /// </summary>
        public void CleanResult()
        {
            // Resets progress, the shared list (emptying the bound view), both aliases and the
            // selection; FilterOption, SearchText and ResultsCount keep their values.
            Progress = 0;
            CompareCollectionList.Clear();
            SourceDataAlias = _sourceDataAliasConst;
            TargetDataAlias = _targetDataAliasConst;
            SelectedItem = null;
        }
        /// <summary>
        /// Update the alias for both the source and target exported .xml files for compare
        /// </summary>
        public void UpdateSourceAndTargetDataAliasses()
        {
            // Raises both alias notifications without changing any value, so bindings re-read the
            // getters, which rebuild each label from the stored alias and the resource text.
            if (!IsLoading)
                RaisePropertyChanged("SourceDataAlias");
            if (!IsLoading)
                RaisePropertyChanged("TargetDataAlias");
        }
        #endregion

        /// <summary>
        /// Backing field for GetInstance; null until the first call.
        /// </summary>
        private static CompareResultSummariesContext _instance = null;
    }
}
