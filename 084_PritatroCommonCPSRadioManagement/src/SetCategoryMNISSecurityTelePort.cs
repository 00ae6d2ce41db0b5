/*
 * Handles the TelePort form of the MNIS security category and provides the key-field initializer
 * shared with the normal form. InitKeyFieldValue scans a set's collection fields. It calls
 * InitKeyInfo on each enhanced-privacy or symmetric key sub-category, then refreshes the whole
 * set. AddOneSet runs that step after adding, and on failure it restores only the previous active
 * set before rethrowing.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class SetCategoryMNISSecurityTelePort : SetCategoryTelePortTop
    {
        public override void AddOneSet(AddSetsContext context = null)
        {
            Set tempActiveSet = this.ActiveSet;
            base.AddOneSet(context);

            try
            {
                SetCategoryMNISSecurityTelePort.InitKeyFieldValue(this.ActiveSet);
            }
            catch
            {
                // Unlike the normal category, the new set is kept; only the selection goes back.
                this.ActiveSet = tempActiveSet;
                throw;
            }
        }

        public override bool CanPreAddMultipleSets()
        {
            return false;
        }
        /// <summary>
        /// Only collection fields whose category is one of the two key sub-categories are
        /// initialized; all other fields are left as they are.
        /// </summary>
        internal static void InitKeyFieldValue(Set set)
        {
            foreach (FieldBase field in set.Fields)
            {
                CollectionField collectionField = field as CollectionField;
                if (collectionField != null)
                {
                    if (collectionField.SetCategory is SetCategoryMNISEnhancedPrivacyKeysPartial)
                    {
                        (collectionField.SetCategory as SetCategoryMNISEnhancedPrivacyKeysPartial).InitKeyInfo();
                    }
                    else if (collectionField.SetCategory is SetCategoryMNISSymmetricKeysPartial)
                    {
                        (collectionField.SetCategory as SetCategoryMNISSymmetricKeysPartial).InitKeyInfo();
                    }
                }
            }

            // A single whole-set refresh runs after all key categories are initialized, not one
            // per field.
            ConfigEditorUtility.NotifyWholeSetRefresh(set, true);
        }
    }
}
