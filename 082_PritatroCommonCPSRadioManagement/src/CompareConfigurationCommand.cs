/*
 * Starts a compare of two selected configurations on the single batch compare operation, once both
 * are confirmed to exist and the user holds view access to them; earlier summaries are cleared
 * before the new compare begins.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Compares exactly two selected configurations, while no batch compare is running.
    /// </summary>
    internal class CompareConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Exactly one argument, a list of configurations, is accepted; any other shape
            // disables the command instead of throwing.
            if (paras == null || paras.Length != 1 || !(paras[0] is IList<Configuration> configs))
            {
                return false;
            }

            return configs.Count == 2 && !CompareBatchOperation.Instance.IsRunning;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var configs = paras[0] as IList<Configuration>;
            CompareUtility.MakeSureConfigurationExist(configs);
            this.LocalService.CheckAccessForConfigurationResources(configs.Select(x => x.ID.ToString()).ToList(), "view");

            CompareResultSummariesContext.GetInstance().CleanResult();
            CompareBatchOperation.Instance.DoCompare(configs[0], configs[1], CompareMode.DISTINCT_CONFIG);
            return true;
        }
    }
}
