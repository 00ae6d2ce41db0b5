/*
 * Opens the copy-configuration dialog for a selected collection of configurations. It first checks
 * write access for adding configurations. It then fills a CopyConfigurationContext with the
 * selection, a default new configuration name capped at 120 characters, and a default set name,
 * and passes that context to the dialog. CopyConfigurationCommand takes a context of this same
 * type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PrepareCopyConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // The argument must be an ObservableCollection<Configuration> specifically, and it
            // must be non-empty. Another list type disables the command.
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is ObservableCollection<Configuration>))
            {
                return false;
            }

            if (!((paras[0] as IList<Configuration>).Any()))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Check the resource's access level.
            LocalService.CheckAccessForResource("AddConfiguration", "write");

            var originalConfigurations = (paras[0] as ObservableCollection<Configuration>).ToList();

            CopyConfigurationContext context = new CopyConfigurationContext();
            // The context keeps the original collection, not the list copy made above.
            context.Configurations = (paras[0] as ObservableCollection<Configuration>);
            string postfixForCopy = string.Empty;
            // For a single configuration, the default name is the configuration name, a hyphen,
            // and the copy resource text, so "Alpha" becomes "Alpha-" followed by that text.
            if (originalConfigurations.Count == 1)
            {
                postfixForCopy = string.Format(System.Globalization.CultureInfo.CurrentCulture, "-{0}", Resources.RMC_Title_Copy);
                context.NewConfigurationName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}", originalConfigurations[0].Name, postfixForCopy);
            }
            else if (originalConfigurations.Count > 1)
            {
                // For several configurations, the default name is only the hyphen and the copy
                // text, and postfixForCopy stays empty.
                context.NewConfigurationName = string.Format(System.Globalization.CultureInfo.CurrentCulture, "-{0}", Resources.RMC_Title_Copy);
            }

            //Maximum copied config name to be (configname+postfix).I.e,defaultconfigname should be the 120 length in the XAML.
            if (context.NewConfigurationName.Length > 120)
            {
                context.NewConfigurationName = context.NewConfigurationName.Substring(0, 120);
                if (context.NewConfigurationName == originalConfigurations[0].Name)
                {
                    context.NewConfigurationName = context.NewConfigurationName.Substring(0, 120 - postfixForCopy.Length) + postfixForCopy;
                }
            }

            // The default set name is the copy resource text. CopyConfigurationCommand accepts at
            // most 10 characters for a deep copy.
            context.NewSetName = Resources.RMC_Title_Copy;

            // Popoup dialog and let user to input
            InteractionFactory.GetInstance().ShowCopyConfigurationDialog(context);

            // Returns true regardless of what the user does in the dialog.
            return true;
        }
    }
}
