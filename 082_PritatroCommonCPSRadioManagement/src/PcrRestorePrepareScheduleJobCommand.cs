/*
 * Sets which connection methods and job types the restore scheduling dialog lets the user change.
 * It first applies the base defaults, then defaults of its own: OTA, wired and read editable, RRP
 * and "any" locked. Product-family rules then override these, and finally every switchover option
 * is locked, write is made editable, and a PCR validator is attached.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrRestorePrepareScheduleJobCommand : RestorePrepareScheduleJobCommand
    {
        public override void InitializeContext(ScheduleRestoreJobContext context)
        {
            base.InitializeContext(context);
            context.IsConnectionMethodOTAEditable = true;
            context.IsConnectionMethodWiredEditable = true;
            context.IsConnectionMethodRRPEditable = false;
            context.IsTypeReadEditable = true;
            context.IsConnectionMethodAnyEditable = false;
            // A device that is not a PCRRadio keeps the defaults set above.
            if (this.Device is PCRRadio)
            {
                var pcrRadio = this.Device as PCRRadio;
                // The RadioCentral, RCM and RCMBeta families may only use RRP, and read jobs are
                // disabled for them.
                if (pcrRadio.ProductFamily == ProductFamily.RadioCentral
                    || pcrRadio.ProductFamily == ProductFamily.RCM
                    || pcrRadio.ProductFamily == ProductFamily.RCMBeta)
                {
                    context.IsConnectionMethodRRPEditable = true;
                    context.IsTypeReadEditable = false;
                    context.IsConnectionMethodOTAEditable = false;
                    context.IsConnectionMethodWiredEditable = false;
                }

                // Dragon and Flash lose OTA but keep wired. RRP is offered only when the radio has
                // a current IP program system.
                if (pcrRadio.ProductFamily == ProductFamily.Dragon
                    || pcrRadio.ProductFamily == ProductFamily.Flash)
                {
                    if (pcrRadio.CurrentIPProgramSystem != null)
                    {
                        context.IsConnectionMethodRRPEditable = true;
                    }
                    context.IsConnectionMethodOTAEditable = false;
                }
            }
            context.IsSwitchoverTimerEditable = false;
            context.IsSuppressARSAfterSwitchoverEditable = false;
            context.IsTypeWriteNoSwitchoverEditable = false;


            //Enable all Selections now that the type of device is known
            context.IsTypeWriteEditable = true;
            // Write without switchover is preselected while its editability was locked above. The
            // switchover timer comes from the user config even though it cannot be edited.
            context.TypeWriteNoSwitchover = true;
            context.IsTypeSwitchoverEditable = false;
            context.SwitchoverTimer = UserConfig.Settings.JobSwitchoverDelay;
            context.Validator = new PcrScheduleJobContextValidator();
        }
    }
}
