/*
 * Adds the PCR-specific steps around the shared codeplug password flow.
 * PcrPrepareModifyCodeplugPasswordCommand narrows the base enablement check by product family. It
 * then fetches the radio's current details from the server and fills a
 * PCRModifyCodeplugPasswordContext from the selected device and that server copy. Finally it opens
 * the modify-password dialog with this context. PcrModifyCodeplugPasswordCommand takes a context
 * of the same type; after the base validation passes, it turns the context into a PCRPasswordInfo
 * and hands it to UpdatePassword.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Pritatro.Common.CustomException;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    public class PcrModifyCodeplugPasswordCommand : ModifyCodeplugPasswordCommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>The Response.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The base command returns error text when validation fails; that text is passed
            // straight back and no update is made.
            object result = base.ExecuteCmd(paras);
            if (result == null)
            {
                PCRModifyCodeplugPasswordContext modifyInfo = paras[0] as PCRModifyCodeplugPasswordContext;
                PCRPasswordInfo info = new PCRPasswordInfo();
                // The old password goes into the validate field and the new one into the write
                // field, together with the attempt limit, the per-device flag and the selected
                // policy.
                info.CodeplugPasswordForValidate = modifyInfo.OldPasswordForValidate;
                info.CodeplugPasswordForWrite = modifyInfo.NewRadioPassword;
                info.MaxAttempts = modifyInfo.MaxAttempts.Value;
                info.PasswordPerDevice = modifyInfo.PasswordPerDevice;
                info.PasswordPolicy = modifyInfo.SelectedPasswordPolicy;
                info.Id = modifyInfo.ID.Value;
                return UpdatePassword(modifyInfo, info);
            }

            return result;
        }
    }

    public class PcrPrepareModifyCodeplugPasswordCommand : PrepareModifyCodeplugPasswordCommand
    {
        /// <summary>
        /// Determines whether this instance of can execute can be executed.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>True/ False</returns>
        public override bool CanExecute(params object[] paras)
        {
            // The base check already guarantees exactly one selectable radio, so only the first
            // item is examined here.
            if (base.CanExecute(paras))
            {
                PCRRadio radio = (paras[0] as ICollection).Cast<PCRRadio>().FirstOrDefault();
                // A radio with no product family, or one in the Repeater, TrboExtender or
                // InstantConnect families, cannot have its password changed through this command.
                if (radio.ProductFamily == null)
                {
                    return false;
                }

                if (radio.ProductFamily == ProductFamily.Repeater
                    || radio.ProductFamily == ProductFamily.TrboExtender
                    || radio.ProductFamily == ProductFamily.InstantConnect)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>Str Result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Returns false instead of opening the dialog when there is no selection argument.
            if (paras == null || paras.Length == 0)
            {
                return false;
            }

            // The context starts with an empty PCRRadio, which is replaced by the first selected
            // device once the server details are loaded.
            var ctx = new PCRModifyCodeplugPasswordContext() { Radio = new PCRRadio() };
            PCRModifyCodeplugPasswordContext modifyPassword = ctx;
            modifyPassword.PasswordPolicyList = (LocalServiceProxy.GetInstance().LocalService as PcrLocalService).GetPasswordPolicyList();

            // The context is filled from the Clone() results of the selected radios, not from the
            // selected items themselves. Access for the modify operation is checked on their
            // serial numbers before anything is read from the server.
            var deivces = (paras[0] as ICollection).Cast<PCRRadio>().ToList().Select(d => d.Clone() as PCRRadio).ToList();
            this.LocalService.CheckAccessForRadioResources(deivces.Select(x => x.SerialNumber).ToList(), "modify");

            RadioDetails detail = null;

            try
            {
                detail = (LocalServiceProxy.GetInstance().LocalService as PcrLocalService).GetRadioDetailsBySerialNumber(deivces[0].SerialNumber);
            }
            catch (Pritatro.Common.CustomException.CommonException ce)
            {
                // For these two error codes the user is told the device was deleted by another
                // user and should refresh. With any CommonException, detail stays null and the
                // command returns false without opening the dialog. Other exception types are not
                // caught here.
                if (ce.ErrorCode == 6000 || ce.ErrorCode == 2227)
                {
                    Interaction.ShowNotificationDialog(Resources.Device_Deleted_By_Other_User_Refresh_Try_Again, Resources.Validator_MessageBox_Caption);
                }
            }

            if (detail == null)
            {
                return false;
            }

            // The current password is taken from the server's current codeplug, not from the
            // selected device.
            modifyPassword.RadioPassword = detail.Radio.CurrentCodeplug.CodeplugPassword;

            modifyPassword.Radio = deivces[0];
            // Pre-fills the policy and new password only when the device keeps its password per
            // device; the per-device flag and ID are copied afterwards.
            ExecutePasswordPerDevice(modifyPassword, deivces);
            modifyPassword.PasswordPerDevice = deivces[0].PasswordPerDevice;
            modifyPassword.ID = deivces[0].ID;

            // MaxAttempts is copied only when the device has a value; otherwise the context keeps
            // its own value.
            if (deivces[0].MaxAttempts != null)
            {
                modifyPassword.MaxAttempts = deivces[0].MaxAttempts.Value;
            }

            // Returns true after the dialog call; every earlier exit returns false.
            InteractionFactory.GetInstance().ShowModifyCodeplugPasswordDialog(modifyPassword);
            return true;
        }

        /// <summary>
        /// Executes the password per device.
        /// </summary>
        /// <param name="devices">The device collection.</param>
        private static void ExecutePasswordPerDevice(PCRModifyCodeplugPasswordContext modifyPassword, IList<PCRRadio> devices)
        {
            // Nothing is set unless the device keeps its password per device. Example: policy
            // Disable with IsRepeater false gives an empty new password. Any other policy, or
            // IsRepeater true, pre-fills the device's current codeplug password.
            if (devices[0].PasswordPerDevice == true)
            {
                modifyPassword.SelectedPasswordPolicy = devices[0].PasswordPolicy;
                if (!modifyPassword.IsRepeater)
                {
                    if (modifyPassword.SelectedPasswordPolicy == PCRPasswordPolicy.Disable)
                    {
                        modifyPassword.NewRadioPassword = string.Empty;
                    }
                    else
                    {
                        modifyPassword.NewRadioPassword = devices[0].CodeplugPassword;
                    }
                }
                else
                {
                    modifyPassword.NewRadioPassword = devices[0].CodeplugPassword;
                }
            }
        }
    }
}
