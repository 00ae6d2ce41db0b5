/*
 * Starts assigning existing shareable sets to a set category by opening a selection dialog.
 * CanExecute accepts exactly one SetCategory argument, requires it to be shareable and then asks
 * ConfigEditorService. ExecuteCmd checks modify access on the owning configuration and asks before
 * replacing a full single-instance category. It then builds an AssignSetsContext around a clone of
 * the category, fills the clone with the assignable sets and opens the dialog.
 */
using System;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PreAssignSetCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Exactly one argument is accepted. Extra arguments disable the command.
            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            SetCategory xSetCategory = paras[0] as SetCategory;
            if (xSetCategory == null)
            {
                return false;
            }

            if (!xSetCategory.IsShareable)
            {
                return false;
            }

            return ConfigEditorService.PreCanAssignSet(xSetCategory);
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            SetCategory xSetCategory = (SetCategory)paras[0];

            // A category with no owning configuration gives a null ID, and the access check is
            // skipped.
            Guid? configId = ConfigEditorUtility.GetConfiguration(xSetCategory)?.ID;
            if (configId.HasValue)
            {
                // The check asks for "modify" access to the configuration resource identified by
                // the ID's string form.
                ServerAccessor.GetInstance(true, false).CheckAccessForConfigurationResource(configId.ToString(), "modify");
            }

            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(xSetCategory))
            {
                if (!InteractionFactory.GetInstance().ShowReplaceSetWhenAssignConfirmationDialog())
                {
                    return false;
                }
            }

            // The dialog works on a clone. The assignable sets replace Sets on that clone while
            // OriginalSetCategory keeps the real category.
            AssignSetsContext context = new AssignSetsContext()
            {
                SetCategory = (SetCategory)xSetCategory.Clone(),
                OriginalSetCategory = xSetCategory
            };

            ObservableCollectionFast<Set> assignSets = ConfigEditorService.GetAssignSets(xSetCategory);
            context.SetCategory.Sets = assignSets;
            // The selection starts empty, so the dialog opens with nothing preselected.
            context.SelectedSets = new ObservableCollectionFast<Set>();

            InteractionFactory.GetInstance().ShowSelectSetsDialog(context);

            return true;
        }
    }
}
