/*
 * Copies the parent set's system access key text to the Windows clipboard; the key is read from
 * that set's string field, and the command can always execute.
 */
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class CopySystemAccessKeyCommand : CommandField
    {
        public override void Execute(object parameter)
        {
            var parent = Parent as Set;
            var stringField = ((StringField)parent.Fields["MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY"]);
            var systemkey = stringField.Text;
            Clipboard.SetText(systemkey);
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
