using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// Decimal field that accepts values in its range sections and step, or any key listed in the
    /// custom choice map; the decimal counterpart of BLIntegerField.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public sealed class BLDecimalField : BLNumericField<decimal>, IDecimalField
    {
        /// <summary>
        /// The visible custom choices only; null when the field has none.
        /// </summary>
        public IList<KeyValuePair<decimal, string>> CustomValueChoiceMap
        {
            get
            {
                if (CustomValueChoiceMapData == null)
                {
                    return null;
                }
                return CustomValueChoiceMapData.Where(item => item.Value.Visibility)
                    .Select(item => new KeyValuePair<decimal, string>(item.Key, item.Value.Name)).ToList();
            }
        }

        public IList<KeyValuePair<decimal, ValueChoiceInfo>> CustomValueChoiceMapData
        {
            set { this.BLNumericFieldInternal._customValueChoiceMapData = value; }
            get { return this.BLNumericFieldInternal._customValueChoiceMapData; }
        }

        public override IField Make()
        {
            return new BLDecimalField();
        }

        public override bool TryParseStringValueToValue(string strValue, out decimal tValue)
        {
            return decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out tValue);
        }

        public void SetFieldRange(decimal[][] rangeSection, decimal step)
        {
            BLNumericFieldInternal.rangeSections = rangeSection;
            BLNumericFieldInternal.step = step;
        }

        /// <summary>
        /// A custom choice key is always valid; otherwise the value must lie in a section and, when
        /// a step is given, be a whole number of steps above the section's minimum.
        /// </summary>
        protected override bool ValidateValueInDefinedRange(decimal[][] checkRangeSections, decimal step, decimal val)
        {
            var customChoices = CustomValueChoiceMap;
            if (customChoices != null && customChoices.Any(item => item.Key == val))
            {
                return true;
            }

            bool valueValid = false;
            for (int i = 0; i < checkRangeSections.Length; i++)
            {
                decimal rangeMin = checkRangeSections[i][0];
                decimal rangeMax = checkRangeSections[i][1];
                if (val >= rangeMin && val <= rangeMax)
                {
                    valueValid = step <= 0 || (val - rangeMin) % step == 0;
                }
            }
            return valueValid;
        }
    }
}
