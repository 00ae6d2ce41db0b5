/*
 * Command that compares the last programmed data of two selected radios. CanExecute accepts only a
 * single argument holding a list of exactly two radios, both with a PBA and a job status that
 * allows a new job, and only while no compare batch is running. ExecuteCmd relies on those checks
 * when it casts the argument and reads the radio IDs.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CompareLastProgrammedPbaCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is IList<RadioBase>))
            {
                return false;
            }

            IList<RadioBase> currentSelectedRadios = paras[0] as IList<RadioBase>;
            if (currentSelectedRadios == null)
            {
                return false;
            }
            if (currentSelectedRadios.Count != 2)
            {
                return false;
            }
            if (CompareBatchOperation.Instance.IsRunning)
            {
                return false;
            }

            foreach (var radio in currentSelectedRadios)
            {
                // A null HasPBA is treated the same as false.
                if (!radio.HasPBA.HasValue || !radio.HasPBA.Value)
                {
                    return false;
                }

                if (!UIValidateService.CanCreateJob(radio.JobStatus))
                {
                    return false;
                }
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<RadioBase> currentSelectedRadios = paras[0] as IList<RadioBase>;

            CompareUtility.MakeSureRadioExist(currentSelectedRadios);

            // The server radios are fetched only to read the configuration UUIDs of their current
            // codeplugs.
            Radio firstRadio = ServerAccessor.GetInstance(true, false).GetRadioByDeviceUuid(currentSelectedRadios[0].ID.Value, true);
            Radio secondRadio = ServerAccessor.GetInstance(true, false).GetRadioByDeviceUuid(currentSelectedRadios[1].ID.Value, true);

            var configurationUuids = new List<string>() { firstRadio.CurrentCodeplug.ConfigurationUuid.ToString(), secondRadio.CurrentCodeplug.ConfigurationUuid.ToString() };

            //Check codeplug access
            LocalService.CheckAccessForConfigurationResources(configurationUuids, "view");

            // Earlier results are cleared only after the view access check call returns, and the
            // compare then starts with the UI radios in LastProgrammed mode.
            CompareResultSummariesContext.GetInstance().CleanResult();
            CompareBatchOperation.Instance.DoCompare(currentSelectedRadios[0], currentSelectedRadios[1], CompareMode.LastProgrammed);
            return true;
        }
    }
}
