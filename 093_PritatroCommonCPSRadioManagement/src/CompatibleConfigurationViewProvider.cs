/*
 * Supplies pages of UI Configuration items for a view cache by asking the shared ServerAccessor
 * for configurations that match the stored product family and filter parameter. FetchRange
 * converts each server summary with ModelConverter and reports the time spent. GetTotalCount asks
 * the server for the count under the same two values, so the pages and the total come from one
 * matching rule.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ParameterClasses;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CompatibleConfigurationViewProvider : IItemsProvider<Configuration>
    {
        private readonly ProductFamily? productFamily;
        private readonly FilterParameter_OfListCompatibleConfiguration filterParameter;
        public CompatibleConfigurationViewProvider(ProductFamily? fm, FilterParameter_OfListCompatibleConfiguration filterParameter)
        {
            productFamily = fm;
            this.filterParameter = filterParameter;
        }

        /// <summary>
        /// The reported time covers both the server round trip and the conversion loop. The result
        /// keeps the server's order and holds one item per returned summary.
        /// </summary>
        public IList<Configuration> FetchRange(int startIndex, int length,out int milliseconds)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            IList<ConfigurationViewSummary> configurationViewSummaries = ServerAccessor.GetInstance().ListMatchedConfigurations(productFamily, filterParameter,startIndex, length);
            List<Configuration> list = new List<Configuration>();
            foreach (ConfigurationViewSummary summary in configurationViewSummaries)
            {
                Configuration config = ModelConverter.ToUiModel(summary);
                list.Add(config);
            }
            sw.Stop();
            milliseconds = (int)sw.ElapsedMilliseconds;
            return list;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetMatchedConfigurationCount(productFamily, filterParameter);
        }

        /// <summary>
        /// Does nothing, so configurations from this provider get no validator attached.
        /// </summary>
        public void SetValidator(Configuration item)
        {
        }

    }
}
