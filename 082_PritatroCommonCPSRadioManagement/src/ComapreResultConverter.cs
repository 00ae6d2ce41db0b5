/*
 * Turns a CompareResult into the WPF collection view that is shown as the compare result list.
 * Field and set differences become navigable rows built from GUI path lookups. Radio, data profile
 * and system view differences become non-navigable rows whose path text starts with a prefix that
 * depends on the compare mode. While the rows are built, two static flags record that some field
 * or set rows were dropped as not accessible. Afterwards every row gets the compare mode and the
 * cache of its side, and message rows for hidden sets, hidden fields or no difference are placed
 * ahead of the real rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using PCRSystem = Pritatro.CommonCPS.RadioManagement.UIModels.PCRSystem;

    internal static class ComapreResultConverter
    {
        /// <summary>
        /// Set when a set row is dropped as hidden or without a usable path; cleared at the start
        /// of each ToCollectionView call and read by CreateSpecialItems.
        /// </summary>
        private static bool _existNonAccessibleSets;
        /// <summary>
        /// Set when neither side of a field difference can be displayed; it has the same lifetime
        /// as the set flag above.
        /// </summary>
        private static bool _existNonAccessibleFields;

        /// <summary>
        /// Returns the view and, through resultCount, the number of rows including message rows.
        /// Example: three field differences plus one hidden set give four rows, with the
        /// non-accessible-sets message first.
        /// </summary>
        public static ICollectionView ToCollectionView(this CompareResult self, out int resultCount)
        {
            // The flags are static, so they must be cleared here; otherwise a hidden item from an
            // earlier compare would still add a message row.
            _existNonAccessibleSets = false;
            _existNonAccessibleFields = false;
            ObservableCollectionMT<CompareResultViewInfo> rawDiffItems = new ObservableCollectionMT<CompareResultViewInfo>();
            // A null result gives an empty view and a count of zero, without the no-difference
            // row.
            if (self == null)
            {
                resultCount = 0;
                return CollectionViewSource.GetDefaultView(rawDiffItems);
            }

            // Field and set conversion must run before CreateSpecialItems, because they are what
            // set the two flags it reads.
            GetFieldDifference(self, rawDiffItems);
            GetSetDifference(self, rawDiffItems);
            GetRadioDifference(self, rawDiffItems, self.Mode);
            GetDataProfileDifference(self, rawDiffItems, self.Mode);
            GetSystemDifference(self, rawDiffItems, self.Mode);

            // Runs before the message rows are added, so those rows receive no mode or cache.
            SetItemsData(self, rawDiffItems);

            ObservableCollectionMT<CompareResultViewInfo> resultItems = new ObservableCollectionMT<CompareResultViewInfo>();
            // Message rows go in first so they appear above the difference rows.
            CreateSpecialItems(rawDiffItems, resultItems);
            resultItems.AddRange(rawDiffItems);

            resultCount = resultItems.Count;

            return CollectionViewSource.GetDefaultView(resultItems);
        }

        /// <summary>
        /// Copies the compare mode onto each side of every row, and gives the source side the
        /// source cache and the target side the target cache; a side left null is skipped.
        /// </summary>
        private static void SetItemsData(CompareResult self, ObservableCollectionMT<CompareResultViewInfo> diffItems)
        {
            foreach (CompareResultViewInfo diffItem in diffItems)
            {
                if (diffItem.Source != null)
                {
                    diffItem.Source.Mode = self.Mode;
                    diffItem.Source.Cache = self.SourceCache;
                }
                if (diffItem.Target != null)
                {
                    diffItem.Target.Mode = self.Mode;
                    diffItem.Target.Cache = self.TargetCache;
                }
            }
        }

        /// <summary>
        /// The no-difference row is added only when there are no rows at all and nothing was
        /// hidden; view differences count as rows, so any one of them suppresses it.
        /// </summary>
        private static void CreateSpecialItems(ObservableCollectionMT<CompareResultViewInfo> diffItems, ObservableCollectionMT<CompareResultViewInfo> resultItems)
        {
            if (_existNonAccessibleSets)
            {
                resultItems.Add(CreateSpecialItem(Resources.RMC_ConfigCompare_NonAccessibleSets));
            }

            if (_existNonAccessibleFields)
            {
                resultItems.Add(CreateSpecialItem(Resources.RMC_ConfigCompare_NonAccessibleFields));
            }

            if (!diffItems.Any() && !_existNonAccessibleSets && !_existNonAccessibleFields)
            {
                resultItems.Add(CreateSpecialItem(Resources.RMC_ConfigCompare_NoDifference));
            }
        }

        /// <summary>
        /// Builds a row that shows the same message text as the path on both sides with an empty
        /// value; it cannot navigate because it points at no set or field.
        /// </summary>
        private static CompareResultViewInfo CreateSpecialItem(string message) 
        {
            CompareResultViewInfoItem source = new CompareResultViewInfoItem { Path = message, Value = string.Empty };
            CompareResultViewInfoItem target = new CompareResultViewInfoItem { Path = message, Value = string.Empty };
            return new CompareResultViewInfo { Source = source, Target = target, PathForGui = message, CanNavigate = false };
        }

        private static void GetFieldDifference(CompareResult compareResult, ObservableCollectionMT<CompareResultViewInfo> viewItems)
        {
            // Rows whose conversion returns null are skipped here; ToCompareResults has already
            // raised the non-accessible-fields flag for them.
            foreach (FieldCompareResultItem item in compareResult.FieldDifference)
            {
                CompareResultViewInfo viewInfo = item.ToCompareResults();
                if (viewInfo != null)
                {
                    viewInfo.PathForGui = ConvertNavigatePathToGuiPath(viewInfo, item);
                    viewItems.Add(viewInfo);
                }
            }
        }

        /// <summary>
        /// A row is kept when at least one side converts; a side that fails conversion stays null,
        /// so a row can show a value on one side only.
        /// </summary>
        private static CompareResultViewInfo ToCompareResults(this FieldCompareResultItem self)
        {
            CompareResultViewInfo viewInfo = new CompareResultViewInfo();
            if (self.Source != null)
            {
                CompareResultViewInfoItem sourceItem = self.Source.ToCompareResultItem(self.SourceValue);
                if (sourceItem != null)
                {
                    viewInfo.Source = sourceItem;
                }
            }
            if (self.Target != null)
            {
                CompareResultViewInfoItem targetItem = self.Target.ToCompareResultItem(self.TargetValue);
                if (targetItem != null)
                {
                    viewInfo.Target = targetItem;
                }
            }
            // Both sides missing means neither field could be shown, which is reported through the
            // flag instead of a row.
            if (viewInfo.Source == null && viewInfo.Target == null)
            {
                _existNonAccessibleFields = true;
                return null;
            }
            viewInfo.CanNavigate = true;

            return viewInfo;
        }

        /// <summary>
        /// Builds one side of a field difference: the label from the GUI field info, path data
        /// copied from the generated GUI path, and the value formatted for display. Any failed
        /// check or exception gives null, which the caller treats as not accessible.
        /// </summary>
        private static CompareResultViewInfoItem ToCompareResultItem(this FieldBase field, string fieldValue)
        {
            // A field without a node is rejected unless it is a DataField.
            if (field.Node == null && !(field is DataField))
            {
                return null;
            }
            try
            {
                if (!field.IsVisible)
                {
                    return null;
                }

                var guiFiled = GetFieldInfo(field);
                if (guiFiled == null)
                {
                    return null;
                }
                var fieldPath = GetFieldPath(field);
                if (fieldPath == null)
                {
                    return null;
                }

                var item = new CompareResultViewInfoItem { FieldName = guiFiled.UiLable };
                item.Copy(fieldPath);
                var value = ConfigGuiPathHandler.GetFieldUIValueForCompareResult(field, guiFiled, fieldValue);
                // An empty or null display value is shown as the resource text for empty rather
                // than as a blank cell.
                item.Value = string.IsNullOrEmpty(value) ? Resources.RMC_CompareResult_Empty : value;
                return item;
            }
            catch
            {
                return null;
            }
        }

        private static GuiFieldInfo GetFieldInfo(FieldBase field)
        {
            // Looks up GUI info by the parent set's type and the field name; if the parent is not
            // a Set, the cast gives null and the access throws, which the catch in
            // ToCompareResultItem turns into null.
            var guiFiel = RfGuiPathHandler.GetFieldInfor((field.Parent as Set).SetType, field.Name);
            if (guiFiel == null)
            {
                return null;
            }

            return guiFiel;
        }

        private static RfGuiPath GetFieldPath(FieldBase field)
        {
            var fieldPath = ConfigGuiPathHandler.GenerateRFGuiPathsForField(field);
            // A null or empty path counts as no path, so the field is treated as not displayable.
            if (fieldPath == null || string.IsNullOrEmpty(fieldPath.Path))
            {
                return null;
            }

            return fieldPath;
        }

        private static void GetSetDifference(CompareResult compareResult, ObservableCollectionMT<CompareResultViewInfo> viewItems)
        {
            foreach (SetCompareResultItem item in compareResult.SetDifference)
            {
                // Set rows follow the same pattern as field rows, but they use set visibility and
                // the set GUI path.
                CompareResultViewInfo viewInfo = CreateCompareResultViewInfo(item.Source, item.Target);
                if (viewInfo != null)
                {
                    viewInfo.PathForGui = ConvertNavigatePathToGuiPath(viewInfo, item);
                    viewItems.Add(viewInfo);
                }
            }
        }

        private static CompareResultViewInfo CreateCompareResultViewInfo(Set source, Set target)
        {
            CompareResultViewInfo viewInfo = new CompareResultViewInfo();
            // If either present side is invisible, the whole row is dropped and flagged, even when
            // the other side is visible.
            if ((source != null && !source.IsVisible) || (target != null && !target.IsVisible))
            {
                _existNonAccessibleSets = true;
                return null;
            }
            if (source != null)
            {
                viewInfo.Source = source.ConvertToCompareResultItem();
            }
            if (target != null)
            {
                viewInfo.Target = target.ConvertToCompareResultItem();
            }
            // Reached when the present sides are visible but none of them has a usable GUI path.
            if (viewInfo.Source == null && viewInfo.Target == null)
            {
                _existNonAccessibleSets = true;
                return null;
            }
            viewInfo.CanNavigate = true;

            return viewInfo;
        }

        /// <summary>
        /// A set side has no field name; its value is the resource text for exists, marking that
        /// the set is present on that side.
        /// </summary>
        private static CompareResultViewInfoItem ConvertToCompareResultItem(this Set self)
        {
            var setPath = GetSetPath(self);
            if (setPath == null)
            {
                return null;
            }
            var item = new CompareResultViewInfoItem { FieldName = string.Empty };
            item.Copy(setPath);
            item.Value = Resources.RMC_CompareResult_Exist;
            return item;
        }

        private static RfGuiPath GetSetPath(Set set)
        {
            var setPath = ConfigGuiPathHandler.GenerateRFGuiPathForSet(set);
            if (setPath == null || string.IsNullOrEmpty(setPath.Path))
            {
                return null;
            }

            return setPath;
        }

        private static void GetRadioDifference(CompareResult compareResult, ObservableCollectionMT<CompareResultViewInfo> viewItems, CompareMode compareMode)
        {
            // In HistoryJob and LastProgrammed modes the history-job data text is put in front of
            // the radio view text.
            String prefix = compareMode == CompareMode.HistoryJob || compareMode == CompareMode.LastProgrammed
                ? Resources.RMC_ConfigCompare_HistoryJobData + Resources.RMC_ConfigCompare_RadioViewDifference
                : Resources.RMC_ConfigCompare_RadioViewDifference;
            foreach (var item in compareResult.RadioViewDifference)
            {
                GetViewDifference(item, viewItems, prefix);
            }
        }

        /// <summary>
        /// The radio, data profile and system view methods all route their items here; which sides
        /// are present decides the kind of row that is built.
        /// </summary>
        private static void GetViewDifference(ViewCompareResultItem resultItem, ObservableCollectionMT<CompareResultViewInfo> viewItems, string messagePrefix)
        {
            if (resultItem.Source == null || resultItem.Target == null)
            {   // Item does not exist in either source or target
                viewItems.Add(CreateViewRecordMismatchItem(resultItem, messagePrefix));
            }
            else
            {   // Item exists both in source and target,but the field value does not match
                viewItems.Add(CreateViewFieldDiffItem(resultItem, messagePrefix));
            }
        }

        private static CompareResultViewInfo CreateViewRecordMismatchItem(ViewCompareResultItem resultItem, string messagePrefix)
        {
            // The side that is present gets the row; when Source is null the target side is used.
            bool isSource = resultItem.Source != null;
            object viewRecord = isSource ? resultItem.Source : resultItem.Target;
            // Example: for a PCRSystem named Alpha the path is the prefix followed by :Alpha; any
            // other record type adds nothing.
            string path = messagePrefix + GetViewRecordAlias(viewRecord);
            CompareResultViewInfoItem viewInfoItem = new CompareResultViewInfoItem { Path = path, Value = Resources.RMC_CompareResult_Exist };
            CompareResultViewInfo resultViewInfo = new CompareResultViewInfo() { IsViewDifference = true };
            if (isSource)
            {
                resultViewInfo.Source = viewInfoItem;
            }
            else
            {
                resultViewInfo.Target = viewInfoItem;
            }
            resultViewInfo.CanNavigate = false;
            resultViewInfo.PathForGui = path;
            return resultViewInfo;
        }

        /// <summary>
        /// Used only when both sides exist, so both cells are filled with that side's value and the
        /// shared UI label.
        /// </summary>
        private static CompareResultViewInfo CreateViewFieldDiffItem(ViewCompareResultItem resultItem, string messagePrefix)
        {
            var item = new CompareResultViewInfo { IsViewDifference = true };
            if (resultItem.Source != null)
            {
                item.Source = new CompareResultViewInfoItem
                {
                    Path = (messagePrefix + GetViewRecordAlias(resultItem.Source)),
                    Value = resultItem.SourceValue,
                    FieldName = resultItem.UiLable
                };
            }
            if (resultItem.Target != null)
            {
                item.Target = new CompareResultViewInfoItem
                {
                    Path = (messagePrefix + GetViewRecordAlias(resultItem.Target)),
                    Value = resultItem.TargetValue,
                    FieldName = resultItem.UiLable
                };
            }
            item.CanNavigate = false;
            // GetViewDifference calls this only when Source is non-null, so the source path is the
            // one used.
            item.PathForGui = item.Source != null ? item.Source.Path : item.Target.Path;
            return item;
        }

        private static string GetViewRecordAlias(object viewRecord)
        {
            // Only PCRSystem records get an alias, made of a colon followed by the system name.
            if (viewRecord is PCRSystem)
            {
                return ":" + ((PCRSystem)viewRecord).SystemName;
            }

            return string.Empty;
        }

        private static void GetDataProfileDifference(CompareResult compareResult, ObservableCollectionMT<CompareResultViewInfo> viewItems, CompareMode compareMode)
        {
            // Same prefix rule as GetRadioDifference, using the data profile view text.
            String prefix = compareMode == CompareMode.HistoryJob || compareMode == CompareMode.LastProgrammed
                ? Resources.RMC_ConfigCompare_HistoryJobData + Resources.RMC_ConfigCompare_DataProfileViewDifference
                : Resources.RMC_ConfigCompare_DataProfileViewDifference;
            foreach (var item in compareResult.DataProfileViewDifference)
            {
                GetViewDifference(item, viewItems, prefix);
            }
        }

        private static void GetSystemDifference(CompareResult compareResult, ObservableCollectionMT<CompareResultViewInfo> viewItems, CompareMode compareMode)
        {
            
            // Same prefix rule as GetRadioDifference, using the system view text.
            String prefix = compareMode == CompareMode.HistoryJob || compareMode == CompareMode.LastProgrammed
                ? Resources.RMC_ConfigCompare_HistoryJobData + Resources.RMC_ConfigCompare_SystemViewDifference
                : Resources.RMC_ConfigCompare_SystemViewDifference;
            foreach (var item in compareResult.SystemViewDifference)
            {
                GetViewDifference(item, viewItems, prefix);
            }
        }

        /// <summary>
        /// Gives the simple GUI path of the source set, or of the target set when the source is
        /// missing; message rows keep their own path.
        /// </summary>
        private static string ConvertNavigatePathToGuiPath(CompareResultViewInfo info, SetCompareResultItem data)
        {
            if (IsSpecialResultItem(info))
            {
                return info.Path;
            }

            var set = data.Source != null ? data.Source : data.Target;
            return ConfigGuiPathHandler.GenerateSimpleGuiPath(set);
        }

        private static string ConvertNavigatePathToGuiPath(CompareResultViewInfo info, FieldCompareResultItem data)
        {
            if (IsSpecialResultItem(info))
            {
                return info.Path;
            }

            // For fields the GUI path is that of the set holding the field, taken from the source
            // side first.
            var field = data.Source != null ? data.Source : data.Target;
            return ConfigGuiPathHandler.GenerateSimpleGuiPath(field.Parent as Set);
        }

        /// <summary>
        /// Compares the row's path with four resource message strings; a match means the row is a
        /// message rather than a set or field.
        /// </summary>
        private static bool IsSpecialResultItem(CompareResultViewInfo info)
        {
            if (info.Path == Resources.RadioSpecificFieldsShallModifyOnRMC
                || info.Path == Resources.RMC_ConfigCompare_NonAccessibleSets
                || info.Path == Resources.RMC_ConfigCompare_NonAccessibleFields
                || info.Path == Resources.RMC_ConfigCompare_NoDifference)
            {
                return true;
            }

            return false;
        }
    }

}
