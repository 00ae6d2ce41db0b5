/*
 * Helpers for CSV import. IsAnyOfTheCSVFieldHasValue checks a CsvField tree for any non-empty
 * leaf. PopulateStepName joins progress labels. GetWeakTypeFieldFromCSV and IsWeakTypeMatched
 * compare a CSV row's value for a category's weak-type field with an existing set's current value.
 * PopulateWarningSetPath renders the path text that ImportSetWarningMessage shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CommonLib;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.ImportExport
{
    public static class ImportExportUtility
    {
        #region CSV Updated

        /// <summary>
        /// A field with children is judged only by its children, never by its own Value. Whitespace
        /// counts as a value because only IsNullOrEmpty is checked. An empty list gives false.
        /// </summary>
        public static bool IsAnyOfTheCSVFieldHasValue(List<CsvField> subFields)
        {
            bool isHaveValue = false;
            foreach (var column in subFields)
            {
                bool hasValue = false;
                if (column.FieldCount > 0)
                {
                    hasValue = IsAnyOfTheCSVFieldHasValue(column.Fields);
                }
                else
                {
                    hasValue = !string.IsNullOrEmpty(column.Value);
                }
                if(hasValue)
                {
                    isHaveValue = true;
                    break;
                }
            }

            return isHaveValue;
        }

        #endregion CSV Updated

        /// <summary>
        /// Examples: ("Contacts", "1001") gives "Contacts ▶ 1001", and ("", "1001") gives "1001".
        /// When both are empty or null, the second argument is returned.
        /// </summary>
        public static string PopulateStepName(string currentProgressName, string primaryFieldValue)
        {
            if (string.IsNullOrEmpty(currentProgressName))
            {
                return primaryFieldValue;
            }

            if (string.IsNullOrEmpty(primaryFieldValue))
            {
                return currentProgressName;
            }

            return $"{currentProgressName} ▶ {primaryFieldValue}";
        }

        /// <summary>
        /// A null or empty weak-type name both mean the category has no weak type. Only the direct
        /// children of csvField are searched, by exact name, and the first match wins.
        /// </summary>
        public static CsvField GetWeakTypeFieldFromCSV(SetCategory existingSetCategory, CsvField csvField)
        {
            var weakFieldTypeName = existingSetCategory.RecSet.WeakTypeFieldName ?? "";
            if (string.IsNullOrEmpty(weakFieldTypeName))
            {
                return null;
            }

            var matchedWeakField = csvField != null
                ? csvField.Fields.Where(field => field.Name.Equals(weakFieldTypeName)).FirstOrDefault()
                : null;

            if (matchedWeakField == null)
            {
                return null;
            }

            return matchedWeakField;
        }

        /// <summary>
        /// A missing weak-type name, a missing CSV column or an empty CSV value all count as a
        /// match, so a row is rejected only when the CSV names a different value.
        /// </summary>
        public static bool IsWeakTypeMatched(SetCategory existingSetCategory, Set existingSet, CsvField csvField)
        {
            var weakFieldTypeName = existingSetCategory.RecSet.WeakTypeFieldName ?? "";
            if (string.IsNullOrEmpty(weakFieldTypeName))
            {
                return true;
            }

            var weakFieldTypeNameInCsv = GetWeakTypeFieldFromCSV(existingSetCategory, csvField);
            if (weakFieldTypeNameInCsv == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(weakFieldTypeNameInCsv.Value))
            {
                return true;
            }

            var weakField = existingSet.Fields[weakFieldTypeName];
            string enumlistSelectedName = null;
            // For a list field the selected item's Name is compared. With no selection, or for a
            // NullField, the comparison is against null, which never equals the non-empty CSV
            // value.
            if (weakField is ListField)
            {
                var weakFieldList = weakField as ListField;
                if (weakFieldList.SelectedIndex >= 0)
                {
                    enumlistSelectedName = weakFieldList.Items[weakFieldList.SelectedIndex].Name;
                }
            }
            else
            {
                enumlistSelectedName = weakField is NullField ? null : weakField.ToString();
            }

            // string.Equals here is ordinal and case-sensitive. Example: CSV "Analog" against a
            // selected "analog" gives false.
            return weakFieldTypeNameInCsv.Value.Equals(enumlistSelectedName);
        }

        /// <summary>
        /// Examples: a top-level category "Contacts" with identifier "12" gives "\Contacts:12". A
        /// nested category "Channels" under a parent with UISetType "Zone" and alias "A" gives
        /// "\Zone:A\Channels". With no parent set it gives "\Channels".
        /// </summary>
        public static string PopulateWarningSetPath(SetCategory setCategory, string identifierValue)
        {
            string desiredSetPath;
            if (setCategory.IsTopSet)
            {
                desiredSetPath = $"\\{setCategory.UIName}:{identifierValue}";
            }
            else
            {
                var parentSet = setCategory.ParentSet;
                var title = string.Empty;
                if (parentSet != null)
                {
                    title = $"\\{parentSet.UISetType}:{parentSet.Alias}";
                }
                desiredSetPath = title + $"\\{setCategory.UIName}";
            }

            return desiredSetPath;
        }
    }
}
