/*
 * Shows the configurations that contain a selected set. CanExecute needs exactly one argument
 * holding a list of exactly one set. ExecuteCmd asks the editor service for that set's parent
 * configurations and shows them through their default collection view.
 */
using System.Collections.Generic;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrepareShowRelatedConfigurationsCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                if (paras == null || paras.Length != 1)
                {
                    return false;
                }
                IList<Set> sets = paras[0] as IList<Set>;
                // An argument that isn't an IList<Set> leaves sets null; the resulting exception
                // is logged below and yields false.
                return sets.Count == 1;
            }
            catch (System.Exception ex)
            {
                Logger.WriteEventEntry(ex, LoggingLevel.Error);
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<Set> sets = paras[0] as IList<Set>;
            ShowRelatedConfigurationsContext context = new ShowRelatedConfigurationsContext();
            context.RelatedConfigurations = CollectionViewSource.GetDefaultView(ConfigEditorService.GetParentConfigurations(sets[0].ID.Value));
            context.Set = sets[0];
            Interaction.ShowRelatedConfigurationsDialog(context);
            return null;
        }
    }
}
