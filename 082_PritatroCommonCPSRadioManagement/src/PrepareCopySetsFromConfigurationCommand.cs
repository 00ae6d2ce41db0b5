/*
 * Decides whether sets may be copied into a set category from another configuration and, when
 * allowed, opens the dialog for choosing them. ExecuteCmd builds the
 * CopySetsFromConfigurationContext that CopySetsFromConfigurationCommand later reads. The context
 * holds a clone of the category, the original as the copy target, and a view of the available
 * configurations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;

using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;

using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PrepareCopySetsFromConfigurationCommand : CommandBase
    {
        /// <summary>
        /// Mandatory set category names, shared by all instances and fetched from the local service
        /// the first time they are needed.
        /// </summary>
        private static List<string> mandatorySetsList;

        public PrepareCopySetsFromConfigurationCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            // Disabled when IsRadioCentralAndRoleNotAllowed reports true for "Set".
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Set"))
            {
                return false;
            }

            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            SetCategory selectedSetCategory = paras[0] as SetCategory;
            if (selectedSetCategory == null)
            {
                return false;
            }

            // Disable the button for MTP8000Ex
            Configuration parentConfiguration = selectedSetCategory.Parent as Configuration;
            if (parentConfiguration != null && parentConfiguration.ProductFamily == ProductFamily.MTP8000Ex)
            {
                return false;
            }
            // In reduce-shareable-set mode and outside teleport mode, mandatory categories cannot
            // be copied into. A null answer from the service is not cached, so the service is
            // asked again on the next check.
            if (RuntimeInfo.IsReduceShareableSetMode && !selectedSetCategory.TelePortMode)
            {
                if (null == mandatorySetsList)
                {
                    mandatorySetsList = LocalServiceProxy.GetInstance().LocalService.GetMandatorySetsList();
                }
                if (mandatorySetsList != null && mandatorySetsList.Contains(selectedSetCategory.Name))
                {
                    return false;
                }
            }
            return ConfigEditorService.PreCanCopySetFrom(selectedSetCategory);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            SetCategory curSetCategory = (SetCategory)paras[0];
            // A single-instance category at its maximum count needs the user's confirmation first.
            // Declining returns false without opening the dialog.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(curSetCategory))
            {
                if (InteractionFactory.GetInstance().ShowReplaceSetWhenCopySetFromConfirmationDialog() == false)
                {
                    return false;
                }
            }

            // The dialog gets the clone as SetCategory. The original is kept as
            // OriginalSetCategory, which the copy command uses as its target.
            CopySetsFromConfigurationContext context = new CopySetsFromConfigurationContext()
            {
                SetCategory = (SetCategory)curSetCategory.Clone(),
                OriginalSetCategory = curSetCategory
            };
            // CollectionViewSource.GetDefaultView wraps the configuration list in its default
            // collection view for the dialog.
            context.Configurations = CollectionViewSource.GetDefaultView(ConfigEditorService.GetConfigurations());
            InteractionFactory.GetInstance().ShowCopySetFromConfigDialog(context);
            // Returns true once the dialog has been shown, and the dialog's outcome is not
            // checked.
            return true;
        }
    }
}
