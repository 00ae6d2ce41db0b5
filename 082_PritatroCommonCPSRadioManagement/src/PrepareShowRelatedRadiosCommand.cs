/*
 * Shows the radios using a configuration. CanExecute enables it only for exactly one configuration
 * whose RadioCount is above zero. ExecuteCmd fetches the radios using that configuration's ID and
 * shows them through their default collection view in the related-radios dialog.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareShowRelatedRadiosCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1)
            {
                return false;
            }
            IList<Configuration> configurations = paras[0] as IList<Configuration>;
            // A configuration with RadioCount 0 disables the command, so the dialog is not offered
            // for a configuration no radio uses.
            return configurations.Count == 1 && configurations[0].RadioCount > 0;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<Configuration> configurations = paras[0] as IList<Configuration>;
            ShowRelatedRadiosContext context = new ShowRelatedRadiosContext();
            context.RelatedRadios = CollectionViewSource.GetDefaultView(LocalService.GetRadiosUsingConfiguration(configurations[0].ID.Value));
            context.Configuration = configurations[0];
            Interaction.ShowRelatedRadiosDialog(context);
            return null;
        }
    }
}
