/*
 * Pages the sets of one set category from the server into a ViewCache and leaves out any set the
 * category already holds in its Sets list. The cache calls the nested provider's FetchRange for
 * each range and GetTotalCount for the size. FetchRange asks PreloadFieldsHandler whether the
 * category has preload fields. It then reads either plain summaries or records with those fields,
 * and InitSet turns each one into a Set. The parent id and the category are fixed at construction
 * and are passed to each server call.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class AssignSetsViewCache : ViewCache<Set>
    {
        public AssignSetsViewCache(Guid? parentId, SetCategory setCategory, IFilter<Set> filter = null)
            : base(new SetViewProvider(parentId, setCategory), filter, 500)
        {
        }

        private class SetViewProvider : IItemsProvider<Set>
        {
            private readonly SetCategory setCategory;
            private readonly Guid? parentId;

            public SetViewProvider(Guid? parentId, SetCategory setCategory)
            {
                this.parentId = parentId;
                this.setCategory = setCategory;
            }

            public IList<Set> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch watch = new Stopwatch();
                milliseconds = 0;
                watch.Start();
                var returnList = new List<Set>();

                // Sets already in the category are skipped below, so a page can hold fewer than
                // length items even when the server returns a full range.
                var currentModelList = setCategory.Sets;
                List<KeyValuePair<string, bool>> preloadFieldList = PreloadFieldsHandler.GetPreloadFields(setCategory.Name);
                // Only null selects the summary path; an empty preload list still goes to
                // ListDBRecordFields.
                if (preloadFieldList == null)
                {
                    var summaryList = ServerAccessor.GetInstance(true).GetSetSummaries(parentId,
                            new List<string>() { setCategory.Name }, startIndex, length);
                    foreach (var item in summaryList)
                    {
                        // A summary is skipped when its UUID string equals the string form of the
                        // ID of any set already in the category.
                        if (currentModelList.Where(rc => rc.ID.ToString() == item.UUID).FirstOrDefault() == null)
                        {
                            var model = InitSet(item);
                            returnList.Add(model);
                        }
                    }
                }
                else
                {
                    // The record query takes a list of pairs, each a category name with its field
                    // list; here the list holds only this category.
                    var preloadFieldName = new List<KeyValuePair<string, List<KeyValuePair<string, bool>>>>() { new KeyValuePair<string, List<KeyValuePair<string, bool>>>(setCategory.Name, preloadFieldList) };
                    var dbRecordList = ServerAccessor.GetInstance(true).ListDBRecordFields(parentId, preloadFieldName, startIndex, length);
                    foreach (var item in dbRecordList)
                    {
                        if (currentModelList.Where(rc => rc.ID.ToString() == item.Key.UUID).FirstOrDefault() == null)
                        {
                            // Each record pairs a summary (Key) with its field values (Value), and
                            // InitSet hands the values on as the preload fields.
                            var model = InitSet(item.Key, item.Value);
                            returnList.Add(model);
                        }
                    }
                }
                watch.Stop();
                milliseconds += (int)watch.ElapsedMilliseconds;
                return returnList;
            }

            public int GetTotalCount()
            {
                // The count query gets no parent id and sums every entry the server returns for
                // the one category name, so it counts neither by parent nor only the sets left
                // after skipping.
                int countValue = 0;
                var setTypeList = new List<string>() { setCategory.Name };
                var countResult = ServerAccessor.GetInstance(true).GetSetCount(setTypeList);
                foreach (var item in countResult)
                {
                    countValue += item.Value;
                }
                return countValue;
            }

            public void SetValidator(Set item)
            {
            }

            /// <summary>
            /// convert the RecordSummary(or DBRecord) to Set type
            /// </summary>
            /// <param name="item"></param>
            /// <param name="preloadFieldList">fields lists which need to preload</param>
            /// <returns></returns>
            internal static Set InitSet(RecordSummary item, List<Field> preloadFieldList = null)
            {
                var returnSet = item.ToUiModel();
                ConfigModelBuilder.InitTelePortSetBuilder(returnSet);
                // On the summary path preloadFieldList is null and is passed on as null.
                ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(returnSet, returnSet.ID.Value, returnSet.SetType, preloadFieldList);
                return returnSet;
            }
        }
    }
}
