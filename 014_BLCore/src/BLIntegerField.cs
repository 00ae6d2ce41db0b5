/*
 * Computes default values for integer and string key fields and implements the integer numeric
 * field. For a key field, the stored default acts as a base: the record's RecNum is added to it,
 * and GetDefautValue then steps forward past values already used in the record set, plus any
 * caller-supplied exclusions, to find a free one. BLIntegerField stores its range, step and custom
 * choices in the numeric base's internal data. It accepts custom choices before checking stepped
 * range sections, and it applies the key-field offset on every read of Default.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using System.Runtime.Serialization;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
    #region DefaultValueExtension

    public static class DefaultValueExtension
    {
        /// <summary>
        /// Parent must be an IRecord, or reading RecNum throws. Example: stored default 1 and
        /// RecNum 3 give 4, which moves to 5 if 4 is taken. With RecNum 0 the base 1 is returned
        /// unchecked.
        /// </summary>
        public static int RetrieveIntFieldDefaultValue(BLIntegerField intField, System.Collections.Generic.IList<object> excludesValue)
        {
            if (intField.IsKeyField)
            {
                var parentReference = intField.Parent as IRecord;
                int format = intField.GetKeyIntFieldFormat();
                int pCount = parentReference.RecNum + format;
                int defaultValue = pCount;
                if (defaultValue != format)
                {
                    defaultValue = GetDefautValue<int>(intField, string.Empty, pCount, excludesValue);
                }
                return defaultValue;
            }
            return intField.Default;
        }

        /// <summary>
        /// The format is a composite format string, and pCount is RecNum + 1: format "Item{0}" on
        /// RecNum 2 yields "Item3". If formatting leaves the text unchanged because there is no
        /// placeholder, it is returned with no uniqueness search.
        /// </summary>
        public static string RetreiveKeyStringFieldDefaultValue(BLStringField strField, System.Collections.Generic.IList<object> excludesValue)
        {
            if (strField.IsKeyField || strField.IsValueKeyFieldDefault)
            {
                var parentReference = strField.Parent as IRecord;
                string format = strField.GetKeyStringFieldFormat();
                int pCount = parentReference.RecNum + 1;
                string defaultValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, format, pCount);
                if (defaultValue != format)
                {
                    defaultValue = GetDefautValue<string>(strField, format, pCount, excludesValue);
                }
                return defaultValue;
            }
            return strField.Default;
        }

        /// <summary>
        /// RecSet must be a BLRecSet. The method collects the field's distinct values, merges
        /// excludesValues into them, then increments pCount until the candidate is not among them.
        /// It stops after at most MaxPoolNum + 1 increments, so if every candidate is taken, the
        /// last one is returned even though it is in use. Example: taken {4,5} with pCount 4 gives
        /// 6.
        /// </summary>
        public static T GetDefautValue<T>(IField field, string defaultValue, int pCount, IList<object> excludesValues)
        {
            var IdValues = (field.RecSet as BLRecSet).GetDistValueList(field.Name, field.RecSet);

            if (excludesValues != null)
            {
                if (IdValues == null)
                {
                    IdValues = new HashSet<object>();
                }

                foreach (var item in excludesValues)
                {
                    if (!IdValues.Contains(item))
                    {
                        IdValues.Add(item);
                    }
                }
            }
            // Only string and integer fields get a candidate; any other field type keeps
            // default(T). Integer fields ignore the defaultValue format argument.
            object fieldDefaultValue = default(T);
            if (field is IStrField)
            {
                fieldDefaultValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, defaultValue, pCount);
            }
            else if (field is IIntegerField)
            {
                fieldDefaultValue = pCount;
            }

            if (IdValues != null)
            {

                int maxPoolNum = field.RecSet.MaxPoolNum;
                int count = 0;
                while (IdValues.Contains(fieldDefaultValue) && count <= maxPoolNum)
                {
                    pCount++;
                    count++;
                    if (field is IStrField)
                    {
                        fieldDefaultValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, defaultValue, pCount);
                    }
                    else if (field is IIntegerField)
                    {
                        fieldDefaultValue = pCount;
                    }
                }
            }
            {
                // T must match the field kind (int for IIntegerField, string for IStrField),
                // otherwise the cast throws.
                return (T)fieldDefaultValue;
            }
        }
    }
    #endregion
    #region BLIntegerField

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public sealed class BLIntegerField : BLNumericField<Int32>, IIntegerField
    {
        /// <summary>
        /// Projects only the visible entries to key/name pairs. The result is null only when the
        /// data is null; if no entry is visible, it is an empty list.
        /// </summary>
        public IList<KeyValuePair<int, string>> CustomValueChoiceMap
        {
            get
            {
                if (CustomValueChoiceMapData == null)
                {
                    return null;
                }
                var collection = CustomValueChoiceMapData.Where(item => item.Value.Visibility);
                if (collection != null)
                {
                    IList<KeyValuePair<int, string>> _customValuechoiceMap = new List<KeyValuePair<int, string>>();
                    foreach (var item in collection)
                    {
                        _customValuechoiceMap.Add(new KeyValuePair<int, string>(item.Key, item.Value.Name));
                    }
                    return _customValuechoiceMap;
                }
                return null;
            }
        }

        public IList<KeyValuePair<int, ValueChoiceInfo>> CustomValueChoiceMapData
        {
            set
            {
                this.BLNumericFieldInternal._customValueChoiceMapData = value;
            }
            get
            {
                return this.BLNumericFieldInternal._customValueChoiceMapData;
            }
        }

        public override IField Make()
        {
            return new BLIntegerField();
        }

        public override bool TryParseStringValueToValue(string strValue, out Int32 tValue)
        {
            tValue = 0;
            if (Int32.TryParse(strValue, out tValue)) return true;
            else return false;
        }

        /// <summary>
        /// Stores the sections array by reference; MinOriginal and MaxOriginal then come from its
        /// first and last section.
        /// </summary>
        public void SetFieldRange(Int32[][] rangeSection, Int32 step)
        {
            BLNumericFieldInternal.rangeSections = rangeSection;
            BLNumericFieldInternal.step = step;
        }

        /// <summary>
        /// A visible custom choice whose key equals val is accepted before any range is checked.
        /// Otherwise every section is visited, and when sections overlap the result of the last one
        /// containing val stands. Example: sections [[0,10],[20,30]] with step 5 accept 25 but not
        /// 22. An empty section array with no matching choice gives false.
        /// </summary>
        protected override bool ValidateValueInDefinedRange(Int32[][] checkRangeSections, Int32 step, Int32 val)
        {
            bool valueValid = false;

            if (CustomValueChoiceMap != null)
            {
                foreach (KeyValuePair<int, string> item in CustomValueChoiceMap)
                {
                    if (item.Key == val)
                    {
                        return true;
                    }
                }
            }

            for (int i = 0; i < checkRangeSections.Length; i++)
            {
                Int32 rangeMin = checkRangeSections[i][0];
                Int32 rangeMax = checkRangeSections[i][1];

                if (val >= rangeMin && val <= rangeMax)
                {
                    //An empty step indicates the value range is continuous
                    if (step > 0)
                    {
                        valueValid = ValidateValueInStep(val, rangeMin, rangeMax, step);
                    }
                    else
                    {
                        valueValid = true;
                    }
                }
            }
            return valueValid;
        }

        /// <summary>
        /// Steps are counted from each section's own minimum, and integer division truncates.
        /// Example: val 17, min 0, step 5 gives 3*5 = 15, which is not 17, so the result is false.
        /// </summary>
        private static bool ValidateValueInStep(Int32 val, Int32 min, Int32 max, Int32 step)
        {
            if (val >= min && val <= max)
            {
                double remaining = System.Convert.ToInt64((val - min) / step) * step;

                if (System.Convert.ToDecimal(val - min) == System.Convert.ToDecimal(remaining))
                {
                    return true;
                }
            }
            return false;
        }

        #region Extend functionality for decide Default value for BLIntegerField type and only for method GetDefaultValue again.
        /// <summary>
        /// The setter stores the raw value; the getter adjusts it for key fields. A key field's
        /// Default therefore depends on its record position and on the values already in the record
        /// set at read time.
        /// </summary>
        public override Int32 Default
        {
            set
            {
                base.Default = value;
            }
            get
            {
                Int32 tempDefaultValue = base.Default;
                HandleDefaultValueExtension(ref tempDefaultValue);
                return tempDefaultValue;
            }
        }

        //This method is just for field default type, Key int field format, it remove the user's input value from parent record number
        public Int32 GetKeyIntFieldFormat()
        {
            return base.Default;
        }

        /// <summary>
        /// Same rule as RetrieveIntFieldDefaultValue without exclusions: stored 10 on record 2
        /// becomes 12, then the next free value; on record 0 it stays 10.
        /// </summary>
        private void HandleDefaultValueExtension(ref Int32 tempDefaultValue)
        {
            if (IsKeyField)
            {
                var parentReference = Parent as IRecord;
                var pCount = parentReference.RecNum + tempDefaultValue;
                var defaultValue = pCount;
                if (defaultValue != tempDefaultValue)
                {
                    defaultValue = DefaultValueExtension.GetDefautValue<int>(this, string.Empty, pCount, null);
                }
                tempDefaultValue = defaultValue;
            }
        }
        #endregion
    }
    #endregion
}
