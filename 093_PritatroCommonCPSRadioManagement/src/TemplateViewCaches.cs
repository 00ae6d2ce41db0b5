/*
 * Pages template summaries from the server into template UI models for a view cache.
 * TemplateViewCache only wires a TemplateViewProvider into the base ViewCache. The provider gets a
 * ServerAccessor with the same arguments for both the page fetch and the count, converts each
 * summary through ModelConverter, and attaches validators through UiModelValidatorFactory.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using Pritatro.CommonCPS.RadioManagement.ViewCache;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.EntityModel;

    public class TemplateViewCache : ViewCache<TemplateBase>
    {
        public TemplateViewCache()
            : base(new TemplateViewProvider())
        {            
        }
    }

    public class TemplateViewProvider : IItemsProvider<TemplateBase>
    {
        public TemplateViewProvider()
        {
        }

        public IList<TemplateBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            var serverAcccessor = ServerAccessor.GetInstance(true, false);
            // Paging is delegated to the server, so the list holds at most the summaries returned
            // for this window, in server order.
            var templateSummaries = serverAcccessor.ListTemplateSummaries(startIndex, length);
            List<TemplateBase> templateList = new List<TemplateBase>();
            foreach (TemplateSummary summary in templateSummaries)
            {
                var UiModel = ModelConverter.ToUiModel(summary);
                templateList.Add(UiModel);
            }
            watch.Stop();
            milliseconds = (int)watch.ElapsedMilliseconds;
            return templateList;
        }

        public int GetTotalCount()
        {
            var serverAccessor = ServerAccessor.GetInstance(true, false);
            return serverAccessor.GetTemplateCount();
        }
        public void SetValidator(TemplateBase item)
        {
            UiModelValidatorFactory.SetValidator(item);
        }
    }
}
