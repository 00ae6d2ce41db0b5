/*
 * Handles teleport security sets and provides the shared routine that fills a set's key fields.
 * When a set is added, its key sub-categories are initialised and the whole set is refreshed. If
 * that fails, the previous active set is restored and the exception is rethrown.
 * SetCategorySecurityNormal also calls the static InitKeyFieldValue for its own new sets.
 */
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategorySecurityTelePort : SetCategoryTelePortTop
    {
        public override void AddOneSet(AddSetsContext context = null)
        {
            Set lastActiveSet = ActiveSet;
            base.AddOneSet(context);
            try
            {
                InitKeyFieldValue(ActiveSet);
            }
            catch
            {
                // Only the active selection is restored here; the added set itself is not removed,
                // and the exception still propagates.
                ActiveSet = lastActiveSet;
                throw;
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }

        internal static void InitKeyFieldValue(Set set)
        {
            foreach (FieldBase field in set.Fields)
            {
                CollectionField collectionField = field as CollectionField;
                if (collectionField != null)
                {
                    // The else-if chain runs InitKeyInfo for the first of five partial key
                    // category types that matches; a collection field whose category is none of
                    // them is left unchanged.
                    if(collectionField.SetCategory is SetCategoryOTAPAuthenticationKeyPartial)
                    {
                        (collectionField.SetCategory as SetCategoryOTAPAuthenticationKeyPartial).InitKeyInfo();
                    }
                    else if (collectionField.SetCategory is SetCategoryEnhancedPrivacyKeysPartial)
                    {
                        (collectionField.SetCategory as SetCategoryEnhancedPrivacyKeysPartial).InitKeyInfo();
                    }
                    else if (collectionField.SetCategory is SetCategoryAESKeysPartial)
                    {
                        (collectionField.SetCategory as SetCategoryAESKeysPartial).InitKeyInfo();
                    }
                    else if (collectionField.SetCategory is SetCategoryRASKeyPartial)
                    {
                        (collectionField.SetCategory as SetCategoryRASKeyPartial).InitKeyInfo();
                    }
                    else if (collectionField.SetCategory is SetCategoryPreSharedKeyPartial)
                    {
                        (collectionField.SetCategory as SetCategoryPreSharedKeyPartial).InitKeyInfo();
                    }
                }
            }
            // The refresh runs once, after every collection field has been visited, so the view
            // picks up all initialised keys together.
            ConfigEditorUtility.NotifyWholeSetRefresh(set, true);
        }
    }
}
