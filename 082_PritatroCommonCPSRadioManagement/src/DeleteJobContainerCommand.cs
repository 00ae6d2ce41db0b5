/*
 * Deletes the selected job containers after a confirmation dialog. CanExecute refuses when the
 * role is not allowed and throws a LegacyCommonException when arguments are missing. It also
 * refuses while any container still has an unfinished job whose end time lies ahead. ExecuteCmd
 * snapshots the selection, asks the user, and runs a DeleteJobContainerBatchOp.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.ResourceRepository;
using CommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteJobContainerCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // The role check comes first, so a disallowed role returns false even when paras is
            // null.
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed(""))
            {
                return false;
            }

            if (paras == null || !paras.Any())
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.ParameterNull, "paras");
            }

            ObservableCollection<JobContainer> jobContainers = paras[0] as ObservableCollection<JobContainer>;
            if (jobContainers == null || !jobContainers.Any())
            {
                return false;
            }

            return CanExecuteEnumerateJobContainers(jobContainers);
        }

        /// <summary>
        /// Enumerate each job within every collection to judge which command enabled.
        /// </summary>
        /// <param name="jobContainers">ObservableCollection of JobContainer.</param>
        /// <returns>bool.</returns>
        private static bool CanExecuteEnumerateJobContainers(ObservableCollection<JobContainer> jobContainers)
        {
            // A container blocks deletion only when all three conditions hold: it is not
            // ForReadWrite, TotalCount exceeds ItemsCompleted, and EndTime is set and later than
            // now. For example, TotalCount 10, ItemsCompleted 4 and an EndTime an hour ahead
            // returns false. The same container with no EndTime, or with ItemsCompleted 10, does
            // not block.
            foreach (JobContainer jobContainer in jobContainers)
            {
                if (!jobContainer.ForReadWrite)
                {
                    if (jobContainer.TotalCount > jobContainer.ItemsCompleted)
                    {
                        if (jobContainer.EndTime != null)
                        {
                            // Both sides are compared in UTC; an EndTime whose Kind is Unspecified
                            // is treated as local time by ToUniversalTime.
                            if (jobContainer.EndTime.Value.ToUniversalTime() > DateTime.UtcNow)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// DeleteJobContainerCommand execution.
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            try
            {
                if (paras == null || !paras.Any())
                {
                    throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.ParameterNull, "paras");
                }

                if (!(paras[0] is ObservableCollection<JobContainer> jobContainers) || !jobContainers.Any())
                {
                    return false;
                }

                // Copying into a new collection fixes the list that the dialog count and the batch
                // op see, even if the source collection changes in the meantime.
                jobContainers = new ObservableCollection<JobContainer>(jobContainers);

                if (Interaction.ShowDeleteJobsConfirmationDialog(jobContainers.Count))
                {
                    DeleteJobContainerBatchOp op = new DeleteJobContainerBatchOp(jobContainers.ToList());
                    ExecuteBatchOp(op);
                    return true;
                }
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                // The error is logged and shown with the text for its ErrorId, and the method
                // returns false.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, LoggingLevel.Error);
                Interaction.ShowNotificationDialog(Resources.RMC_DeleteJobContainer_Error + " " + ResourcesWrapper.GetResourceValue(ex.ErrorId), Resources.Validator_MessageBox_Caption);
            }

            return false;
        }
    }
}
