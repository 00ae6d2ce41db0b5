/*
 * Classifies a radio's band from six range boundary fields and emits one option tagged with the
 * BANDIT_ prefix, and also converts those fields into display values. Conversion needs all six
 * fields to be present and non-empty, and band calculation needs each one to parse as a decimal,
 * or it returns null. GetBandType first compares boundaries between places to decide whether the
 * radio is an 800/900 type. Only if it is not does it classify the place1 range in
 * GetBandTypeNon8900.
 */
using BL.Core.Interface;
using Pritatro.Common.CommonLib;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using FD_Fields = TALVINOR.RadioFeatures.Consts.RadiosSet;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVINOR.ModelTiering.Special
{
    internal class BanditBandSpecificFields : IRadioSpecificFields
    {
        public const string BanditPrefix = "BANDIT_";

        public const string BanditBandOptionPrefix = "BANDIT_BAND_";

        public const string BanditModelNumber = "T3000A";

        /// <summary>
        /// List order is not place order. RS_BANDMINFREQ3 and RS_BANDMAXFREQ2 form the place1
        /// range, and the other four are the place2 to place4 boundaries that GetBandType compares.
        /// </summary>
        private static readonly List<string> frequencyRangeFields = new List<string>
        {
            FD_Fields.RS_BANDMAXFREQ,
            FD_Fields.RS_BANDMINFREQ2,
            FD_Fields.RS_BANDMAXFREQ3,
            FD_Fields.RS_BANDMINFREQ4,
            FD_Fields.RS_BANDMINFREQ3,
            FD_Fields.RS_BANDMAXFREQ2,
        };

        public List<string> GetFieldsName()
        {
            return frequencyRangeFields;
        }

        /// <summary>
        /// Returns an empty dictionary unless all six fields are present and non-empty. Otherwise
        /// each value is converted with FrequencyConvertFromCP2GUI and formatted with the invariant
        /// culture.
        /// </summary>
        public Dictionary<string, string> ConvertFieldsToGUIValue(Dictionary<string, string> fieldsValue)
        {
            var guiValue = new Dictionary<string, string>();

            if (!CheckRequencyFieldsExistence(fieldsValue))
            {
                return guiValue;
            }
            foreach (var field in frequencyRangeFields)
            {
                var gui = ConvertFrequencyFieldsToGUI(fieldsValue[field]).ToString(CultureInfo.InvariantCulture);
                guiValue.Add(field, gui);
            }

            return guiValue;
        }

        private bool CheckRequencyFieldsExistence(Dictionary<string, string> fieldsValue)
        {
            return frequencyRangeFields.All(x => fieldsValue.ContainsKey(x) && !string.IsNullOrEmpty(fieldsValue[x]));
        }

        private double ConvertFrequencyFieldsToGUI(object val)
        {
            return new DataCvt().FrequencyConvertFromCP2GUI(val, false);
        }

        public List<HOption> CalculateEnabledOptions(Dictionary<string, string> fieldsValue)
        {
            var options = new List<HOption>();
            var bandOption = CalculateFrequencyBand(fieldsValue);
            if (bandOption != null)
            {
                options.Add(bandOption);
            }

            return options;
        }

        /// <summary>
        /// Null when any field is missing or not a decimal. A range that GetBandTypeNon8900 can't
        /// place still gives an option tagged with the bare BANDIT_ prefix.
        /// </summary>
        public HOption CalculateFrequencyBand(Dictionary<string, string> fieldsValue)
        {
            if (!CheckRequencyFieldsExistenceAndValid(fieldsValue))
            {
                return null;
            }

            var bandOption = new PCRHOption();
            var bandType = GetBandType(fieldsValue);
            bandOption.OptionTag = $@"{BanditPrefix}{bandType}";
            return bandOption;
        }

        public HOption CalculateFrequencyFromDocument(IRecord radioSet)
        {
            var fieldsValue = GetFrequencyFieldsValue(radioSet);
            return CalculateFrequencyBand(fieldsValue);
        }

        /// <summary>
        /// Formats the record's decimal values with the invariant culture, so they pass the same
        /// checks as dictionary input.
        /// </summary>
        private Dictionary<string, string> GetFrequencyFieldsValue(IRecord radioSet)
        {
            var fieldsValue = new Dictionary<string, string>();

            foreach (var field in frequencyRangeFields)
            {
                var value = radioSet.GetFieldNotNull<IDecimalField>(field).Value;
                fieldsValue.Add(field, value.ToString(CultureInfo.InvariantCulture));
            }
            return fieldsValue;
        }

        private bool CheckRequencyFieldsExistenceAndValid(Dictionary<string, string> fieldsValue)
        {
            return frequencyRangeFields.All(x => fieldsValue.ContainsKey(x) && decimal.TryParse(fieldsValue[x], NumberStyles.Any, CultureInfo.InvariantCulture, out _));
        }

        /// <summary>
        /// When place2 max equals place3 min and place3 max equals place4 min, the place1 range
        /// decides the band. Otherwise the place3/place4 equality alone chooses 800 or 900, by
        /// whether place4 min is below 900, and if that fails too the result is BAND_8_900. For
        /// example, place2 max 824, place3 min 851, and place3 max and place4 min both 869 give
        /// BAND_800.
        /// </summary>
        private string GetBandType(Dictionary<string, string> fieldsValue)
        {
            string bandType;
            var place2MaxFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMAXFREQ);
            var place3MinFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMINFREQ2);
            var place3MaxFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMAXFREQ3);
            var place4MinFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMINFREQ4);
            if (place2MaxFreq == place3MinFreq && place3MaxFreq == place4MinFreq)
            {
                bandType = GetBandTypeNon8900(fieldsValue);
            }
            else
            {
                if (place3MaxFreq == place4MinFreq)
                {
                    if (place4MinFreq < 900)
                    {
                        bandType = Band_Lov.BAND_800.Key;
                    }
                    else
                    {
                        bandType = Band_Lov.BAND_900.Key;
                    }
                }
                else
                {
                    bandType = Band_Lov.BAND_8_900.Key;
                }
            }

            return bandType;
        }

        /// <summary>
        /// The tests run in order and the first match wins, so 455 to 465 gives BAND_UHF although
        /// it also fits BAND_UHFB2. Bounds are inclusive, and a range that matches none, such as
        /// 300 to 340, returns an empty key.
        /// </summary>
        private static string GetBandTypeNon8900(Dictionary<string, string> fieldsValue)
        {
            var bandType = string.Empty;
            var place1MinFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMINFREQ3);
            var place1MaxFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMAXFREQ2);
            if (place1MinFreq >= 136 && place1MaxFreq <= 174)
            {
                bandType = Band_Lov.BAND_VHF.Key;
            }
            else if (place1MinFreq >= 350 && place1MaxFreq <= 400)
            {
                bandType = Band_Lov.BAND_350.Key;
            }
            else if (place1MinFreq >= 403 && place1MaxFreq <= 470)
            {
                bandType = Band_Lov.BAND_UHF.Key;
            }
            else if (place1MinFreq >= 450 && place1MaxFreq <= 527)
            {
                bandType = Band_Lov.BAND_UHFB2.Key;
            }

            return bandType;
        }


        /// <summary>
        /// Reads keys directly. It is reached only after CheckRequencyFieldsExistenceAndValid has
        /// confirmed that each key is present.
        /// </summary>
        private static decimal GetFrequencyValue(Dictionary<string, string> fieldsValue, string field)
        {
            return decimal.Parse(fieldsValue[field], CultureInfo.InvariantCulture);
        }
    }
}
