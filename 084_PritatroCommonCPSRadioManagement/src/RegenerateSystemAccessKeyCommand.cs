/*
 * Asks the user to confirm, and only on confirmation replaces the parent set's system access key
 * field with a key generated from the set's ID; declining leaves the key unchanged. The command
 * can always execute.
 */
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class RegenerateSystemAccessKeyCommand : CommandField
    {
        public override void Execute(object parameter)
        {
            if (InteractionFactory.GetInstance().ShowConfirmationDialog(RFResourceRepository.PCRRFResources.Are_you_sure_you_want_regenerate_system_access_key, RFResourceRepository.PCRRFResources.REGENERATE_MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY))
            {
                var parent = Parent as Set;
                // The set's ID, turned into a string, is the only input given to the generator.
                var uuid = parent.ID;
                var stringField = ((StringField)parent.Fields["MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY"]);
                stringField.Text = CommonUtility.SystemAccessKey.SystemAccessKeyGenerator.Generate(uuid.ToString());
            }
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
