/*
 * Provides paged rows that pair templates with the radios that reference them. There are two
 * variants: one covers every referencing radio, and the other covers only radios that match a
 * firmware upgrade, or also a downgrade. Each call turns the held template list into an ID list.
 * It then asks the shared DataProviderService for one page of key/radio entries or for the total
 * count. Each entry becomes a TemplateRadioPair that carries its template, an optional UI radio
 * and a localized error text. The view-cache class only builds the upgrade provider from its
 * constructor arguments and passes it to the base ViewCache.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using System.Linq;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Pritatro.CommonCPS.RadioManagement.ViewCache;
    using EntityModel.GenericModel;

    public class TemplateRelatedRadiosProvider : IItemsProvider<TemplateRadioPair>
    {
        readonly List<TemplateBase> templateList;

        public TemplateRelatedRadiosProvider(List<TemplateBase> templateList)
        {
            this.templateList = templateList;
        }

        public IList<TemplateRadioPair> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            // The page window (startIndex, length) goes straight to the service, so paging is done
            // on the service side. Each call sends the IDs of all held templates.
            var radios = ServiceContainer.Instance.DataProviderService.GetReferencedRadios(templateList.Select(p => p.TemplateID).ToList(), startIndex, length);
            List<TemplateRadioPair> radiosList = new List<TemplateRadioPair>();
            foreach (var summary in radios)
            {
                // Matches the entry back to its template by Uuid. First throws
                // InvalidOperationException if no held template has that ID. If several templates
                // share an ID, the earliest one wins.
                var template = templateList.First(p => p.TemplateID == summary.Key.Uuid);
                var resultString = string.Empty;
                // Each pair's text stays empty unless the service attached exception data for that
                // entry. In that case the error ID and its parameters are resolved to a resource
                // string.
                if (summary.Key.ExceptionData != null)
                {
                    resultString = ResourcesWrapper.GetResourceValue(summary.Key.ExceptionData.ErrorId, summary.Key.ExceptionData.Paramters);
                }
                // A missing radio value still yields a pair, with a null radio, so the error text
                // can be shown without a radio.
                RadioBase radio = summary.Value == null ? null : ModelConverter.ToUiModel(summary.Value, true);
                TemplateRadioPair pair = new TemplateRadioPair(template, radio, resultString);
                radiosList.Add(pair);
            }
            watch.Stop();
            // Reports only the time spent in this call. The long elapsed count is narrowed to int.
            milliseconds = (int)watch.ElapsedMilliseconds;
            return radiosList;
        }

        public int GetTotalCount()
        {
            // Counts with the same template-ID set that FetchRange pages over, so the total and
            // the pages agree.
            return ServiceContainer.Instance.DataProviderService.GetReferencedRadiosCount(templateList.Select(p => p.TemplateID).ToList());
        }

        public void SetValidator(TemplateRadioPair pair)
        {
        }
    }

    public class TemplateRelatedRadiosViewCacheForPcrUpgarde : ViewCache<TemplateRadioPair>
    {
        public TemplateRelatedRadiosViewCacheForPcrUpgarde(List<TemplateBase> templateList, System.Guid firmwareID, bool isAllowDowngrade)
            : base(new TemplateRelatedRadiosProviderForPcrUpgrade(templateList, firmwareID, isAllowDowngrade))
        {

        }
    }

    public class TemplateRelatedRadiosProviderForPcrUpgrade : IItemsProvider<TemplateRadioPair>
    {
        readonly List<TemplateBase> templateList;
        readonly System.Guid firmwareID;
        readonly bool isAllowDowngrade;

        public TemplateRelatedRadiosProviderForPcrUpgrade(List<TemplateBase> templateList, System.Guid firmwareID, bool isAllowDowngrade)
        {
            this.templateList = templateList;
            this.firmwareID = firmwareID;
            this.isAllowDowngrade = isAllowDowngrade;
        }

        public IList<TemplateRadioPair> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            List<System.Guid> templateIdList = templateList.Select(item => item.TemplateID).ToList();
            // Same flow as the plain provider. The query also narrows entries to radios that match
            // firmwareID, honouring the downgrade flag.
            Dictionary<EntitySummary, MatrixRadioSummaryDTO> radios =
                ServiceContainer.Instance.DataProviderService.GetMatchedReferenceRadiosForUpgrade(templateIdList, firmwareID, isAllowDowngrade,startIndex,length);
            List<TemplateRadioPair> radiosList = new List<TemplateRadioPair>();
            foreach (var summary in radios)
            {
                var template = templateList.First(p => p.TemplateID == summary.Key.Uuid);
                var resultString = string.Empty;
                if (summary.Key.ExceptionData != null)
                {
                    resultString = ResourcesWrapper.GetResourceValue(summary.Key.ExceptionData.ErrorId, summary.Key.ExceptionData.Paramters);
                }
                RadioBase radio = summary.Value == null ? null : ModelConverter.ToUiModel(summary.Value, true);
                TemplateRadioPair pair = new TemplateRadioPair(template, radio, resultString);
                radiosList.Add(pair);
            }
            watch.Stop();
            milliseconds = (int)watch.ElapsedMilliseconds;

            return radiosList;
        }

        public int GetTotalCount()
        {
            // Uses the same firmware and downgrade filter as FetchRange, so the count matches the
            // pages.
            return ServiceContainer.Instance.DataProviderService.GetUpgradeMatchedMatrixRadiosCount(templateList.Select(p => p.TemplateID).ToList(), firmwareID, isAllowDowngrade);
        }

        public void SetValidator(TemplateRadioPair pair)
        {
        }
    }
}
