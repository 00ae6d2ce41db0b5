/*
 * Maps a radio's two band frequency ranges to one band option tagged with the ANDROS_ prefix, and
 * converts those range fields into display values. Input arrives either as a string dictionary or,
 * through CalculateFrequencyFromDocument, as decimal fields read from a record and formatted with
 * the invariant culture. Band calculation first requires all four fields to parse as decimals.
 * GetBandType then tries the range helpers in a fixed order, and the first one that matches
 * supplies the band key. Missing or unparseable input yields an empty dictionary, an empty list or
 * null, not an exception.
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
    internal class AndrosBandSpecificFields : IRadioSpecificFields
    {
        public const string AndrosPrefix = "ANDROS_";

        public const string AndrosBandOptionPrefix = "ANDROS_BAND_";

        public const string AndrosModelNumber = "T8319A";

        /// <summary>
        /// Holds the first and second band ranges as min/max pairs. Conversion and band calculation
        /// both require all four keys, so a field added here becomes mandatory for them.
        /// </summary>
        private static readonly List<string> frequencyRangeFields = new List<string>
        {
            FD_Fields.RS_BANDMINFREQ,
            FD_Fields.RS_BANDMAXFREQ,
            FD_Fields.RS_BANDMINFREQ2,
            FD_Fields.RS_BANDMAXFREQ2,
        };

        /// <summary>
        /// Returns the shared static list instance itself, not a copy.
        /// </summary>
        public List<string> GetFieldsName()
        {
            return frequencyRangeFields;
        }

        /// <summary>
        /// All or nothing: if any of the four fields is absent, null or empty, the result is an
        /// empty dictionary, never a partial one. Otherwise each value goes through
        /// FrequencyConvertFromCP2GUI and is formatted with the invariant culture.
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

        /// <summary>
        /// Checks only that each value is present and non-empty, so a non-numeric string passes
        /// here and goes to the converter as it is.
        /// </summary>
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
        /// Returns null unless all four fields parse. A parsed set that matches no band still gives
        /// an option, whose tag is the bare prefix because GetBandType returns an empty key. For
        /// example, min 136 and max 174 give ANDROS_ followed by the VHF key.
        /// </summary>
        public HOption CalculateFrequencyBand(Dictionary<string, string> fieldsValue)
        {
            if (!CheckRequencyFieldsExistenceAndValid(fieldsValue))
            {
                return null;
            }

            var bandOption = new PCRHOption();
            var bandType = GetBandType(fieldsValue);
            bandOption.OptionTag = $@"{AndrosPrefix}{bandType}";
            return bandOption;
        }

        public HOption CalculateFrequencyFromDocument(IRecord radioSet)
        {
            var fieldsValue = GetFrequencyFieldsValue(radioSet);
            return CalculateFrequencyBand(fieldsValue);
        }

        /// <summary>
        /// Turns the record's decimal fields back into strings, so that document input passes the
        /// same checks and parsing as dictionary input.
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

        /// <summary>
        /// Unlike CheckRequencyFieldsExistence, this requires each value to parse as a decimal with
        /// NumberStyles.Any and the invariant culture.
        /// </summary>
        private bool CheckRequencyFieldsExistenceAndValid(Dictionary<string, string> fieldsValue)
        {
            return frequencyRangeFields.All(x => fieldsValue.ContainsKey(x) && decimal.TryParse(fieldsValue[x], NumberStyles.Any, CultureInfo.InvariantCulture, out _));
        }

        /// <summary>
        /// The || chain short-circuits, so the helpers run in VHF, 300/350, UHF, 800/900 order and
        /// only the first one that returns true sets bandType. Only the last helper reads the
        /// second range.
        /// </summary>
        private string GetBandType(Dictionary<string, string> fieldsValue)
        {
            var bandType = string.Empty;

            var bandMinFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMINFREQ);
            var bandMaxFreq = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMAXFREQ);
            var bandMinFreq2 = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMINFREQ2);
            var bandMaxFreq2 = GetFrequencyValue(fieldsValue, FD_Fields.RS_BANDMAXFREQ2);

            if (!(GetBandTypeVhf(ref bandType, bandMinFreq, bandMaxFreq) ||
                GetBandType300(ref bandType, bandMinFreq, bandMaxFreq) ||
                GetBandTypeUhf(ref bandType, bandMinFreq, bandMaxFreq) ||
                GetBandType8900(ref bandType, bandMinFreq, bandMaxFreq, bandMinFreq2, bandMaxFreq2)))
            {
                bandType = string.Empty;
            }

            return bandType;
        }

        /// <summary>
        /// Bounds are inclusive, and only the minimum's lower edge and the maximum's upper edge are
        /// tested: 136 to 174 matches, 135 to 174 does not.
        /// </summary>
        private static bool GetBandTypeVhf(ref string freqType, decimal bandMinFreq, decimal bandMaxFreq)
        {
            var res = false;
            if (bandMinFreq >= 136 && bandMaxFreq <= 174)
            {
                freqType = Band_Lov.BAND_VHF.Key;
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Order settles overlaps: 355 to 358 fits both branches and gives BAND_300, because that
        /// test comes first.
        /// </summary>
        private static bool GetBandType300(ref string freqType, decimal bandMinFreq, decimal bandMaxFreq)
        {
            var res = false;
            if (bandMinFreq >= 300 && bandMaxFreq <= 360)
            {
                freqType = Band_Lov.BAND_300.Key;
                res = true;
            }
            else if (bandMinFreq >= 350 && bandMaxFreq <= 400)
            {
                freqType = Band_Lov.BAND_350.Key;
                res = true;
            }
            return res;
        }

        /// <summary>
        /// The narrow bands are tried before the wide one. 455 to 465 gives BAND_UHF and 480 to 520
        /// gives BAND_UHFB2, while 420 to 500, which fits neither narrow band, falls through to
        /// BAND_UHFWB.
        /// </summary>
        private static bool GetBandTypeUhf(ref string freqType, decimal bandMinFreq, decimal bandMaxFreq)
        {
            var res = false;
            if (bandMinFreq >= 400 && bandMaxFreq <= 470)
            {
                freqType = Band_Lov.BAND_UHF.Key;
                res = true;
            }
            else if (bandMinFreq >= 450 && bandMaxFreq <= 527)
            {
                freqType = Band_Lov.BAND_UHFB2.Key;
                res = true;
            }
            else if (bandMinFreq >= 400 && bandMaxFreq <= 527)
            {
                freqType = Band_Lov.BAND_UHFWB.Key;
                res = true;
            }
            return res;
        }

        /// <summary>
        /// A first range inside 806–825 always returns true. A second range inside 896–902 then
        /// gives BAND_8_900 and a second range of 0 to 0 gives BAND_800, while any other second
        /// range leaves the caller's key empty. A first range inside 896–902 gives BAND_900
        /// whatever the second range is.
        /// </summary>
        private static bool GetBandType8900(ref string freqType, decimal bandMinFreq, decimal bandMaxFreq, decimal bandMinFreq2, decimal bandMaxFreq2)
        {
            var res = false;
            if (bandMinFreq >= 806 && bandMaxFreq <= 825)
            {
                // dual band or 800
                if (bandMinFreq2 >= 896 && bandMaxFreq2 <= 902)
                {
                    freqType = Band_Lov.BAND_8_900.Key;
                }
                else if (bandMinFreq2 == 0 && bandMaxFreq2 == default)
                {
                    freqType = Band_Lov.BAND_800.Key;
                }
                res = true;
            }
            else if (bandMinFreq >= 896 && bandMaxFreq <= 902)
            {
                // 900
                freqType = Band_Lov.BAND_900.Key;
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Indexes the dictionary directly. It is reached only after
        /// CheckRequencyFieldsExistenceAndValid has confirmed that every key is present.
        /// </summary>
        private static decimal GetFrequencyValue(Dictionary<string, string> fieldsValue, string field)
        {
            return decimal.Parse(fieldsValue[field], CultureInfo.InvariantCulture);
        }
    }
}
