/*
 * Shows certificate details for a PCR radio. The command is enabled only when the first parameter
 * is a PCRRadio with an ID that is not flagged out of sync; a null flag counts as in sync.
 * Execution fetches the details by ID through LocalService and puts them, with the radio, into the
 * context for the dialog.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowPcrDeviceCertificateDetailInfomationCommand : CommandBase
    {
        public ShowPcrDeviceCertificateDetailInfomationCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            var device = paras[0] as PCRRadio;
            if (device is not null && device.ID is not null)
            {
                // GetValueOrDefault turns a null IsOutOfSync into false, which leaves the command
                // enabled.
                return !device.IsOutOfSync.GetValueOrDefault();
            }
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var device = paras[0] as PCRRadio;
            // This relies on CanExecute having ensured that device and its ID are non-null.
            var result =  LocalService.GetRadioPCRDeviceCertificateDetailInfo(device.ID!.Value);
            var context = new ShowPCRDeviceCertificateContext();
            context.PCRDeviceCertificateDetailInfo = result;
            context.Radio = device;

            Interaction.ShowPCRDeviceCertificateDialog(context);
            return null;
        }
    }
}
