/*
 * Opens the dialog for choosing contact sets from configurations to build TGSA records. CanExecute
 * checks only that the first parameter is a non-empty string other than the Guid.Empty text.
 * ExecuteCmd ignores its parameters and builds a context around a top-level PCRContacts set
 * category, with all configurations from ConfigEditorService wrapped in a view, then passes it to
 * the interaction service.
 */
using System;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PrepareGetTgsaRecordFromContactsCommand : PrepareCopySetsFromConfigurationCommand
    {
        /// <summary>
        /// Determines whether this instance [can execute].
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can execute] the specified paras; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(params object[] paras)
        {
            // A null or empty array disables the command before paras[0] is read.
            if (paras == null || paras.Length < 1)
            {
                return false;
            }

            var parentSetCategoryName = paras[0] as string;
            // The ordinal comparison rejects only the exact lowercase, hyphenated text that
            // Guid.Empty.ToString() returns.
            if (string.IsNullOrEmpty(parentSetCategoryName)
                || parentSetCategoryName.Equals(Guid.Empty.ToString(), StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // Prepare Context
            var setCategory = new SetCategorNormal()
            {
                Name = TgsaConst.DependSetName,
                IsTopSet = true,
                TelePortMode = true
            };
            var selectSetsFromConfigurationContext = new SelectSetsFromConfigurationContext();
            // Both properties refer to one instance, so a change made through either is seen
            // through the other.
            selectSetsFromConfigurationContext.SetCategory = setCategory;
            selectSetsFromConfigurationContext.OriginalSetCategory = setCategory;
            selectSetsFromConfigurationContext.Configurations = System.Windows.Data.CollectionViewSource.GetDefaultView(ConfigEditorService.GetConfigurations());
            var interactServics = InteractionFactory.GetInstance();
            interactServics.ShowSelectSetFromConfigDialog(selectSetsFromConfigurationContext);
            return true;
        }
    }
}
