using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// Drops the settings of fields and record sets whose version condition holds for none of the
    /// supported versions (alias symbols in it expanded through the alias map), so that rules of
    /// versions this release does not support take no effect. Without supported versions nothing
    /// is dropped.
    /// </summary>
    public class FilterNotSupportedMTFDefinitionHelper
    {
        private readonly List<int> _supportedVersions;
        private readonly Dictionary<string, string> _aliases;

        public FilterNotSupportedMTFDefinitionHelper(SupportedVersions supportedVersions, AliasMap aliasMap)
        {
            _supportedVersions = supportedVersions.RadioFamily
                .SelectMany(f => f.SupportVersion ?? new List<SupportVersion>())
                .Select(v => new string((v.value ?? string.Empty).Where(char.IsDigit).ToArray()))
                .Where(digits => digits.Length > 0 && digits.Length < 10)
                .Select(digits => int.Parse(digits, CultureInfo.InvariantCulture))
                .Distinct().ToList();
            _aliases = CModelTieringEngine.BuildAliasEvaluations(string.Empty, aliasMap, new Dictionary<string, bool>());
        }

        public void FilterFields(Fields fields)
        {
            foreach (var field in fields.Field)
            {
                Filter(field.Visibility?.IsVisible);
                Filter(field.DefaultValues?.DefaultValue);
                Filter(field.MinValues?.MinValue);
                Filter(field.MaxValues?.MaxValue);
                Filter(field.StepValues?.StepValue);
                Filter(field.MaxLengthValues?.MaxLengthValue);
                Filter(field.RangeSectionLists?.RangeSection);
                foreach (var valueList in field.ValueLists?.ValueList ?? new List<ValueList>())
                {
                    Filter(valueList.ValueListIsVisible);
                    Filter(valueList.ValueListCPValue);
                }

                foreach (var record in field.DefaultValuePerRecords?.DefaultValuePerRecord?.Record ?? new List<Record>())
                {
                    Filter(record.DefaultValueRecord);
                    foreach (var embedded in record.EmbeddedRecord ?? new List<EmbeddedRecord>())
                    {
                        Filter(embedded.DefaultValueEmbeddedRecord);
                    }
                }
            }
        }

        public void FilterRecset(Recordsets recordsets)
        {
            foreach (var recordset in recordsets.Recordset)
            {
                Filter(recordset.RecordsetVisibility?.RecordsetIsVisible);
                Filter(recordset.MaxRecords?.MaxRecord);
                Filter(recordset.MinRecords?.MinRecord);
                Filter(recordset.DefaultRecords?.DefaultRecord);
                Filter(recordset.MaxpoolRecords?.MaxpoolRecord);
                Filter(recordset.NewRecords?.NewRecordsNewRecord);
                foreach (var perRecord in recordset.NewRecordPerRecords?.NewRecordPerRecord ?? new List<NewRecordPerRecord>())
                {
                    Filter(perRecord.NewRecordPerRecordNewRecord);
                }
            }
        }

        private void Filter<T>(List<T> settings) where T : MTFSetting
        {
            if (settings == null || !_supportedVersions.Any())
            {
                return;
            }

            settings.RemoveAll(s => !string.IsNullOrEmpty(s.vercondition) &&
                                    !ExpEvaluator.EvaluateAvailableVerRange(s.vercondition, _supportedVersions, _aliases).Any());
        }
    }

    /// <summary>
    /// Prepares the tiering data of the common tiering PAC types for documents without a model
    /// (the NOMVO option): a field or record set that shows only under some condition shows under
    /// NOMVO as well, so that nothing is tiered out by a model or option no one chose.
    /// </summary>
    public class NoMVOCalculator
    {
        private const string NoMVOOption = "NOMVO";

        public void CalcuateField(Fields fields)
        {
            foreach (var field in fields.Field.Where(f => f.Visibility?.IsVisible != null && !f.Visibility.Default))
            {
                AddNoMVOSetting(field.Visibility.IsVisible);
            }
        }

        public void CalcuateRecset(Recordsets recordsets)
        {
            foreach (var recordset in recordsets.Recordset.Where(r => r.RecordsetVisibility?.RecordsetIsVisible != null && !r.RecordsetVisibility.Default))
            {
                AddNoMVOSetting(recordset.RecordsetVisibility.RecordsetIsVisible);
            }
        }

        private static void AddNoMVOSetting(List<MTFSetting> visibility)
        {
            if (visibility.Any() && visibility[0].FullCondition != NoMVOOption)
            {
                visibility.Insert(0, new MTFSetting { option = NoMVOOption, Value = bool.TrueString });
            }
        }
    }
}
