using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Metadata;
using BL.Constructor.Interface.DataContract;
using BL.Constructor.ModelTiering;
using Force.DeepCloner;
using DefaultValuePerRecord = BL.Compile.Metadata.DefaultValuePerRecord;
using Record = BL.Compile.Metadata.Record;

namespace BL.Compile.Service.Helper
{
    /// <summary>
    /// Helper class to apply pilot model tiering onto a given virtual codeplug field map.
    /// </summary>
    public static class VirtualCPFieldMapExtensions
    {
        /// <summary>
        /// Applies pilot model tiering onto a given virtual codeplug field map.
        /// </summary>
        /// <param name="virtualCPFieldMap">virtual codeplug field map object</param>
        /// <param name="mtf">pilot model tiering data</param>
        /// <returns>tiered virtual codeplug field map object</returns>
        public static VirtualCPFieldMap ApplyTiering(
            this VirtualCPFieldMap virtualCPFieldMap,
            IModelTiering mtf)
        {
            // The caller's map is deep-cloned so tiering never mutates the shared input; every
            // later step edits only the copy.
            var vcpMap = virtualCPFieldMap.DeepClone();

            foreach (Set recset in vcpMap.SETs)
            {
                ApplyTieringToRecset(mtf, recset);
            }

            return vcpMap;
        }

        /// <summary>
        /// Applies pilot model tiering onto a given virtual codeplug recset.
        /// </summary>
        /// <param name="mtf">pilot model tiering data</param>
        /// <param name="set">virtual codeplug recset</param>
        private static void ApplyTieringToRecset(
            IModelTiering mtf,
            Set set)
        {
            // A tiering DefaultRecordNum of -1 means the tiering data sets no count, so the recset
            // keeps its own.
            VirtualCPRecsetTieringData virtualCPRecsetTieringData = mtf.GetVirtualCPRecsetTieringData(set.Name);

            int tieredDefaultRecordNum = virtualCPRecsetTieringData.DefaultRecordNum != -1
                ? virtualCPRecsetTieringData.DefaultRecordNum
                : set.DefaultRecordNum;

            // Get Tiered Virtual CP Fields
            VirtualCPFieldTieringData[] tieredVCPFields = set.CPFields
                .Select(f => mtf.GetVirtualCPFieldTieringData(set.Name + "." + f.Name))
                .ToArray();

            // Despite the "Max" in the name, OrderBy plus FirstOrDefault yields the smallest last
            // embedded-record number across fields, or null when no field has per-record defaults.
            int? vcpFieldMaxPreviousIndexWithSpecifiedValue =
                set.CPFields.Select(f => f.DefaultValuePerRecords?.Records?.FirstOrDefault()
                    ?.DefaultValueEmbeddedRecords?.LastOrDefault()?.Number)
                    .Where(x => x != null)
                    .OrderBy(x => x)
                    .FirstOrDefault();

            // Tiering keys are one-based, unlike the zero-based Number values above, which is why
            // only the earlier value gets +1 before comparison.
            int? tieredVCPFieldMaxPreviousIndexWithSpecifiedValue =
                tieredVCPFields
                    .Select(f => f.DefaultValuesPerRecords.FirstOrDefault().Value?.Last().Key)
                    .Where(x => x != null)
                    .OrderBy(x => x)
                    .FirstOrDefault();

            int newDefaultRecordNum = set.DefaultRecordNum;
            // A null comparison is false in C#, so with no per-record defaults the recset count
            // stays unchanged. Example: last Number 4 with DefaultRecordNum 3 raises the count to
            // 5.
            if (vcpFieldMaxPreviousIndexWithSpecifiedValue + 1 > newDefaultRecordNum)
            {
                newDefaultRecordNum = (int)vcpFieldMaxPreviousIndexWithSpecifiedValue + 1;
            }

            if (tieredVCPFieldMaxPreviousIndexWithSpecifiedValue > newDefaultRecordNum)
            {
                newDefaultRecordNum = (int)tieredVCPFieldMaxPreviousIndexWithSpecifiedValue;
            }

            // Tiering is applied only when the existing data already covers at least the tiered
            // count; the 0-to-1 case lets an empty recset take a single tiered record.
            if (newDefaultRecordNum >= tieredDefaultRecordNum ||
                (newDefaultRecordNum == 0 && tieredDefaultRecordNum == 1))
            {
                // A zero count is left at zero even when the fields are tiered.
                if (newDefaultRecordNum > 0)
                {
                    set.DefaultRecordNum = tieredDefaultRecordNum;
                }

                // Runs after DefaultRecordNum may change, because the field step reads
                // set.DefaultRecordNum to size the per-record lists.
                ApplyTieringToVirtualCPFields(set, tieredVCPFields);
            }
        }

        /// <summary>
        /// Applies pilot model tiering onto a given virtual codeplug recset's fields.
        /// </summary>
        /// <param name="set">virtual codeplug recset</param>
        /// <param name="virtualCPFieldTieringDataArray">pilot model tiering data</param>
        private static void ApplyTieringToVirtualCPFields(
            Set set,
            VirtualCPFieldTieringData[] virtualCPFieldTieringDataArray)
        {
            // tieredVCPFields was built from CPFields in the same order, so index i pairs each
            // field with its own tiering data.
            for (int i = 0; i < set.CPFields.Count; i++)
            {
                ApplyTieringToVirtualCPField(
                    set.CPFields[i],
                    virtualCPFieldTieringDataArray[i].DefaultValue,
                    virtualCPFieldTieringDataArray[i].DefaultValuesPerRecords,
                    set.DefaultRecordNum);
            }
        }

