/*
 * Opens the add-radio dialog for a new PCR radio. ExecuteCmd first checks write access to the
 * AddDevice resource, even when no arguments are given. It then builds an AddRadioContext holding
 * an empty PCRRadio, placed in the Group passed as the first argument and given an
 * AddPcrRadioContextValidator, and shows the dialog. With no arguments it returns false without
 * opening anything. CanExecute disables the command in RadioCentral customer mode.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrPrepareAddRadioCommand : CommandBase
    {
        public PcrPrepareAddRadioCommand()
            : base(null, null)
        {
        }

        #region Overridden methods

        protected override Object ExecuteCmd(params Object[] paras)
        {
            LocalService.CheckAccessForResource("AddDevice", "write");

            if (paras != null && paras.Length != 0)
            {
                AddRadioContext context = new AddRadioContext()
                {
                    Radio = new PCRRadio(),
                };

                Group curGroup = paras[0] as Group;
                context.Radio.CurentGroup = curGroup;

                context.Radio.Validator = new AddPcrRadioContextValidator();

                InteractionFactory.GetInstance().ShowAddRadioDialog(context);
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool CanExecute(params object[] paras)
        {
            return !RuntimeInfo.IsRadioCentralCustomerMode;
        }
        #endregion
    }
}
