/*
 * Deletes each selected configuration as a batch job. The configuration's shareable sets are
 * passed as the delete filter, and its ID is removed from the view cache when the configuration
 * service reports success.
 */
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.BatchOp
{
    public class DeleteConfigurationBatchOp : AbstractBatchOp<Configuration>
    {
        public DeleteConfigurationBatchOp(IList<Configuration> configList)
            : base()
        {
            this.SelectedItems = configList;
        }

        public override JobType Type
        {
            get { return JobType.DeleteConfiguration; }
        }

        public override string JobName
        {
            get
            {
                return Resources.DeleteConfiguration;
            }
        }

        /// <summary>
        /// Lets the manager start this job even while other operations are running.
        /// </summary>
        public override bool IsSafe
        {
            get
            {
                return true;
            }
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            int count = 0;
            foreach (Configuration configuration in SelectedItems)
            {
                // A cancel stops the job before the next configuration is processed.
                if (CancellationPending)
                {
                    return;
                }
                var filter = ConfigEditorService.GetShareableSets(configuration);
                if (ServiceContainer.Instance.ConfigurationService.DeleteConfiguration(this.JobContainerGuid, configuration.ToEntity(), filter))
                {
                    List<Guid> deletedItems = new List<Guid> { configuration.ID.Value };
                    ViewCacheNotifier.NotifyViewCacheDeleteItems<Configuration>(deletedItems);
                }
                // Counted whether or not the delete succeeded, so progress always reaches the
                // total.
                ++count;
                ReportProgress(count);
            }
            return;
        }
    }
}
