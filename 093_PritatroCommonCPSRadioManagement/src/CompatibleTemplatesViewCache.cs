/*
 * Pages the templates that fit a given set of radios into a view cache. The cache is built on
 * CompatibleTemplatesViewProvider. For each requested range, the provider asks the server for
 * template summaries, converts each one to a UI template and reports how long the fetch took. The
 * total count comes from a separate server call over the same radio IDs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CompatibleTemplatesViewCache : ViewCache<TemplateBase>
    {
        public CompatibleTemplatesViewCache(List<Guid> radioUUIDList)
            : base(new CompatibleTemplatesViewProvider(radioUUIDList), null, 500)
        {
            
        }
    }


    public class CompatibleTemplatesViewProvider : IItemsProvider<TemplateBase>
    {
        /// <summary>
        /// Both the range query and the count query use these radio IDs. The list passed to the
        /// constructor is kept as is, not copied.
        /// </summary>
        private readonly List<Guid> radioIDList;

        public CompatibleTemplatesViewProvider(List<Guid> radioUUIDList)
        {
            radioIDList = radioUUIDList;
        }
        #region IItemsProvider<TemplateBase> 成员

        public IList<TemplateBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            IList<TemplateSummary> entitySummaryViewList = 
                ServerAccessor.GetInstance().
                GetCompatibleTemplateSummaryList(radioIDList, startIndex, length);

            List<TemplateBase> summaryViewList = new List<TemplateBase>();
            // If the server replies with null, the page is empty instead of an exception being
            // thrown.
            if (entitySummaryViewList != null)
            {
                foreach (var entitySummaryView in entitySummaryViewList)
                {
                    TemplateBase item = ModelConverter.ToUiModel(entitySummaryView);
                    summaryViewList.Add(item);
                }
            }
            stopWatch.Stop();

            // The elapsed time covers the server call and the conversion of every summary, because
            // the stopwatch is only stopped after the loop.
            milliseconds = (int)stopWatch.ElapsedMilliseconds;
            return summaryViewList;
        }

        public int GetTotalCount()
        {
            return (int)ServerAccessor.GetInstance().GetCompatibleTemplateCount(radioIDList);
        }

        public void SetValidator(TemplateBase item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }

        #endregion
    }
}
