/*
 * Collects search hits from an RF configuration tree. Each Visit method receives a node and the
 * keyword string as context, filters out nodes the editor would not show, and appends matching
 * entries to SearchResultList. The RFSearchOption given at construction decides whether names,
 * displayed values or both are compared. The whole-word flag switches IsMatch between
 * case-insensitive equality and substring containment. Root fields, set types described by
 * RfGuiPathHandler field lists, and individual fields each take their own path: field hits go
 * through AppendToList, which drops duplicate GUI paths, while set-type and list-item hits are
 * added directly. Results accumulate on one instance, so BatchSearchField builds a fresh visitor
 * for each search.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Visitor for searching a RF Configuration.
    /// </summary>
    internal class RFGuiFieldNameAndValueVisitor : UIVisitor
    {
        /// <summary>
        /// Every search path branches on this value, and each branch handles only SearchFiledNames,
        /// SearchFiledValues and SearchBoth, so any other value matches nothing.
        /// </summary>
        private readonly RFSearchOption _option;
        /// <summary>
        /// When true, IsMatch needs the whole target text to equal the trimmed keyword; when false,
        /// a case-insensitive substring is enough.
        /// </summary>
        private readonly bool _matchWholeWord;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="option"></param>
        public RFGuiFieldNameAndValueVisitor(RFSearchOption option, bool matchWholeWord)
        {
            _option = option;
            _matchWholeWord = matchWholeWord;
            // The list is only ever appended to, so hits from every Visit call on this instance
            // stay here until the caller reads them.
            SearchResultList = new List<RFSearchResultItem>();
        }

        /// <summary> SearchResultList
        /// </summary>
        public IList<RFSearchResultItem> SearchResultList { get; }

        /// <summary>
        /// Visit Configuration
        /// </summary>
        /// <param name="config"></param>
        /// <param name="context"></param>
        public override void VisitConfiguration(Configuration config, object context)
        {
            if (config == null)
                throw new LegacyCommonException(CommonErrorCode.BLLNodeIsNull, "config");
            // The context must be the keyword string; null or any other type is rejected rather
            // than converted.
            if (!(context is string))
                throw new LegacyCommonException(CommonErrorCode.ArgumentInCorrect, "context");

            // Only the fields of the root category's first set are examined here.
            SearchConfigOperation(config, context.ToString());
        }

        /// <summary>
        /// Visit Set Category
        /// </summary>
        /// <param name="setCategory"></param>
        /// <param name="context"></param>
        public override void VisitSetCategory(SetCategory setCategory, object context)
        {
            // A category without a RecSet has nothing to search by set type, so it raises the same
            // error as a null category.
            if (setCategory?.RecSet == null)
                throw new LegacyCommonException(CommonErrorCode.BLLNodeIsNull, "setCategory");
            // Unlike the other Visit methods, only a null context is rejected here; any other
            // object is turned into text with ToString.
            if (context == null)
                throw new LegacyCommonException(CommonErrorCode.BLLNodeIsNull, "context");
            // Set types listed in ForceLoadSetMap are skipped unless the category is in teleport
            // mode.
            if (!setCategory.TelePortMode && ForceLoadSetMap.GetInstance().IsTargetSetType(setCategory.Name))
                return;
            // Only visible categories that currently hold no sets are searched by their set-type
            // definition; a category with sets adds nothing here.
            if (setCategory.Visible && !setCategory.Sets.Any())
            {
                // Set-type search compares UI labels only, so a value-only search skips it.
                if (_option == RFSearchOption.SearchFiledNames || _option == RFSearchOption.SearchBoth)
                {
                    // Only if the required upstream controls of this control are visible, this control can be displayed.
                    var isDisplaySetName = true;
                    // A top-level set always shows its name fields. An embedded set shows them
                    // only if RfGuiPathHandler allows it and the parent set does not present this
                    // set type through a list box editor.
                    if (!setCategory.IsTopSet)
                    {
                        isDisplaySetName =
                            RfGuiPathHandler.IsShowingEmbeddedSetName(setCategory.Name);

                        var parentSet = ConfigEditorUtility.GetParentSet(setCategory.Parent);
                        if (parentSet != null)
                        {
                            // Looks up how the parent set type presents this embedded type; a list
                            // box presentation hides the name, comment and last-modified entries.
                            var guiFieldInfo = RfGuiPathHandler.GetFieldInfor(parentSet.SetType, setCategory.Name);
                            if (guiFieldInfo != null)
                                if (guiFieldInfo.ControlType == "RMListBoxFieldEditor")
                                    isDisplaySetName = false;
                        }
                    }
                    // The base path starts empty, so result paths begin with a backslash: base ""
                    // and label "Name" give "\Name".
                    SearchRecSetOperation(
                        setCategory.RecSet,
                        "",
                        setCategory.RecSet.Name,
                        context.ToString(),
                        isDisplaySetName);
                }

            }
        }

        /// <summary>
        /// Visit Field
        /// </summary>
        /// <param name="fieldBase"></param>
        /// <param name="context"></param>
        public override void VisitField(FieldBase fieldBase, object context)
        {
            if (fieldBase == null)
                throw new LegacyCommonException(CommonErrorCode.BLLNodeIsNull, "fieldBase");
            if (!(context is string))
                throw new LegacyCommonException(CommonErrorCode.ArgumentInCorrect, "context");

            // Only fields whose parent is a Set go through the name, comment and last-modified
            // filter below; every other field goes straight to SearchFieldOperation.
            if (fieldBase.Parent is Set currentSet)
            {
                // These three fields describe the set itself, so they are hidden whenever the
                // editor would not show the set's name.
                if (fieldBase.Name == ConfigEditorConst.SetName
                    || fieldBase.Name == ConfigEditorConst.SetComment
                    || fieldBase.Name == ConfigEditorConst.SetLastModifiedDate)
                {
                    if (ConfigEditorUtility.IsTopLevel(currentSet))
                    {
                        // On a top-level set, these fields are hidden only for the
                        // PCRRadioInformation set type.
                        if (currentSet.SetType == ConfigEditorConst.PCRRadioInformation)
                            return;
                    }
                    else
                    {
                        // An embedded set held in a SetCategory under a CollectionField is looked
                        // up by the collection's name instead of its own SetType.
                        var setTypeName = currentSet.SetType;
                        if (currentSet.Parent is SetCategory parentParentSet)
                        {
                            if (parentParentSet.Parent is CollectionField parentGrandParentSet)
                            {
                                setTypeName = parentGrandParentSet.Name;
                            }
                        }

                        // Same rule as in VisitSetCategory: a hidden embedded name, or a list box
                        // presentation in the parent set, ends the visit without a search.
                        if (!RfGuiPathHandler.IsShowingEmbeddedSetName(setTypeName))
                            return;

                        var parentSet = ConfigEditorUtility.GetParentSet(currentSet.Parent);
                        if (parentSet != null)
                        {
                            var guiFieldInfo = RfGuiPathHandler.GetFieldInfor(parentSet.SetType, setTypeName);
                            if (guiFieldInfo != null)
                                if (guiFieldInfo.ControlType == "RMListBoxFieldEditor")
                                    return;
                        }
                    }
                }
            }

            SearchFieldOperation(fieldBase, context.ToString());
        }

        /// <summary>
        /// Search in a Configuration
        /// </summary>
        /// <param name="config"></param>
        /// <param name="keyword"></param>
        private void SearchConfigOperation(Configuration config, string keyword)
        {
            // The first child is cast to Set before ChildrenCount is checked, so the root category
            // must hold at least one child and that child must be a Set.
            var rootSetCategory = ConfigEditorUtility.GetRootSetCategory(config);
            var rootFields = ((Set)rootSetCategory.Children[0]).Fields;
            // Root fields are searched only when the root category holds exactly one child.
            if (rootSetCategory.ChildrenCount == 1)
            {
                foreach (var fieldBase in rootFields)
                {
                    if (fieldBase != null && fieldBase.IsVisible)
                    {
                        var rfValueInfo = string.Empty;
                        var rfFieldName = string.Empty;
                        // Only StringField and LabelField root fields are searched, and their
                        // display names come from ConfigGuiPathHandler under the RootSet key. Any
                        // other field type is skipped.
                        if (fieldBase is StringField)
                        {
                            rfValueInfo = (fieldBase as StringField).Text;
                            rfFieldName = ConfigGuiPathHandler.GetFieldUIName(
                                ConfigEditorConst.RootSet,
                                (fieldBase as StringField).Name);
                        }
                        else if (fieldBase is LabelField)
                        {
                            rfValueInfo = (fieldBase as LabelField).Text;
                            rfFieldName = ConfigGuiPathHandler.GetFieldUIName(
                                ConfigEditorConst.RootSet,
                                (fieldBase as LabelField).Name);
                        }
                        else
                            continue;

                        // In SearchBoth the name is tried only when the value gave no match, so a
                        // root field adds at most one hit per visit.
                        switch (_option)
                        {
                            case RFSearchOption.SearchFiledNames:
                                if (IsMatch(rfFieldName, keyword))
                                {
                                    AppendToList(fieldBase, rfValueInfo);
                                }
                                break;
                            case RFSearchOption.SearchFiledValues:
                                // A field whose value is hidden is never matched on its value,
                                // though its name still can be.
                                if (fieldBase.IsValueVisible && IsMatch(rfValueInfo, keyword))
                                {
                                    AppendToList(fieldBase, rfValueInfo);
                                }
                                break;
                            case RFSearchOption.SearchBoth:
                                if (fieldBase.IsValueVisible && IsMatch(rfValueInfo, keyword))
                                {
                                    AppendToList(fieldBase, rfValueInfo);
                                }
                                else if (IsMatch(rfFieldName, keyword))
                                {
                                    AppendToList(fieldBase, rfValueInfo);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Search in RecSet correspond Set
        /// </summary>
        /// <param name="blRecSet"></param>
        /// <param name="basePath"></param>
        /// <param name="setType"></param>
        /// <param name="keyword"></param>
        private void SearchRecSetOperation(IRecSet blRecSet,
            string basePath, string setType, string keyword, bool isDisplaySetName)
        {
            // If GetFieldList throws, fieldList stays null, so an unknown set type yields no hits
            // and ends this branch of the recursion.
            IList<GuiFieldInfo> fieldList = null;
            try
            {
                fieldList = RfGuiPathHandler.GetFieldList(setType);
            }
            catch (Exception)
            {
            }

            if (fieldList != null)
            {
                foreach (var fieldInfo in fieldList)
                {
                    // Embedded set entries are skipped without matching them or recursing into
                    // them.
                    if (fieldInfo.ControlType == "RMEmbeddedSetFieldEditor")
                        continue;

                    if (fieldInfo.FieldName == ConfigEditorConst.SetName
                        || fieldInfo.FieldName == ConfigEditorConst.SetComment
                        || fieldInfo.FieldName == ConfigEditorConst.SetLastModifiedDate)
                    {
                        // The continue skips only this entry; the remaining entries are still scanned.
                        if (!isDisplaySetName)
                            continue;
                    }

                    // Matching uses the UI label. The result keeps the internal field name and a
                    // path built from the base path and the label.
                    if (IsMatch(fieldInfo.UiLable, keyword))
                    {
                        var rfSearchResultItem = CreateSetTypeResultItem(
                            blRecSet,
                            fieldInfo.FieldName,
                            string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", basePath, fieldInfo.UiLable));
                        if (rfSearchResultItem != null)
                        {
                            // Set name, comment and last-modified hits are always added, so they
                            // can appear once per matching set type. Other hits are added only
                            // when no earlier result has the same Name and
                            // ShouldVirtualFieldBeDisplayed allows them.
                            if (rfSearchResultItem.Name == ConfigEditorConst.SetName
                                || rfSearchResultItem.Name == ConfigEditorConst.SetComment
                                || rfSearchResultItem.Name == ConfigEditorConst.SetLastModifiedDate)
                            {
                                SearchResultList.Add(rfSearchResultItem);
                            }
                            else
                            {
                                var isExisting = SearchResultList.FirstOrDefault(x => x.Name == rfSearchResultItem.Name);
                                if (isExisting == null
                                    && ShouldVirtualFieldBeDisplayed(blRecSet, fieldInfo.FieldName))
                                {
                                    SearchResultList.Add(rfSearchResultItem);
                                }
                            }
                        }
                    }

                    // Every entry, matched or not, is tried as a nested set type. Its field name
                    // becomes the next setType and extends the base path: "" and "A" give "\A".
                    // The recursion stops at types with no field list.
                    SearchRecSetOperation(
                        blRecSet,
                        string.Format(CultureInfo.CurrentCulture, "{0}\\{1}", basePath, fieldInfo.FieldName),
                        fieldInfo.FieldName,
                        keyword,
                        isDisplaySetName);
                }
            }
        }

        /// <summary>
        /// Search in a Field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="keyword"></param>
        private void SearchFieldOperation(FieldBase field, string keyword)
        {
            // Missing, node-less, invisible or hidden-value fields produce no hit, and names
            // listed in IsSpecialField are always skipped.
            if (field == null || field.Node == null || !field.IsVisible || field.IsHiddenValue)
                return;

            if (IsSpecialField(field))
                return;

            // The type tests run in order, so a field matching an earlier test never reaches a
            // later one. Text-bearing fields compare their Text, BoolField compares Yes or No,
            // multi-selection lists compare their selected items, and any unlisted type is
            // searched by name only.
            if (field is StringField)
                SearchNormalField(field, (field as StringField).Text, keyword);
            else if (field is ListField)
                SearchNormalField(field, (field as ListField).Text, keyword);
            else if (field is RangeField)
                SearchNormalField(field, (field as RangeField).Text, keyword);
            else if (field is BoolField)
                SearchBoolField(field as BoolField, keyword);
            else if (field is WelcomeImageField)
            {
                // Image fields are searched by name only, like the fallback branch at the end.
                SearchSpecialField(field as WelcomeImageField, keyword);
            }
            else if (field is IMultiSelectionListEdit)
            {
                // The item list is refreshed first when it is not initialized. Selected items are
                // then read through IMultiSelectionList, so the field must implement that
                // interface too.
                if (!(field as IMultiSelectionListEdit).IsInitialized)
                {
                    (field as IMultiSelectionListEdit).RefreshItemList(true);
                }

                var selectItems = (field as IMultiSelectionList).SelectedItems;
                foreach (var selectedItem in selectItems)
                {
                    // The field's node is passed as a fallback for items that have no node of
                    // their own.
                    SearchListItemField(selectedItem, field.Node, keyword);
                }
            }
            else if (field is DbNodeWrapperField
                     || field is PeudoFieldsBagBase.PeudoFieldWrapper
                     || field is RecNumberField
                    )
            {
                // Wrapper and record-number fields are never searched.
                return;
            }
            else if (field is DataField)
            {
                return;
            }
            else
            {
                // Any other field type falls back to a name-only search.
                SearchSpecialField(field, keyword);
            }
        }

        /// <summary>
        /// Search in a Special Field
        /// </summary>
        /// <param name="fieldBase"></param>
        /// <param name="keyword"></param>
        private void SearchSpecialField(FieldBase fieldBase, string keyword)
        {
            // A name-only search, so the value-only option adds nothing here.
            if (_option == RFSearchOption.SearchFiledNames
                || _option == RFSearchOption.SearchBoth)
            {
                SearchFieldName(fieldBase, keyword, "");
            }
        }

        /// <summary>
        /// Search in a Bool Field
        /// </summary>
        /// <param name="fieldBase"></param>
        /// <param name="keyword"></param>
        private void SearchBoolField(FieldBase fieldBase, string keyword)
        {
            var boolField = fieldBase as BoolField;
            if (boolField != null)
            {
                // The checked state becomes the localized Yes or No text, so a value search for
                // that word matches boolean fields.
                var fieldValue = boolField.IsChecked
                    ? Resources.General_Yes
                    : Resources.General_No;

                SearchNormalField(fieldBase, fieldValue, keyword);
            }
        }

        /// <summary>
        /// Check whether a field is a special field
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private bool IsSpecialField(FieldBase field)
        {
            // LBL_CP_STUBBYANTENNA is the only name treated as special, and SearchFieldOperation
            // never searches such fields.
            var isSpecialField = false;

            // LBL_CP_STUBBYANTENNA
            if (field.Name == "LBL_CP_STUBBYANTENNA")
            {
                isSpecialField = true;
            }

            return isSpecialField;
        }

        /// <summary>
        /// Search in a normal field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fieldValue"></param>
        /// <param name="keyword"></param>
        private void SearchNormalField(FieldBase field, string fieldValue, string keyword)
        {
            // In SearchBoth the value is tried first and the name only when the value gave no hit,
            // so one field adds at most one entry.
            switch (_option)
            {
                case RFSearchOption.SearchFiledNames:
                    SearchFieldName(field, keyword, fieldValue);
                    break;
                case RFSearchOption.SearchFiledValues:
                    SearchFieldValue(field, keyword, fieldValue);
                    break;
                case RFSearchOption.SearchBoth:
                    if (!SearchFieldValue(field, keyword, fieldValue))
                        SearchFieldName(field, keyword, fieldValue);
                    break;
            }
        }

        /// <summary>
        /// Search in a list item field
        /// </summary>
        /// <param name="listField"></param>
        /// <param name="node"></param>
        /// <param name="keyword"></param>
        private void SearchListItemField(ListFieldItem listField, INode node, string keyword)
        {
            // A GUI path needs the item plus at least one node, either the item's own or the
            // field's.
            if (listField == null || (listField.Node == null && node == null)) return;

            // Selected list items count as values: they are matched on Name for value and combined
            // searches, and ignored in name-only searches.
            if (_option == RFSearchOption.SearchFiledValues || _option == RFSearchOption.SearchBoth)
            {
                if (!string.IsNullOrEmpty(listField.Name) && IsMatch(listField.Name, keyword))
                {
                    INode currentNode = listField.Node;
                    if (currentNode == null)
                        currentNode = node;

                    // The item's own node is preferred. The hit carries the item's ToString text
                    // as its value and is added without a duplicate check.
                    var rfSearchResultItem =
                        CreateListFieldResultItem(currentNode, listField.ToString());
                    if (rfSearchResultItem != null)
                        SearchResultList.Add(rfSearchResultItem);
                }
            }
        }

        /// <summary>
        /// Search field values
        /// </summary>
        /// <param name="field"></param>
        /// <param name="keyword"></param>
        /// <param name="fieldValue"></param>
        private bool SearchFieldValue(FieldBase field, string keyword, string fieldValue)
        {
            // Returns true when the value matched and the field has a UI name, even if
            // AppendToList dropped the hit as a duplicate. SearchNormalField relies on this to
            // skip the name check.
            var isMatch = false;

            if (!field.IsValueVisible)
                return false;

            // The raw value is converted to its displayed form first, so the keyword is compared
            // with what the user sees.
            var fieldUIValue = ConfigGuiPathHandler.GetFieldUIValue(field, fieldValue);
            if (IsMatch(fieldUIValue, keyword))
            {
                var fieldUIName = ConfigGuiPathHandler.GetFieldUIName(field);
                // A field without a UI name is not reported, even when its value matches.
                if (!string.IsNullOrEmpty(fieldUIName))
                {
                    AppendToList(field, fieldUIValue);
                    isMatch = true;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Search field names
        /// </summary>
        /// <param name="field"></param>
        /// <param name="keyword"></param>
        /// <param name="fieldValue"></param>
        private void SearchFieldName(FieldBase field, string keyword, string fieldValue)
        {
            if (field == null)
                return;

            // Matching uses the displayed name, not the internal field name.
            var fieldUIName = ConfigGuiPathHandler.GetFieldUIName(field);
            if (!string.IsNullOrEmpty(fieldUIName))
            {
                if (IsMatch(fieldUIName, keyword))
                {
                    var fieldUIValue = string.Empty;
                    // The result shows the value only when it is visible; otherwise an empty value
                    // is stored.
                    if (field.IsValueVisible)
                    {
                        fieldUIValue = ConfigGuiPathHandler.GetFieldUIValue(field, fieldValue);
                    }
                    AppendToList(field, fieldUIValue);
                }
            }
        }

        /// <summary>
        /// Whether match keyword or not. 
        /// </summary>
        /// <param name="targetText"></param>
        /// <param name="keyword"></param>
        /// <returns></returns>
        private bool IsMatch(string targetText, string keyword)
        {
            var isMatch = false;            
            // The keyword is trimmed in both modes, but the target is not. Keyword " Power "
            // matches "Tx Power" by substring, but with whole word on it matches only a target
            // equal to "power" in any case.
            if (_matchWholeWord)
            {
                isMatch = string.Equals(targetText, keyword.Trim(), StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
                // Both sides are upper-cased with the current culture, so the containment check
                // ignores case.
                isMatch = targetText.ToUpper(CultureInfo.CurrentCulture).Contains(keyword.Trim().ToUpper(CultureInfo.CurrentCulture));
            }
            return isMatch;
        }

        /// <summary>
        /// Append to search result list
        /// </summary>
        /// <param name="field"></param>
        /// <param name="fieldUIValue"></param>
        private void AppendToList(FieldBase field, string fieldUIValue)
        {
            // A field that yields no GUI path is not listed. The duplicate check compares against
            // every existing result cast to RfGuiPath, so each stored item must be one.
            var rfGuiPath = ConfigGuiPathHandler.GenerateRFGuiPathsForField(field);
            if (rfGuiPath != null
                && !ConfigGuiPathHandler.IsDuplicateRFGuiPath(
                    SearchResultList.Cast<RfGuiPath>().ToList(),
                    rfGuiPath))
            {
                // Field hits get an empty name and a false flag, whereas set-type hits from
                // CreateSetTypeResultItem carry the field name and true.
                var rfSearchResultItem =
                    new RFSearchResultItem(rfGuiPath, string.Empty, fieldUIValue, false);
                SearchResultList.Add(rfSearchResultItem);
            }
        }

        /// <summary>
        /// Create RFSearchResultItem instance from INode
        /// </summary>
        /// <param name="blNode"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        private RFSearchResultItem CreateListFieldResultItem(INode blNode, string fieldValue)
        {
            RFSearchResultItem rfSearchResultItem = null;
            // Returns null for a missing node, and the caller treats that as no hit.
            if (blNode != null)
            {
                var rfGuiPath = RfGuiPathHandler.GetGuiPath(blNode);
                rfSearchResultItem =
                    new RFSearchResultItem(rfGuiPath, string.Empty, fieldValue, false);
            }

            return rfSearchResultItem;
        }

        /// <summary>
        /// Create RFSearchResultItem instance from IRecset
        /// </summary>
        /// <param name="blRecset"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldUIName"></param>
        /// <returns></returns>
        private RFSearchResultItem CreateSetTypeResultItem(IRecSet blRecset, string fieldName, string fieldUIName)
        {
            RFSearchResultItem rfSearchResultItem = null;
            // Unlike CreateListFieldResultItem, this always returns an item.
            var rfGuiPath = RfGuiPathHandler.GetGuiPath(blRecset);
            rfSearchResultItem =
                new RFSearchResultItem(rfGuiPath, fieldName, "", true);
            // Appends the backslash-separated label path built by SearchRecSetOperation to the
            // record set's own path.
            rfSearchResultItem.Path += fieldUIName;
            return rfSearchResultItem;
        }

        /// <summary>
        /// Only SMARTZONE documents consult the record definition. Every other product line, and a
        /// missing document, shows the field.
        /// </summary>
        private bool ShouldVirtualFieldBeDisplayed(IRecSet blRecSet, string fieldName)
        {
            var blDoc = blRecSet.Document;
            if (blDoc?.ProductLine != Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.SMARTZONE)
                return true;

            // A missing definition record or child also counts as visible, so only an explicit
            // UIVisible of false hides the field.
            return ((IRecSetInternal)blRecSet).DefRecord?.GetChild(fieldName)?.UIVisible ?? true;
        }
    }
}
