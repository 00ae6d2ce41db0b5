/*
 * Pairs source and target configuration items for comparison: top set categories by name, visible
 * sets by a computed identity, and fields by name. Each method first fills a dictionary with the
 * source items. It then attaches each target item to the entry with the same key, or adds a
 * target-only entry, and returns the entries as a list. CompareFieldData holds one such field pair
 * and classifies it from whichever side is present, source first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public static class CompareDataWrapperBuilder
    {
        /// <summary>
        /// Names must be unique within the source, since Dictionary.Add throws on a repeated key;
        /// on the target side a later category with the same name replaces the earlier one as
        /// TargetSetCategory.
        /// </summary>
        internal static List<CompareSetCategoryData> PrepareSetCategoryData(Configuration source, Configuration target)
        {
            var compare = new Dictionary<string, CompareSetCategoryData>();
            foreach (var left in source.TopSetCategories)
            {
                string name = left.Name;
                var item = new CompareSetCategoryData { SourceSetCategory = left };
                compare.Add(name, item);
            }
            foreach (var right in target.TopSetCategories)
            {
                string name = right.Name;
                
                if (!compare.ContainsKey(name))
                {
                    var item = new CompareSetCategoryData { TargetSetCategory = right };
                    compare.Add(name, item);
                }
                else
                {
                    var item = compare[name];
                    item.TargetSetCategory = right;
                }
            }

            return compare.Values.ToList();
        }

        // Matches sets by using the set identifier.
        internal static List<CompareSetData> PrepareSetData(SetCategory source, SetCategory target)
        {
            var compare = new Dictionary<string, CompareSetData>();
            if (source != null && source.Sets != null)
            {
                foreach (var sourceSet in source.Sets)
                {
                    // Sets that are not visible in the UI are left out of the pairing on both
                    // sides.
                    if (sourceSet.BLRecord.UIVisible)
                    {
                        string identity = GetSetIdentity(sourceSet);
                        var item = new CompareSetData { SourceSet = sourceSet };
                        // Repeated identities within the source get a numbered key. Example: the
                        // first set with identity P3 uses key P3, the second finds one key ending
                        // in P3 and uses 1_P3, and the third finds two and uses 2_P3.
                        if (compare.ContainsKey(identity))
                        {
                            int indentityCount = compare.Keys.Count(t => t.EndsWith(identity, StringComparison.Ordinal));
                            string uniqueIndentity = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", indentityCount,
                                identity);
                            compare.Add(uniqueIndentity, item);
                        }
                        else
                        {
                            compare.Add(identity, item);
                        }
                    }
                }
            }
            if (target != null && target.Sets != null)
            {
                // Holds each raw identity already seen in the target, repeats included, so the nth
                // repeat in the target computes the same numbered key as the nth repeat in the
                // source.
                var targetIdentitiesList = new List<String>();
                foreach (var targetSet in target.Sets)
                {
                    if (targetSet.BLRecord.UIVisible)
                    {
                        var identity = GetSetIdentity(targetSet);
                        if (!targetIdentitiesList.Contains(identity))
                        {
                            if (!compare.ContainsKey(identity))
                            {
                                var item = new CompareSetData { TargetSet = targetSet };
                                compare.Add(identity, item);
                            }
                            else
                            {
                                var item = compare[identity];
                                item.TargetSet = targetSet;
                            }
                        }
                        else
                        {
                            // Example: a second target set with identity P3 counts one earlier P3
                            // and uses 1_P3, so it pairs with the second source set of that
                            // identity if one exists.
                            var identityCount = targetIdentitiesList.Count(t => t.EndsWith(identity, StringComparison.Ordinal));
                            var uniqueIdentity = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", identityCount.ToString(CultureInfo.InvariantCulture), identity);
                            if (compare.ContainsKey(uniqueIdentity))
                            {
                                compare[uniqueIdentity].TargetSet = targetSet;
                            }
                            else
                            {
                                var item = new CompareSetData { TargetSet = targetSet };
                                compare.Add(uniqueIdentity, item);
                            }
                        }
                        // Added after the key is chosen, so the count above includes only earlier
                        // target sets.
                        targetIdentitiesList.Add(identity);
                    }
                }
            }

            return compare.Values.ToList();
        }

        /// <summary>
        /// Field names must be unique within the source set, since Dictionary.Add throws on a
        /// repeat; a target field that repeats an earlier target name replaces it as TargetField.
        /// </summary>
        internal static List<CompareFieldData> PrepareFieldData(Set source, Set target)
        {
            var compare = new Dictionary<string, CompareFieldData>();
            foreach (var left in source.Fields)
            {
                var item = new CompareFieldData { SourceField = left };
                compare.Add(left.Name, item);
            }
            foreach (var right in target.Fields)
            {
                if (!compare.ContainsKey(right.Name))
                {
                    var item = new CompareFieldData { TargetField = right };
                    compare.Add(right.Name, item);
                }
                else
                {
                    var item = compare[right.Name];
                    item.TargetField = right;
                }
            }

            return compare.Values.ToList();
        }

        /// <summary>
        /// Tries the position, alias and key field handlers in that order and returns the first
        /// non-empty result, falling back to the set position.
        /// </summary>
        private static string GetSetIdentity(Set set)
        {
            //At first, we need handle position.
            //Position is a special identifier and MUST be handled in all case.
            string identity = CompareSetIdentifierBuilder.HandlePositionField(set);
            if (!string.IsNullOrEmpty(identity))
            {
                return identity;
            }

            identity = CompareSetIdentifierBuilder.HandleAliasField(set);
            if (!string.IsNullOrEmpty(identity))
            {
                return identity;
            }

            identity = CompareSetIdentifierBuilder.HandleKeyField(set);
            if (!string.IsNullOrEmpty(identity))
            {
                return identity;
            }

            return CompareSetIdentifierBuilder.GetSetPosition(set);
        }
    }

    /// <summary>
    /// One field pair; either side may be null when the field exists on only one side.
    /// </summary>
    public class CompareFieldData
    {
        public FieldBase SourceField { get; set; }
        public FieldBase TargetField { get; set; }

        public bool IsNormalField()
        {
            return !IsEmbeddedSetField();
        }

        /// <summary>
        /// Judged by the source field when it is present; with both sides null it returns false.
        /// </summary>
        public bool IsMultiSelectionListEdit()
        {
            if(SourceField!=null)
            {
                return SourceField is ConfigManagement.MultiSelectionListEdit;
            }

            return TargetField is ConfigManagement.MultiSelectionListEdit;
        }

        /// <summary>
        /// A pair with no field on either side has no type to judge, so it throws; IsNormalField
        /// throws in the same case.
        /// </summary>
        public bool IsEmbeddedSetField()
        {
            if (SourceField == null && TargetField == null)
            {
                throw new InvalidOperationException();
            }

            if (SourceField != null)
            {
                return SourceField is CollectionField;
            }

            return TargetField is CollectionField;
        }
    }
}
