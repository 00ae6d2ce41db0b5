/*
 * Converts a new SAC record built from an AddSACRecordContext into the server model and adds it
 * through the shared SAC record service. It then converts the stored record back into the UI model
 * and, when that gives a record, passes it to the view cache so views listing SAC records can show
 * it.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using System.Windows;
    using System.Windows.Threading;
    using LocalService;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Class --> AddSACRecordCommand
    /// This command is to add SAC records.
    /// </summary>
    internal class AddSacRecordCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>The added SAC record.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] must be an AddSACRecordContext; any other value becomes null under the
            // as-cast, and the GenerateSACRecord call then fails.
            SACRecordSummary serverModelItem = ModelConverter.ToServerModel((paras[0] as AddSACRecordContext).GenerateSACRecord());
            var uiAddedItem = ModelConverter.ToUiModel(ServiceContainer.Instance.SacRecordService.AddSACRecord(serverModelItem));
            if (uiAddedItem != null)
            {
                ViewCacheNotifier.NotifyViewCacheAddItems<PCRManageSystemSACInfo>(new List<PCRManageSystemSACInfo> { uiAddedItem });
            }

            // The caller receives the converted UI record, which is null whenever the conversion
            // produced nothing and the view cache was not notified.
            return uiAddedItem;
        }
    }
}
