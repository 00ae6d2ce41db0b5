/*
 * Turns a configurable set of feature flag fields into enabled options, taking the field names
 * from the context's FD_Options on each call. Each value is read as a boolean, or as an integer
 * where nonzero means true. CalculateEnabledOptions adds one option for each true flag, plus one
 * for each affective option that is not among the available fields. Unlike the frequency handlers,
 * it throws when input is incomplete.
 */
using Pritatro.Common.CommonLib;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVINOR.ModelTiering.Special
{
    internal class FDSpecificFields : IRadioSpecificFields
    {
        private readonly ModelTieringEngineBuildContext context;

        public FDSpecificFields(ModelTieringEngineBuildContext context)
        {
            this.context = context;
        }

        public List<string> GetFieldsName()
        {
            return context.FD_Options.GetAvailableOptions().Select(x => x.Name).ToList();
        }

        /// <summary>
        /// Returns an empty dictionary if any available field is missing. Values present are not
        /// checked first, so one that is neither a boolean nor an integer makes int.Parse throw.
        /// Output values are True or False.
        /// </summary>
        public Dictionary<string, string> ConvertFieldsToGUIValue(Dictionary<string, string> fieldsValue)
        {
            var availableFieldNames = GetFieldsName();
            var guiValue = new Dictionary<string, string>();
            if (!CheckRequiredFieldsExistence(fieldsValue, availableFieldNames))
            {
                return guiValue;
            }

            foreach (var field in availableFieldNames)
            {
                var gui = ConvertFieldsToGUI(fieldsValue[field]).ToString();
                guiValue.Add(field, gui);
            }

            return guiValue;
        }

        private bool CheckRequiredFieldsExistence(Dictionary<string, string> fieldsValue, List<string> requiredFieldsName)
        {
            return requiredFieldsName.All(x => fieldsValue.ContainsKey(x));
        }

        private bool ConvertFieldsToGUI(string value)
        {
            if (!bool.TryParse(value, out var guiValue))
            {
                guiValue = int.Parse(value, CultureInfo.InvariantCulture) != 0;
            }
            return guiValue;
        }

        /// <summary>
        /// One missing or unparseable flag aborts the whole call with MISS_REQUIRED_FIELD instead
        /// of returning a partial list.
        /// </summary>
        public List<HOption> CalculateEnabledOptions(Dictionary<string, string> fieldsValue)
        {
            var availableFieldNames = GetFieldsName();
            var options = new List<HOption>();
            if (!CheckRequiredFieldsExistenceAndValid(fieldsValue, availableFieldNames))
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.MISS_REQUIRED_FIELD);
            }

            foreach (var field in availableFieldNames)
            {
                var option = CalculateOption(field, fieldsValue[field]);
                if (option != null)
                {
                    options.Add(option);
                }
            }

            // Except also drops duplicates, so each affective option outside the available fields
            // is added once and enabled without any input value.
            var notAffectFields = context.FD_Options.GetAffectiveOptions().Except(availableFieldNames);
            foreach (var field in notAffectFields)
            {
                var option = new PCRHOption
                {
                    OptionID = field,
                    OptionTag = field
                }as HOption;
                options.Add(option);
            }

            return options;
        }

        private bool CheckRequiredFieldsExistenceAndValid(Dictionary<string, string> fieldsValue, List<string> requiredFieldsName)
        {
            return requiredFieldsName.All(x => fieldsValue.ContainsKey(x) && TryParseValue(fieldsValue[x], out _));
        }

        /// <summary>
        /// Boolean text is tried first, ignoring case, and then an invariant integer. "true" and
        /// "2" give true and "0" gives false, while "yes" fails and leaves res false.
        /// </summary>
        private bool TryParseValue(string value, out bool res)
        {
            if (bool.TryParse(value, out res))
            {
                return true;
            }
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var intVal))
            {
                res = intVal != 0;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for false flags, so only true values become options, each with the field
        /// name as both ID and tag.
        /// </summary>
        private HOption CalculateOption(string name, string value)
        {
            HOption option = null;
            if (TryParseValue(value, out var res) && res)
            {
                option = new PCRHOption
                {
                    OptionID = name,
                    OptionTag = name
                };
            }
            return option;
        }
    }
}
