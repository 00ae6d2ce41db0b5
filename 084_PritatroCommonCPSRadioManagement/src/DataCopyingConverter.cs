/*
 * Turns the UI configuration tree into the serializable intermediate model used for data copying,
 * keeping only what should be copied. Each level drops invisible nodes; fields are also dropped
 * when they are set-name or last-modified fields, collection fields without a category, or fields
 * the parent category hides or ties out. Collection fields recurse into their embedded category,
 * so nested sets come out as nested intermediate categories.
 */
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// This is converter doing the conversion between the data model in UI(which is view also) 
    /// and the data model used by data copying module.
    /// </summary>
    public static class DataCopyingConverter
    {
        /// <summary>
        /// Only the visible top-level categories are converted; nested categories are reached
        /// through collection fields instead.
        /// </summary>
        public static IntermediateConfiguration ToIntermediateModel(this Configuration configuration)
        {
            return new IntermediateConfiguration
            {
                IntermediateSetCategories = configuration.TopSetCategories
                    .Where(setCategory => setCategory.Visible)
                    .Select(setCategory => setCategory.ToIntermediateModel()).ToList()
            };
        }

        public static IntermediateSetCategory ToIntermediateModel(this SetCategory setCategory)
        {
            return new IntermediateSetCategory
            {
                Name = setCategory.Name,
                IntermediateSets = setCategory.Sets
                    .Where(set => set.IsVisible)
                    .Select(set => set.ToIntermediateModel()).ToList()
            };
        }

        /// <summary>
        /// Position and SetType are copied as they are; fields must be visible and must also pass
        /// IsSupportDataCopying.
        /// </summary>
        public static IntermediateSet ToIntermediateModel(this Set set)
        {
            return new IntermediateSet
            {
                Position = set.Position,
                SetType = set.SetType,
                //filter based on IsVisible and IsSupportDataCopying
                IntermediateFields = set.Fields
                    .Where(field => field.IsVisible && IsSupportDataCopying(set, field))
                    .Select(field => field.ToIntermediateModel()).ToList()
            };
        }

        /// <summary>
        /// Value is the field's ToString text, so its format depends on each field type's override.
        /// When called through a set, collection fields with a null category have already been
        /// filtered out; a direct call on such a field would fail on the nested conversion.
        /// </summary>
        public static IntermediateField ToIntermediateModel(this FieldBase field)
        {
            return new IntermediateField
            {
                ID = field.Name,
                Name = field.Label,
                Value = field.ToString(),
                EmbeddedSetCategory =
                    (field is CollectionField)
                        ? ((CollectionField) field).SetCategory.ToIntermediateModel()
                        : null
            };
        }

        /// <summary>
        /// The checks run in order: SetCategory, then Set, then Configuration. Any other node,
        /// including null, returns null.
        /// </summary>
        public static object ToIntermediateModel(this ITreeNode treeNode)
        {
            if (treeNode is SetCategory)
            {
                return ((SetCategory) treeNode).ToIntermediateModel();
            }

            if (treeNode is Set)
            {
                return ((Set) treeNode).ToIntermediateModel();
            }

            if (treeNode is Configuration)
            {
                return ((Configuration) treeNode).ToIntermediateModel();
            }

            return null;
        }

        /// <summary>
        /// Check whether this field should be listed in exported xml file
        /// </summary>
        /// <returns>
        /// configurationname and lastmodifieddate are excluded, setcategory without sets are excluded; 
        /// non-display or tiedout fields are excluded
        /// </returns>
        private static bool IsSupportDataCopying(Set set, FieldBase field)
        {
            // A set with no parent cannot be checked against category rules, so its fields are
            // excluded.
            if (field == null || set.Parent == null)
            {
                return false;
            }
            if (field.Name == "SetName" || field.Name == "LastModifiedDate")
            {
                return false;
            }
            if (field is CollectionField && ((CollectionField) field).SetCategory == null)
            {
                return false;
            }

            // A field is kept only when the parent category both allows it to be displayed under
            // the category's own name and does not mark it as tied out.
            var setCategory = set.Parent as SetCategory;
            return setCategory.IsFieldAllowDisplay(setCategory.Name, field.Name) &&
                   !setCategory.IsFieldTiedOut(field.Name);
        }
    }
}
