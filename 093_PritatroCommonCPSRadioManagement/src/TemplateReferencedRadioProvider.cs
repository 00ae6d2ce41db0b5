/*
 * Lists the radios that reference one template as a view cache of RadioOption rows.
 * TemplateReferencedRadioProvider fetches one range at a time by template ID. It wraps each
 * converted radio in a RadioOption that carries the radio's serial number with Option set to true,
 * and times the fetch. The count query passes the template ID as a one-element list.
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
    public class TemplateReferencedRadiosViewCache : ViewCache<RadioOption>
    {
        public TemplateReferencedRadiosViewCache(Guid templateUuid)
            : base(new TemplateReferencedRadioProvider(templateUuid), null, 500)
        {

        }
    }
    public class TemplateReferencedRadioProvider : IItemsProvider<RadioOption>
    {
        /// <summary>
        /// The single template whose referencing radios are paged. It is fixed for the life of the
        /// provider.
        /// </summary>
        private readonly Guid templateId;

        public TemplateReferencedRadioProvider(Guid templateUuid)
        {
            templateId = templateUuid;
        }

        public IList<RadioOption> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopWatch = new Stopwatch();
            milliseconds = 0;
            stopWatch.Start();
            var entitySummaryViewList = ServerAccessor.GetInstance().GetReferencedRadioList(templateId,
                                                                                                startIndex, length, false);
            var summaryViewList = new List<RadioOption>();
            foreach (var entityRadio in entitySummaryViewList)
            {
                // Option starts as true for every row built here.
                var summaryView = new RadioOption { SerialNumber = entityRadio.SerialNumber, Option = true, InnerRadio = ModelConverter.ToUiModel(entityRadio, true) };
                summaryViewList.Add(summaryView);
            }

            stopWatch.Stop();
            milliseconds = (int) stopWatch.ElapsedMilliseconds;
            return summaryViewList;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetReferencedRadiosCount(new List<Guid> { templateId }, false, true);
        }

        /// <summary>
        /// The body is empty, so RadioOption rows get no validator attached.
        /// </summary>
        public void SetValidator(RadioOption item)
        {
        }
    }
}
