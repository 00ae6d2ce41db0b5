/*
 * Applies a free-text search to whatever view is bound, either by setting collection-view filters
 * or by toggling record visibility in an Infragistics record collection. The actual match test is
 * delegated to Filters.Filter, which receives the item, the search string and an optional view
 * tag. SearchCondition turns a search string into match and exclude terms, where quoted phrases
 * count as one term and a leading '-' marks a term to exclude. Blank search text clears filters or
 * makes records visible again instead of testing items.
 */
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pritatro.Common;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.Common.LegacyCustomException;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class FilterCommand : CommandBase
    {
        /// <summary>
        /// Expects paras[0] as the search text, paras[1] as the data context and an optional
        /// paras[2] view tag; with fewer than two parameters, or a null context, nothing happens
        /// and null is returned.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var searchString = string.Empty;
            string viewInfo = null;
            if (paras.Length >= 2)
            {
                if ((paras[0] is string)) searchString = string.Copy(paras[0] as string);
                var dataContext = paras[1];
                if(paras.Length >= 3)
                {
                    viewInfo = (string)paras[2];
                }
                if (dataContext != null)
                {
                    // When the source behind the view is a DataSourceSet collection, every view
                    // held by each set is filtered; otherwise only the given view is.
                    if (dataContext is ICollectionView)
                    {
                        var dataContextList = new List<ICollectionView>();
                        var dataContextCollection = (dataContext as ICollectionView).SourceCollection;
                        if(dataContextCollection is ObservableCollection<DataSourceSet>)
                        {
                            foreach (var data in dataContextCollection)
                            {
                                // Each pass adds this DataSourceSet's views to the list, so every
                                // set's views get filtered.
                                dataContextList.AddRange(((DataSourceSet)data).Setsdictionary.Values.ToList<ICollectionView>());
                            }
                        }
                        else 
                        {
                            var collectionView = dataContext as ICollectionView;
                            dataContextList.Add(collectionView);
                        }
                        foreach (var e in dataContextList)
                        {
                            if (string.IsNullOrWhiteSpace(searchString))
                            {
                                (e as ListCollectionView).CommitEdit();
                                // A null filter shows every item again.
                                e.Filter = null;
                            }
                            else
                            {
                                (e as ListCollectionView).CommitEdit();
                                // The lambda captures searchString and viewInfo, so the view keeps
                                // reusing these values whenever it refreshes.
                                e.Filter = o => Filters.Filter(o, searchString, viewInfo);
                            }

                        }

                        return null;
                    }
                    else if (dataContext is RecordCollectionBase records)
                    {
                        try
                        {
                            if (string.IsNullOrWhiteSpace(searchString))
                            {
                                // Blank search text makes every non-null record visible, whatever
                                // its type.
                                foreach (Record record in records)
                                {
                                    if (record != null && record.Visibility != Visibility.Visible)
                                    {
                                        record.Visibility = Visibility.Visible;
                                    }
                                }
                            }
                            else
                            {
                                foreach (Record record in records)
                                {
                                    // Only data records are tested; other record types keep their
                                    // current visibility.
                                    if (record.RecordType == RecordType.DataRecord)
                                    {
                                        var dataRecord = (DataRecord)record;
                                        if (Filters.Filter(dataRecord.DataItem, searchString, viewInfo))
                                        {
                                            dataRecord.Visibility = Visibility.Visible;
                                        }
                                        else
                                        {
                                            dataRecord.Visibility = Visibility.Collapsed;
                                            // A hidden record is also deselected, so no row the
                                            // user cannot see stays selected.
                                            dataRecord.IsSelected = false;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors while walking the records are logged and swallowed, so the
                            // filter can end up applied to only part of the records.
                            Logger.Error(ex, "Error occurred in search method");
                        }
                        return null;
                    }
                    else if (dataContext is DataRecord singleRecord)
                    {
                        try
                        {
                            // A single record can only be collapsed here, never made visible, even
                            // when the search text is blank and the item matches.
                            if (!Filters.Filter(singleRecord.DataItem, searchString, viewInfo))
                            {
                                singleRecord.Visibility = Visibility.Collapsed;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "Error occurred in search method during applying filter to one record");
                        }
                        return null;
                    }
                    else
                    {
                        // Any other context type throws, and the message names the type of
                        // RuntimeInfo.ActiveDataContext rather than the type of paras[1].
                        throw new LegacyCommonException(CommonErrorCode.InvalidOperation, FormattableString.Invariant($"Not support collection type is: {Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.ActiveDataContext.GetType().FullName}"));
                    }
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Helper class to process seach condition.
    /// It will categorize the seach string into MatchConditions and ExcludeConditions
    /// </summary>
    class SearchCondition
    {
        /// <summary>
        /// Each match takes one leading token: a double-quoted phrase, a single-quoted phrase or a
        /// run of non-space characters, each of which may carry a '-' prefix. Quoted forms also
        /// need whitespace or the end of the string after the closing quote.
        /// </summary>
        static private readonly Regex _regex = new Regex("((\\s+|^)(\\-\\s*)?\\\"(.+?)\\\"(\\s+|$))|((\\s+|^)(\\-\\s*)?\\\'(.+?)\\\'(\\s+|$))|((\\s+|^)(\\-\\s*)?(\\S+))|((\\s+|^)(\\-\\s*)^)");

        /// <summary>
        /// Blank input leaves both lists empty. Otherwise the trimmed text is split into tokens,
        /// sorted into match and exclude terms, and then de-duplicated. Example: foo -"bar baz" foo
        /// gives MatchConditions [foo] and ExcludeConditions [bar baz].
        /// </summary>
        public SearchCondition(string searchString)
        {
            ExcludeConditions = new List<string>();
            MatchConditions = new List<string>();
            if (string.IsNullOrWhiteSpace(searchString))
            {
                return;
            }

            searchString = searchString.Trim();
            var sections = SplitSearchString(searchString);
            CategorizeSearchConditions(sections);

            ExcludeConditions = ExcludeConditions.Distinct().ToList();
            MatchConditions = MatchConditions.Distinct().ToList();
        }

        public List<string> MatchConditions
        {
            get;
            private set;
        }

        public List<string> ExcludeConditions
        {
            get;
            private set;
        }

        /// <summary>
        /// Strips one pair of matching outer quotes, but only if the trimmed text is longer than
        /// two characters, so "a" becomes a while an empty pair "" stays as it is.
        /// </summary>
        static private string RemoveQuotor(string condition)
        {
            condition = condition.Trim();
            if (condition.Length > 2)
            {
                if ((condition[0] == '\"' && condition[condition.Length - 1] == '\"') ||
                   (condition[0] == '\'' && condition[condition.Length - 1] == '\''))
                {
                    condition = condition.Substring(1, condition.Length - 2);
                }
            }
            return condition;
        }

        /// <summary>
        /// Repeatedly matches the regex and cuts the matched length off the front of the remaining
        /// string, stopping once the rest is blank or one match covers it all. Example: foo -"bar
        /// baz" splits into foo and  -"bar baz", where the second keeps its leading space for
        /// CategorizeSearchConditions to trim.
        /// </summary>
        static private List<string> SplitSearchString(string searchString)
        {
            var sections = new List<string>();

            while (!string.IsNullOrWhiteSpace(searchString))
            {
                var matchResult = _regex.Match(searchString);
                var success = matchResult.Success;
                var line = matchResult.Value;

                sections.Add(line);
                if (searchString.Length == line.Length)
                {
                    break;
                }
                searchString = searchString.Substring(line.Length);
            }
            return sections;
        }

        private void CategorizeSearchConditions(List<string> sections)
        {
            foreach (var s in sections)
            {
                var section = s.Trim();
                // A lone dash is kept as a literal match term rather than an empty exclusion.
                if (section == "-")
                {
                    MatchConditions.Add(section);
                }
                else if (section[0] == '-')
                {
                    // The dash and any spaces after it are dropped before unquoting, so - "x" and
                    // -'x' both exclude x; terms that end up empty are discarded.
                    section = section.Substring(1).TrimStart();
                    section = RemoveQuotor(section);
                    if (section.Length > 0)
                    {
                        ExcludeConditions.Add(section);
                    }
                }
                else
                {
                    section = RemoveQuotor(section);
                    if (section.Length > 0)
                    {
                        MatchConditions.Add(section);
                    }
                }
            }
        }
    }
}
