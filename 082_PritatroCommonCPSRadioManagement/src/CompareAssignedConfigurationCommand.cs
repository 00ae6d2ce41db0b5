/*
 * Compares the assigned configurations of exactly two selected radios. CanExecute rejects the
 * request while a compare batch is already running, and for any radio that is out of sync, has
 * neither a working configuration nor a working template, or whose job status forbids a new job.
 * ExecuteCmd confirms that both radios still exist, checks view access to their configurations,
 * loads each assigned configuration, clears earlier results and starts a distinct-radio compare.
 */
#region Using Directives

using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Linq;

using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;

using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Converters;
#endregion

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class CompareAssignedConfigurationCommand : CommandBase
    {
      
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null ||
                paras.Length != 1 ||
                paras[0] == null ||
                !(paras[0] is IList<RadioBase>))
            {
                return false;
            }
            var selItems = paras[0] as IList<RadioBase>;
            if (selItems == null)
            {
                return false;
            }

            if (selItems.Count != 2)
            {
                return false;
            }

            // The shared CompareBatchOperation runs one compare at a time, so the command stays
            // disabled while it is busy.
            if (CompareBatchOperation.Instance.IsRunning)
            {
                return false;
            }

            foreach (var radioBase in selItems)
            {
                // 不能比较Outof Sync设备
              
                if (radioBase.IsOutOfSync.GetValueOrDefault())
                {
                    return false;
                }

                // A radio qualifies through its working configuration or, failing that, through
                // its working template.
                if (radioBase.WorkingConfigurationUuid == null)
                {
                    if (radioBase.WorkingTemplateUuid == null)
                    {
                        return false;
                    }
                }

                // The radio's current job status must allow a new job to be created.
                if (!UIValidateService.CanCreateJob(radioBase.JobStatus))
                {
                    return false;
                }
            }


            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var radios = paras[0] as IList<RadioBase>;
            // Each radio is re-fetched from the server first, so a deleted radio raises
            // RMCRadioDeleted before any access check or loading takes place.
            CompareUtility.MakeSureRadioExist(radios);
            this.LocalService.CheckAccessForConfigurationResources(radios.Select(x => x.WorkingConfigurationUuid.ToString()).ToList(), "view");

            foreach (var radio in radios)
            {
                ConfigurationBuilder.GetAssignedConfiguration(radio);
            }

            CompareResultSummariesContext.GetInstance().CleanResult();//为了排除上上次比较的记录，否则右键Assigned Configuration比较比较结果是不全的。
            // The first selected radio becomes the source of the compare and the second becomes
            // the target.
            CompareBatchOperation.Instance.DoCompare(radios[0], radios[1], CompareMode.DISTINCT_RADIO);
            return true;
        }
    }
}
