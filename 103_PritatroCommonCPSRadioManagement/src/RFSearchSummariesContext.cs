/*
 * Shared search state for an RF search panel, created only through GetInstance. The first call
 * builds the single instance with an empty result view over an ObservableCollectionMT and copies
 * the saved search keywords from user settings into the history. The option, keyword and
 * whole-word setters raise changes on every real edit, while TargetNode stores silently.
 * ClearSearchResult empties the keyword and the list behind the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RFSearchSummariesContext : ContextBase
    {
        #region Fields

        private ITreeNode _targetTreeNode;

        private RFSearchOption _SearchOption;
        private bool _matchWholeWord;
        private string _searchKeywords;
        /// <summary>
        /// Created lazily by GetInstance and kept from then on.
        /// </summary>
        private static RFSearchSummariesContext _instance;

        /// <summary>
        /// Wraps the collection created in the constructor. ClearSearchResult relies on its
        /// SourceCollection being an IList of RFSearchResultItem.
        /// </summary>
        private ICollectionView _rfSearchResults;

        #endregion

        #region Properties
        /// <summary>
        /// TargetNode is tree node which search engine will search from it.
        /// </summary>
        public ITreeNode TargetNode
        {
            get
            {
                return this._targetTreeNode;
            }
            set
            {
                // No change event here, so bindings on TargetNode are not told about a new node.
                if (value != this._targetTreeNode)
                {
                    this._targetTreeNode = value;
                }
            }
        }

        public RFSearchOption SearchOption
        {
            get
            {
                return this._SearchOption;
            }

            set
            {
                if (value != this._SearchOption)
                {
                    this._SearchOption = value;
                    RaisePropertyChanged(() => SearchOption);
                }
            }
        }

        public bool MatchWholeWord
        {
            get
            {
                return this._matchWholeWord;
            }

            set
            {
                if (value != this._matchWholeWord)
                {
                    this._matchWholeWord = value;
                    RaisePropertyChanged(() => MatchWholeWord);
                }
            }
        }

        public string SearchKeywords
        {
            get
            {
                return this._searchKeywords;
            }
            set
            {
                if (value != this._searchKeywords)
                {
                    this._searchKeywords = value;

                    RaisePropertyChanged(() => SearchKeywords);
                }
            }
        }
        /// <summary>
        /// HistorySearchKeyWord
        /// </summary>
        public ObservableCollection<String> HistorySearchKeyWord { get; private set; }

        /// <summary>
        /// RFSearchResults
        /// </summary>
        public ICollectionView RFSearchResults
        {
            get
            {
                return this._rfSearchResults;
            }
            set
            {
                if (value != this._rfSearchResults)
                {
                    _rfSearchResults = value;
                }

                // Raises a change on every assignment outside loading, even when the same view is
                // assigned again, so reassigning still refreshes bindings.
                if (!this.IsLoading)
                    RaisePropertyChanged(() => RFSearchResults);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Private, so GetInstance is the only way to create an instance. The result view and the
        /// history both start empty.
        /// </summary>
        private RFSearchSummariesContext()
        {
            _rfSearchResults = CollectionViewSource.GetDefaultView(new ObservableCollectionMT<RFSearchResultItem>());
            HistorySearchKeyWord = new ObservableCollection<string>();
        }

        /// <summary>
        /// Settings are read only on the first call; later changes to the saved keywords do not
        /// reach an existing instance.
        /// </summary>
        public static RFSearchSummariesContext GetInstance()
        {
            if (_instance == null)
            {
                #region Load Search History
                _instance = new RFSearchSummariesContext();
                // When the saved keyword list is null, the empty history from the constructor
                // stays.
                if (Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.SetEditorSearchKeyWords != null)
                {
                    ObservableCollection<string> items = new ObservableCollection<string>();
                    foreach (string value in Global.UserConfig.Settings.SetEditorSearchKeyWords)
                    {
                        items.Add(value);
                    }

                    _instance.HistorySearchKeyWord = items;
                }
                #endregion
            }

            return _instance;
        }

        public void ClearSearchResult()
        {
            // Goes through the property, so a change is raised unless the keyword was already
            // empty; the view object itself is kept.
            SearchKeywords = string.Empty;
            (_rfSearchResults.SourceCollection as IList<RFSearchResultItem>).Clear();
        }
        #endregion
    }
}
