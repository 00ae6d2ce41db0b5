/*
 * Opens the configuration editor for a single selected radio. CanExecute accepts exactly one
 * argument: a list of one RadioBase that is not out of sync and has a working configuration or,
 * failing that, a working template. ExecuteCmd blocks while the spell-check report runs and checks
 * view access on the selected radios' working configurations. It then re-reads the radio from the
 * server to confirm it still exists and hands the selected radio to the editor.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using System.Collections;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using System;
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class EditConfigurationByRadioCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || 1 != paras.Length)
            {
                return false;
            }

            IList selectedRadioIList = paras[0] as IList;

            //Only enable edit button when 1 radio is selected
            if (selectedRadioIList == null || selectedRadioIList.Count != 1)
            {
                return false;
            }

            RadioBase radio = selectedRadioIList[0] as RadioBase;

            if (radio == null)
            {
                return false;
            }

            if (radio.IsOutOfSync == true)
            {
                return false;
            }


            // A radio with only a working template still enables the command, but ExecuteCmd
            // returns false for it without opening the editor.
            if (!radio.WorkingConfigurationUuid.HasValue)
            {
                return radio.WorkingTemplateUuid.HasValue;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // While the spell-check report runs, the user is warned and false is returned before
            // any access check or server call.
            if (SpellCheckReportor.GetInstance().IsRunning)
            {
                Interaction.ShowNotificationDialog(Resources.RMC_Edit_Configuration_Warning_DuringAnalyze, Resources.RMC_Title_Warning);
                return false;
            }


            IList selectedRadioIList = (IList)paras[0];
            RadioBase selectedRadio = (RadioBase)selectedRadioIList[0];
            // Each item of the list is cast to RadioBase here, so any list type is accepted.
            LocalService.CheckAccessForConfigurationResources(selectedRadioIList.Cast<RadioBase>().Select(x => x.WorkingConfigurationUuid.ToString()).ToList(), "view");

            if (!selectedRadio.WorkingConfigurationUuid.HasValue)
            {
                return false;
            }

            Radio rawRadio = null;
            try
            {
                // Confirms the radio still exists on the server. A null result becomes a
                // RadioDeleted error, whether that exception is rethrown by the first catch or
                // rewrapped by the second.
                rawRadio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(selectedRadio.ID.Value, true);
                if (rawRadio == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.RadioDeleted, "radio has been deleted");
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.RadioDeleted, "radio has been deleted");
            }

            InteractionFactory.GetInstance().ShowConfigurationEditor(selectedRadio);
            return true;
        }

        private bool CheckPostEditCompatility(Pritatro.CommonCPS.Server.EntityModel.Radio rawRadio, RadioBase radio, ConfigurationViewSummary viewSummary)
        {
            return true;
        }
    }
}