        /// <summary>
        /// Applies pilot model tiering onto a given virtual codeplug recset's field.
        /// </summary>
        /// <param name="field">virtual codeplug recset field</param>
        /// <param name="defaultValue">pilot model tiering default value</param>
        /// <param name="defaultValuesPerRecords">pilot model tiering default value per records</param>
        /// <param name="defaultRecordNum">the default record number of the recset</param>
        private static void ApplyTieringToVirtualCPField(
            CPField field,
            string defaultValue,
            Dictionary<int, Dictionary<int, string>> defaultValuesPerRecords,
            int defaultRecordNum)
        {
            // An empty tiering default never overwrites the field's existing default.
            if (!string.IsNullOrEmpty(defaultValue))
            {
                field.DefaultValue = defaultValue;
            }

            if (defaultValuesPerRecords.Any())
            {
                // Reads field.DefaultValue after the assignment above, so a tiered single default
                // becomes the fallback for every embedded record.
                field.DefaultValuePerRecords = GetDefaultValuePerRecords(
                    defaultRecordNum,
                    field.DefaultValue,
                    field?.DefaultValuePerRecords?.Records,
                    defaultValuesPerRecords);
            }
        }

        /// <summary>
        /// Gets the default value per records of a given virtual codeplug field after
        /// applying pilot model tiering onto it.
        /// </summary>
        /// <param name="defaultRecordNum">the default record number of the recset</param>
        /// <param name="defaultValue">the default value of the field</param>
        /// <param name="records">virtual codeplug default value per records</param>
        /// <param name="defaultValuesPerRecordsFromTiering">pilot model tiering default value per records</param>
        /// <returns>default value per records</returns>
        private static DefaultValuePerRecord GetDefaultValuePerRecords(
            int defaultRecordNum,
            string defaultValue,
            List<Record> records,
            Dictionary<int, Dictionary<int, string>> defaultValuesPerRecordsFromTiering)
        {
            // Only record numbers present in the tiering data survive; records not listed there
            // are dropped. Tiering key 1 maps to Number 0.
            var recsets = defaultValuesPerRecordsFromTiering.Select(
                c => new Record()
                {
                    Number = c.Key - 1,
                    DefaultValueEmbeddedRecords = GetDefaultEmbeddedRecords(
                        defaultRecordNum,
                        defaultValue,
                        records?.FirstOrDefault(x => x.Number == c.Key - 1)?.DefaultValueEmbeddedRecords,
                        c.Value),
                }).ToList();

            return new DefaultValuePerRecord()
            {
                Records = recsets,
            };
        }

        /// <summary>
        /// Gets the default value per embedded records of a given virtual codeplug field 
        /// after applying pilot model tiering onto it.
        /// </summary>
        /// <param name="defaultRecordsCount">the default record count of the field</param>
        /// <param name="defaultValue">the default value of the field</param>
        /// <param name="defaultValuePerEmbeddedRecords">virtual codeplug default value per records</param>
        /// <param name="defaultValuePerEmbeddedRecordsFromTiering">pilot model tiering default value per records</param>
        /// <returns>default value per embedded records</returns>
        private static List<DefaultValueEmbeddedRecord> GetDefaultEmbeddedRecords(
            int defaultRecordsCount,
            string defaultValue,
            List<DefaultValueEmbeddedRecord> defaultValuePerEmbeddedRecords,
            Dictionary<int, string> defaultValuePerEmbeddedRecordsFromTiering)
        {
            var embeddedRecordList = new List<DefaultValueEmbeddedRecord>();

            // The list is always rebuilt with exactly defaultRecordsCount entries, numbered 0
            // through count-1; with a count of 0 it is empty.
            for (int recordNumber = 1; recordNumber <= defaultRecordsCount; recordNumber++)
            {
                var strVar = new DefaultValueEmbeddedRecord()
                {
                    Number = recordNumber - 1,
                    Value = GetDefaultValuePerEmbeddedRecord(
                        recordNumber,
                        defaultValue,
                        defaultValuePerEmbeddedRecords,
                        defaultValuePerEmbeddedRecordsFromTiering),
                };

                embeddedRecordList.Add(strVar);
            }

            return embeddedRecordList;
        }

        /// <summary>
        /// Gets the default value of a specific virtual codeplug field embedded record after
        /// applying pilot model tiering onto it.
        /// </summary>
        /// <param name="recordNumber">recordNumber</param>
        /// <param name="defaultValue">virtual codeplug field's single default value</param>
        /// <param name="defaultValuePerEmbeddedRecords">virtual codeplug field's default value for embedded record</param>
        /// <param name="defaultValuePerEmbeddedRecordsFromTiering">pilot model tiering default value</param>
        /// <returns>default value</returns>
        private static string GetDefaultValuePerEmbeddedRecord(
            int recordNumber,
            string defaultValue,
            List<DefaultValueEmbeddedRecord> defaultValuePerEmbeddedRecords,
            Dictionary<int, string> defaultValuePerEmbeddedRecordsFromTiering)
        {
            // Precedence is tiering value, then the existing embedded record, then the field
            // default. Example: record 2 looks up Number 1 in the existing list and key 2 in the
            // tiering map.
            string resultString = defaultValue;
            var embeddedRecordForVCP = defaultValuePerEmbeddedRecords?.FirstOrDefault(
                x => x.Number == recordNumber - 1);

            if (embeddedRecordForVCP != null)
            {
                resultString = embeddedRecordForVCP.Value;
            }

            if (defaultValuePerEmbeddedRecordsFromTiering.TryGetValue(recordNumber, out string tieredDefaultValue))
            {
                resultString = tieredDefaultValue;
            }

            return resultString;
        }
    }
}
