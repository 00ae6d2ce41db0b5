/*
 * Builds navigation and display paths (RfGuiPath) for sets and fields in the configuration tree,
 * and turns raw field values into the text shown in the editor and in compare results. The path
 * builders walk upward from a node: collection fields and set categories pass straight through to
 * their parent, a set adds one segment and then jumps two levels up, and a field adds its own name
 * last, so segments come out root-first. ArrayFieldPath holds "name:ID" segments ending in a field
 * name, while Path holds a backslash-separated readable string. IsValidParentPath walks such an
 * array back down from a top set to check that it still resolves. Value formatting is driven by
 * the GuiFieldInfo found for the field's set type and name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using BL.Utility.Interface.Strategy;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
using RMCBLL.Interfaces;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement;

/// <summary>
/// Generate Gui Path information
/// </summary>
public static class ConfigGuiPathHandler
{
    /// <summary>
    /// Generate Gui Path information for telepost set
    /// It is different from generate method for normal set, as it is belongs to POC
    /// </summary>
    /// <param name="set"></param>
    /// <returns></returns>
    public static RfGuiPath GenerateTelePortSetGuiPath(Set set)
    {
        // The list starts with the given set, and each parent is inserted at index 0, so the
        // finished list runs from the topmost set down to the given one.
        List<Set> pathToRoot = new List<Set> { set };
        Set currentNode = set;
        // Climbs for as long as the current set's type counts as a Child relationship under
        // ConfigEditorUtility.CurPacType; the first set that is not a child ends the loop and sits
        // at the front of the list.
        while (EditorOperations.GetSetTypeByRecsetSetName(ConfigEditorUtility.CurPacType, currentNode.SetType) == RelationShipType.Child)
        {
            // Each step asks the server for the parent summary of the current set's ID and
            // converts it to a UI model; ID.Value requires the ID to be set.
            currentNode = ServerAccessor.GetInstance(true, false).GetParantSetSummary(currentNode.ID.Value).ToUiModel();
            pathToRoot.Insert(0, currentNode);
        }

        return RfGuiPathHandler.GenerateSetGuiPath(pathToRoot);
    }

    public static RfGuiPath GenerateRFGuiPathsForField(FieldBase uiField)
    {
        RfGuiPath result = null;
        var fieldUIName = GetFieldUIName(uiField);
        // Fields without a UI label, meaning no GuiFieldInfo for their set type, get no path at
        // all.
        if (string.IsNullOrEmpty(fieldUIName))
        {
            return null;
        }

        // The cast requires the field's parent to be a Set, because IsRoot is read from it
        // straight away.
        var parentSet = uiField.Parent as Set;
        if (parentSet.IsRoot)
        {
            result = new RfGuiPath
            {
                Type = RfNodeType.Field,
                ArrayFieldPath = new string[2]
            };
            // The navigation segment uses the set ID while the display path below uses the set
            // name; for a root set with ID 5 and field F the array is ["{RootSet}:5", "F"].
            result.ArrayFieldPath[0] = string.Format(CultureInfo.CurrentCulture, "{0}:{1}",
                ConfigEditorConst.RootSet, parentSet.ID);
            result.ArrayFieldPath[1] = uiField.Name;

            // The display path ends in the UI label, not the field's internal name.
            result.Path = string.Format(CultureInfo.CurrentCulture, @"\{0}:{1}\{2}", ConfigEditorConst.RootSet, parentSet.Name, fieldUIName);
        }
        else if (uiField.Node != null)
        {
            // A non-root field whose Node is null falls through both branches and the method
            // returns null.
            result = new RfGuiPath
            {
                Type = RfNodeType.Field,
                ArrayFieldPath = GetGuiNavigationPath(uiField).ToArray(),
                Path = GetGuiDisplayPath(uiField, fieldUIName)
            };
        }

        return result;
    }
    public static RfGuiPath GenerateRFGuiPathForSet(Set set)
    {
        RfGuiPath result = null;

        // A root set gets Type Field and a two-element array whose second element stays null, and
        // its Path carries no field part.
        if (set.IsRoot)
        {
            result = new RfGuiPath { Type = RfNodeType.Field, ArrayFieldPath = new string[2] };
            result.ArrayFieldPath[0] = string.Format(CultureInfo.CurrentCulture, "{0}:{1}", ConfigEditorConst.RootSet, set.ID);
            result.Path = string.Format(CultureInfo.CurrentCulture, @"\{0}:{1}", ConfigEditorConst.RootSet, set.Name);
        }
        else if (set.BLRecord != null)
        {
            result = new RfGuiPath
            {
                Type = RfNodeType.Set,
                ArrayFieldPath = GetGuiNavigationPath(set).ToArray(),
                Path = GetGuiDisplayPath(set)
            };
        }

        return result;
    }

    /// <summary>
    /// Generates a navigation path to the give set in FIG as a readable string
    /// </summary>
    /// <param name="set"></param>
    /// <returns></returns>
    public static string GenerateSimpleGuiPath(Set set)
    {
        // A null set yields null, while a non-root set without a BLRecord yields an empty string.
        if (set == null)
        {
            return null;
        }

        string result = string.Empty;
        if (set.IsRoot)
        {
            // The root is shown as the configuration resource label wrapped in backslashes,
            // formatted with the invariant culture.
            result = string.Format(CultureInfo.InvariantCulture, @"\{0}\", Resources.RMC_CompareResult_Configuration);
        }
        else if (set.BLRecord != null)
        {
            result = GetSetGuiPathWithAliasOrPosition(set);
            if (!string.IsNullOrEmpty(result))
            {
                // A leading backslash is added only to a non-empty result; each set segment
                // already ends with a backslash, so the string looks like "\A:1\B:Position2\".
                result = string.Format(CultureInfo.CurrentCulture, @"\{0}", result);
            }
        }

        return result;
    }

    /// <summary>
    /// Follows the same upward walk as GetGuiDisplayPath, but labels each set by its key field
    /// value or position instead of its GUI display name, and fields add nothing of their own.
    /// </summary>
    private static string GetSetGuiPathWithAliasOrPosition(ITreeNode uiNode)
    {
        string result = string.Empty;
        if (uiNode is CollectionField || uiNode is SetCategory)
        {
            if (uiNode.Parent != null)
            {
                result = GetSetGuiPathWithAliasOrPosition(uiNode.Parent);
            }
        }
        else if (uiNode is FieldBase)
        {
            if (uiNode.Parent != null)
            {
                result = GetSetGuiPathWithAliasOrPosition(uiNode.Parent);
            }
        }
        else if (uiNode is Set)
        {
            var uiSet = uiNode as Set;
            string recSetType = uiSet.SetType;
            // Only set types that have a field list produce a segment; other sets are passed over,
            // but their ancestors still contribute.
            if (RfGuiPathHandler.GetFieldList(recSetType) != null)
            {
                var identifySuffix = GetSetIdentifyer(uiSet);
                // Force-load target set types are shown under their host set type; all other sets
                // use their UISetType.
                if (ForceLoadSetMap.GetInstance().IsTargetSetType(recSetType))
                {
                    ForceLoadSetTypeInfo hostSetTypeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(recSetType);
                    recSetType = hostSetTypeInfo.HostSetType;
                }
                else
                {
                    recSetType = uiSet.UISetType;
                }

                // Single-instance sets have an empty identifier, so they appear as "Type\" without
                // a colon.
                if (string.IsNullOrEmpty(identifySuffix))
                {
                    result = string.Format(CultureInfo.CurrentCulture, @"{0}\", recSetType);
                }
                else
                {
                    result = string.Format(CultureInfo.CurrentCulture, @"{0}:{1}\", recSetType, identifySuffix);
                }
            }

            // The set's direct parent is skipped and the walk resumes at its grandparent, whose
            // own case then passes through to the enclosing set.
            if (uiSet.Parent != null && uiSet.Parent.Parent != null)
            {
                ITreeNode parentTreeNode = uiSet.Parent.Parent;
                string parentResult = GetSetGuiPathWithAliasOrPosition(parentTreeNode);
                if (!string.IsNullOrEmpty(parentResult))
                {
                    // Ancestor segments are prepended, so "A:1\" followed by this set's
                    // "B:Position2\" becomes "A:1\B:Position2\".
                    result = string.Format(CultureInfo.CurrentCulture, @"{0}{1}", parentResult, result);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Picks an identifier in a fixed order: empty for a single-instance set, else the value of the
    /// first key field, else the one-based position.
    /// </summary>
    private static string GetSetIdentifyer(Set set)
    {
        if (ConfigEditorUtility.IsSetSingleInstance(set))
        {
            return string.Empty;
        }

        IField recField = CheckKeyFieldExist(set);
        if (recField != null)
        {
            return recField.GetFieldValue().ToString();
        }

        // Position is zero-based in the model, so a set at Position 0 is shown as "Position1".
        return string.Format(CultureInfo.CurrentCulture, "Position{0}", set.Position + 1);
    }

    private static IField CheckKeyFieldExist(Set set)
    {
        // Only the direct children of the BLRecord are searched, and the first key field found
        // wins; the BLRecord must not be null.
        foreach (INode node in set.BLRecord.Children)
        {
            if (node is IField && (node as IField).IsKeyField)
            {
                return node as IField;
            }
        }

        return null;
    }

    public static RfGuiPath GenerateRFGuiRootPath()
    {
        // The root path has the single segment RootSet; Type and Path keep their defaults.
        var result = new RfGuiPath
        {
            ArrayFieldPath = new string[] { ConfigEditorConst.RootSet },
        };

        return result;
    }

    internal static string GetFieldUIName(FieldBase uiField)
    {
        // A null field yields an empty string, which callers treat as having no UI name.
        if (uiField == null)
        {
            return string.Empty;
        }

        // The cast requires the field's parent to be a Set.
        var setType = (uiField.Parent as Set).SetType;

        return GetFieldUIName(setType, uiField.Name);
    }


    internal static string GetFieldUIName(string setType, string fieldName)
    {
        string result = string.Empty;

        // An empty string is returned when no GuiFieldInfo exists for this set type and field
        // name.
        var guiFieldInfo = RfGuiPathHandler.GetFieldInfor(setType, fieldName);
        if (guiFieldInfo != null)
        {
            result = guiFieldInfo.UiLable;
        }

        return result;
    }

    internal static string GetFieldUIValue(FieldBase field, string fieldValue)
    {
        var result = fieldValue;
        // The set type comes from ConfigEditorUtility.GetParentSet, and the raw value is returned
        // unchanged when no GuiFieldInfo is found.
        var guiFieldInfo = RfGuiPathHandler.GetFieldInfor(ConfigEditorUtility.GetParentSet(field).SetType, field.Name);
        if (guiFieldInfo != null)
        {
            result = GetFieldUIValue(guiFieldInfo, fieldValue);
        }

        return result;
    }

    internal static string GetFieldUIValue(GuiFieldInfo guiField, string fieldValue)
    {
        var result = fieldValue;
        // Password editor fields replace any non-empty value with a fixed mask and return early,
        // so the number-scale conversion below never runs for them; a null or empty value is
        // returned as it is.
        if (guiField.ControlType == "RMPasswordFieldEditor")
        {
            // Mask the password out in the UI
            if (!string.IsNullOrEmpty(result))
            {
                result = "********";
            }

            return result;
        }

        // Fields without a number scale keep the raw value.
        if (string.IsNullOrEmpty(guiField.NumberScale))
        {
            return result;
        }

        // Exact single-scale names are tested first; the combined checks below use Contains, which
        // would also match these single names, so the order of the branches matters.
        if (guiField.NumberScale == "ShowDecimalEditor")
        {
            result = fieldValue.ParseDecimal();
        }
        else if (guiField.NumberScale == "ShowHexEditor")
        {
            result = fieldValue.ParseHex();
        }
        else if (guiField.NumberScale == "ShowOctEditor")
        {
            result = fieldValue.ParseOct();
        }
        else if (guiField.NumberScale.Contains("ShowHexEditor") && guiField.NumberScale.Contains("ShowDecimalEditor"))
        {
            // Mixed hex and decimal: a "0x" or "0X" prefix selects hex, so "0x1F" is parsed as hex
            // and "31" as decimal.
            if (fieldValue != null && (fieldValue.StartsWith("0x", StringComparison.CurrentCulture) || fieldValue.StartsWith("0X", StringComparison.CurrentCulture)))
            {
                result = fieldValue.ParseHex();
            }
            else
            {
                result = fieldValue.ParseDecimal();
            }
        }
        else if (guiField.NumberScale.Contains("ShowOctEditor") && guiField.NumberScale.Contains("ShowDecimalEditor"))
        {
            // Mixed octal and decimal: a leading zero followed by more digits selects octal, so
            // "017" is parsed as octal while "0" on its own is parsed as decimal.
            if (fieldValue != null && fieldValue.StartsWith("0", StringComparison.CurrentCulture)
                && fieldValue.Length > 1)
            {
                result = fieldValue.ParseOct();
            }
            else
            {
                result = fieldValue.ParseDecimal();
            }
        }
        else
        {
            // Any other number-scale text falls back to decimal parsing.
            result = fieldValue.ParseDecimal();
        }

        return result;
    }

    /// <summary>
    /// Chooses the compare-result text by field kind, and the first matching type check wins:
    /// text-like fields go through GetFieldUIValue, bool and multi-selection fields show the raw
    /// value, image, data and collection fields show fixed resource texts, and wrapper, pseudo and
    /// record-number fields show nothing.
    /// </summary>
    public static string GetFieldUIValueForCompareResult(FieldBase field, GuiFieldInfo fieldInfo, string fieldValue)
    {
        string result = string.Empty;


        if (field is StringField || field is ListField || field is RangeField)
        {
            result = GetFieldUIValue(fieldInfo, fieldValue);
        }
        else if (field is BoolField)
        {
            result = fieldValue;
        }
        else if (field is WelcomeImageField)
        {
            result = Resources.RMC_CompareResult_BinaryData;
        }
        else if (field is IMultiSelectionListEdit)
        {
            result = fieldValue;
        }
        else if (field is DbNodeWrapperField)
        {
            result = string.Empty;
        }
        else if (field is PeudoFieldsBagBase.PeudoFieldWrapper)
        {
            result = string.Empty;
        }
        else if (field is RecNumberField)
        {
            result = string.Empty;
        }
        else if (field is DataField)
        {
            result = Resources.RMC_CompareResult_DataField;
        }
        else if (field is CollectionField)
        {
            result = Resources.RMC_CompareResult_Exist;
        }
        else
        {
            result = fieldValue;
        }

        return result;
    }

    #region Private methods
    /// <summary>
    /// Makes sure that in case of a node with doubled field names, we are not entering two paths leading to the same node
    /// </summary>
    /// <param name="rfGuiPathCollectionList"></param>
    /// <param name="newItem"></param>
    /// <returns></returns>
    internal static bool IsDuplicateRFGuiPath(IList<RfGuiPath> rfGuiPathCollectionList, RfGuiPath newItem)
    {
        bool result = false;
        // Only stored paths with the same number of segments are compared, and the loop stops at
        // the first one whose segments all match by ordinal string equality; an empty list yields
        // false.
        int newItemArrayLength = newItem.ArrayFieldPath.Length;
        foreach (Pritatro.CommonCPS.RadioManagement.UIModels.RfGuiPath parent in rfGuiPathCollectionList)
        {
            if (parent.ArrayFieldPath.Length != newItemArrayLength)
            {
                continue;
            }

            bool ifDuplicate = true;
            for (int i = 0; i < newItemArrayLength; ++i)
            {
                if (parent.ArrayFieldPath[i] != newItem.ArrayFieldPath[i])
                {
                    ifDuplicate = false;
                    break;
                }
            }

            if (ifDuplicate)
            {
                result = ifDuplicate;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Walks the array from targetTopSet: each "name:ID" segment must match the current set's ID,
    /// and the next segment is either the final field name, which gives true, or a "field:ID" pair
    /// naming a collection field on the current set and its child set with that ID, which becomes
    /// the current set. Any exception during the walk leaves the result false.
    /// </summary>
    public static bool IsValidParentPath(Set targetTopSet, RfGuiPath guiPath)
    {
        bool result = false;

        try
        {
            Set parentSet = targetTopSet;
            for (int i = 0; i < guiPath.ArrayFieldPath.Length; ++i)
            {
                // A child set that could not be found in the previous step ends the walk with
                // false.
                if (parentSet == null)
                {
                    break;
                }

                string[] parentPaths = guiPath.ArrayFieldPath[i].Split(':');
                if (parentPaths == null && parentPaths.Length != 2)
                {
                    break;
                }

                // Only the ID after the colon is compared; the name before it is not checked.
                if (parentSet.ID.Value.ToString() != parentPaths[1])
                {
                    break;
                }

                // The segment read here as the child step becomes segment i in the next pass, so
                // the child set found below is checked again by its ID.
                var index = i + 1;
                string subFieldPaths = guiPath.ArrayFieldPath[index];
                // A segment without a colon is a field name and is valid only as the last element;
                // for example ["X:5", "Coll:7", "F"] is valid when set 5 holds collection field
                // Coll with set 7.
                if (!subFieldPaths.Contains(":"))
                {
                    if (index != guiPath.ArrayFieldPath.Length - 1)
                    {
                        break;
                    }

                    result = true;
                    break;
                }

                string[] subNextPaths = subFieldPaths.Split(':');
                if (subNextPaths == null && subNextPaths.Length != 2)
                {
                    break;
                }

                FieldBase field = parentSet.Fields.FirstOrDefault(x => x.Name == subNextPaths[0]);
                CollectionField collectionField = field as CollectionField;
                if (collectionField == null)
                {
                    break;
                }

                // Takes the first set in the collection whose ID, as a string, equals the ID in
                // the segment.
                Set subSet = collectionField.SetCategory.Sets.FirstOrDefault(x => x.ID.Value.ToString() == subNextPaths[1]);
                parentSet = subSet;
            }
        }
        catch { }

        return result;
    }

    /// <summary>
    /// Builds the readable Path: each set adds "Type:DisplayName\", and a field adds a leading
    /// backslash and its label; for sets "A:x\B:y\" and label L the result is "\A:x\B:y\L".
    /// </summary>
    private static string GetGuiDisplayPath(ITreeNode uiNode, string newUIName = "")
    {
        string result = string.Empty;

        if (uiNode is CollectionField || uiNode is SetCategory)
        {
            if (uiNode.Parent != null)
            {
                result = GetGuiDisplayPath(uiNode.Parent);
            }
        }
        else if (uiNode is Set)
        {
            var uiSet = uiNode as Set;
            string recSetType = uiSet.SetType;
            if (RfGuiPathHandler.GetFieldList(recSetType) != null)
            {
                string guiDisplayName = RfGuiPathHandler.GetGuiDisplayName(uiSet);
                // Applies the same host-type substitution as GetSetGuiPathWithAliasOrPosition.
                if (ForceLoadSetMap.GetInstance().IsTargetSetType(recSetType))
                {
                    ForceLoadSetTypeInfo hostSetTypeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(recSetType);
                    recSetType = hostSetTypeInfo.HostSetType;
                }
                else
                {
                    recSetType = uiSet.UISetType;
                }

                result = string.Format(CultureInfo.CurrentCulture, @"{0}:{1}\", recSetType, guiDisplayName);
            }

            if (uiSet.Parent != null && uiSet.Parent.Parent != null)
            {
                ITreeNode parentTreeNode = uiSet.Parent.Parent;
                var parentResult = GetGuiDisplayPath(parentTreeNode);
                if (!string.IsNullOrEmpty(parentResult))
                {
                    result = string.Format(CultureInfo.CurrentCulture, @"{0}{1}", parentResult, result);
                }
            }
        }
        else if (uiNode is FieldBase)
        {
            if (uiNode.Parent != null)
            {
                result = GetGuiDisplayPath(uiNode.Parent);
            }

            // The label is passed only on the top call, and the recursive calls use the default
            // empty value, so a field reached through recursion shows its internal name.
            if (!string.IsNullOrEmpty(newUIName))
            {
                result = string.Format(CultureInfo.CurrentCulture, @"\{0}{1}", result, newUIName);
            }
            else
            {
                result = string.Format(CultureInfo.CurrentCulture, @"\{0}{1}", result, ((uiNode as FieldBase).Name ));
            }
               
        }

        return result;
    }

    /// <summary>
    /// Produces the ArrayFieldPath segments root-first, with one "name:ID" entry per listed set and
    /// the field name last, in the format that IsValidParentPath reads back.
    /// </summary>
    private static List<string> GetGuiNavigationPath(ITreeNode uiNode)
    {
        var result = new List<string>();

        if (uiNode is CollectionField || uiNode is SetCategory)
        {
            if (uiNode.Parent != null)
            {
                result = GetGuiNavigationPath(uiNode.Parent);
            }
        }
        else if (uiNode is Set)
        {
            var uiSet = uiNode as Set;
            string recSetType = uiSet.SetType;
            string displayName = recSetType;
            // Check if semantic override positions.
            var parentCategory = uiNode.Parent as SetCategory;
            // A set inside a non-top category that belongs to a collection field is named after
            // that field rather than its set type, which is the name IsValidParentPath looks up
            // among the parent set's Fields.
            if (parentCategory != null && !parentCategory.IsTopSet)
            {
                var collectionField = parentCategory.Parent as CollectionField;
                if (collectionField != null)
                {
                    displayName = collectionField.Name;
                }
            }
            // Only set types that have a field list add a segment, and the ID is read through
            // ID.Value.
            if (RfGuiPathHandler.GetFieldList(recSetType) != null)
            {
                result.Insert(0, string.Format(CultureInfo.CurrentCulture, "{0}:{1}", displayName, uiSet.ID.Value));
            }

            if (uiSet.Parent != null && uiSet.Parent.Parent != null)
            {
                ITreeNode parentTreeNode = uiSet.Parent.Parent;
                var parentResult = GetGuiNavigationPath(parentTreeNode);
                if (parentResult.Any())
                {
                    // Ancestor segments are inserted in front, so the list stays in root-first
                    // order.
                    result.InsertRange(0, parentResult);
                }
            }
        }
        else if (uiNode is FieldBase)
        {
            if (uiNode.Parent != null)
            {
                result = GetGuiNavigationPath(uiNode.Parent);
            }

            // The field's internal name, not its UI label, is appended as the last segment.
            result.Add((uiNode as FieldBase).Name);
        }

        return result;
    }

    /// <summary>
    /// The editor operations instance is taken from the factory's single-instance getter on every
    /// access.
    /// </summary>
    private static IEditorOperations EditorOperations => RMCBLLFactory.Get_EditorOperations_SingleInstance();
    #endregion
}
