/*
 * Always reports itself as not executable. When run anyway, it collects the device ids of the
 * radios passed in paras[0], loads the templates compatible with them, and shows the template
 * selection dialog with the radios and a default collection view over those templates. It returns
 * null.
 */
using System.Linq;
using System.Windows.Data;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class SelectTemplateCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] must be an IList<RadioBase>; the Select call below needs a non-null list.
            var radios = paras[0] as IList<RadioBase>;

            var radioIDs = radios.Select(item => item.DeviceUuid).ToList();
            var templates = this.LocalService.GetCompatibleTemplateSummaryList(radioIDs);
            SelectTemplateContext context = new SelectTemplateContext
            {
                Radios = new System.Collections.ObjectModel.ObservableCollection<RadioBase>(radios),
                Templates = CollectionViewSource.GetDefaultView(templates)
            };

            Interaction.ShowSelectTemplateDialog(context);
            return null;
        }
    }
}
