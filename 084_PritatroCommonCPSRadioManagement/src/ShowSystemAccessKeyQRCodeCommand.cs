/*
 * Shows the parent set's system access key in a QR code dialog, passing the key text as the
 * context's QRCodeData through the interaction service supplied at construction. The command can
 * always execute.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class ShowSystemAccessKeyQRCodeCommand : CommandField
    {
        private readonly IInteraction _interaction;
        /// <summary>
        /// The dialog this command opens goes through this interaction instance.
        /// </summary>
        public ShowSystemAccessKeyQRCodeCommand(IInteraction interaction)
        {
            _interaction = interaction;
        }

        public override void Execute(object parameter)
        {
            var parent = Parent as Set;
            var stringField = ((StringField)parent.Fields["MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY"]);
            var systemAccessKey = stringField.Text;

            ShowSystemAccessKeyQRCodeContext context = new ShowSystemAccessKeyQRCodeContext
            {
                QRCodeData = systemAccessKey
            };

            _interaction.ShowSystemAccessKeyQRCodeDialog(context);
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
