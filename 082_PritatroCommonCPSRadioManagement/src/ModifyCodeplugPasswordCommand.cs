/*
 * Gates and runs a codeplug password change for a single radio.
 * PrepareModifyCodeplugPasswordCommand decides whether the change may start: exactly one radio
 * must be selected, it must not be potential or out of sync, and it must have no job or only a job
 * in a terminal state. Its own ExecuteCmd does nothing. ModifyCodeplugPasswordCommand decides
 * whether the dialog input may be submitted and validates the radio. Its UpdatePassword sends a
 * password change to the radio service and pushes the returned radio into the view cache. Derived
 * commands build the product-specific password data between ExecuteCmd and UpdatePassword.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public class ModifyCodeplugPasswordCommand : CommandBase
    {
        public ModifyCodeplugPasswordCommand()
            : base(null, null)
        {
        }

        /// <summary>
        /// Determines whether this instance of can execute can be executed.
        /// </summary>
        /// <param name="paras">The paras: ModifyCodeplugPasswordContext</param>
        /// <returns>True/ False</returns>
        public override bool CanExecute(params object[] paras)
        {
            // An empty argument list disables the command; otherwise the first argument is read as
            // a ModifyCodeplugPasswordContext.
            if (paras == null || paras.Length == 0)
            {
                return false;
            }

            var ctx = paras[0] as ModifyCodeplugPasswordContext;
            if (!ctx.ContextIsChanged)
            {
                return false;
            }

            if (!ctx.IsPasswordCorrect)
            {
                return false;
            }

            // The new-password error only matters when the password is kept per device; with
            // per-device off, a changed context with a correct password is enough.
            if (!ctx.PasswordPerDevice)
            {
                return true;
            }

            return string.IsNullOrEmpty(ctx.NewRadioPasswordError);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>The validation errors, or null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            ModifyCodeplugPasswordContext modifyCodeplugCTX = paras[0] as ModifyCodeplugPasswordContext;
            RadioBase ctx = modifyCodeplugCTX.Radio;

            // A null return means validation passed, and derived commands continue with the update
            // only on null; a failure shows the error text and returns it.
            if (!UIValidateService.ValidateNewRadio(ctx, out string errors))
            {
                Interaction.ShowNotificationDialog(errors, Resources.Validator_MessageBox_Caption);
                return errors;
            }

            return null;
        }

        /// <summary>
        /// Updates the password.
        /// </summary>
        /// <param name="modifyInfo">The modify info.</param>
        /// <param name="pwdInfo">The password info.</param>
        /// <returns>Modify Codeplug.</returns>
        protected object UpdatePassword(ModifyCodeplugPasswordContext modifyInfo, PasswordInfo pwdInfo)
        {
            // The entity set ties the request to the radio's ID and carries its RadioTimestamp as
            // a validated Radio field next to the password data.
            var es = new ValidateEntitySet() { RelatedObject = modifyInfo.ID.Value };
            es.ValidateEntityList.Add(new ValidatedField(modifyInfo.ID.Value, ValidateFieldType.Radio, modifyInfo.Radio.RadioTimestamp));

            // The service result is converted to a UI radio and wrapped in a one-item list, so the
            // view cache receives it through its add-items notification.
            RadioBase uiRadio = ModelConverter.ToUiModel(ServiceContainer.Instance.RadioService.UpdateCodeplugPassword(pwdInfo, es), true, false);
            List<RadioBase> newRadios = new List<RadioBase>() { uiRadio };
            ViewCacheNotifier.NotifyViewCacheAddItems(newRadios);
            return uiRadio;
        }
    }

    public class PrepareModifyCodeplugPasswordCommand : CommandBase
    {
        public PrepareModifyCodeplugPasswordCommand()
            : base(null, null)
        {
        }

        /// <summary>
        /// Determines whether this instance of can execute can be executed.
        /// </summary>
        /// <param name="paras">The paras: list of radios</param>
        /// <returns>True/ False</returns>
        public override bool CanExecute(params object[] paras)
        {
            ICollection radios = paras[0] as ICollection;
            // A null collection, an empty one or a multi-selection disables the command.
            if (radios == null || radios.Count == 0 || radios.Count > 1)
            {
                return false;
            }

            RadioBase radio = radios.Cast<RadioBase>().FirstOrDefault();
            if (radio.RadioStatus == RadioStatus.Potential
                || radio.IsOutOfSync == true)
            {
                return false;
            }

            if (radio.JobStatus == null)
            {
                return true;
            }

            // A radio with a job qualifies only when that job ended as Finished, Failed, Cancelled
            // or Terminated; any other job status disables the command.
            if (radio.JobStatus.Value == JobStatus.Finished || radio.JobStatus.Value == JobStatus.Failed || radio.JobStatus.Value == JobStatus.Cancelled || radio.JobStatus.Value == JobStatus.Terminated)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The paras.</param>
        /// <returns>Null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // PcrPrepareModifyCodeplugPasswordCommand overrides this to open the dialog.
            return null;
        }
    }
}
