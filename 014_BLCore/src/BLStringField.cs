using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using RFResourceRepository;

namespace BL.Core
{
    /// <summary>
    /// Implemented the base data structure of BL BLStringFieldConstData
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLStringFieldConstData
    {
        [DataMember]
        public int _maxLength=int.MaxValue;//Default value : int.MaxValue   

        [DataMember]
        public SubTypeOfStrField _subType { get; set; }//Default value : SubTypeOfStrField.General   

        [DataMember]
        public string _regExp; //Default value : null
    }


    /// <summary>
    /// Implemented the base functions of BL BLStringField
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class BLStringField : BLField<string>, IStrField
    {
        /// <summary>
        /// Force Set Value ignore the Default value constraint
        /// </summary>
        /// <param name="value"></param>
        public override void ForceSetValue(string value)
        {
            // These three names skip the base default-value constraint and are written straight
            // through DoSetValue.
            if (this.Name == "SetName" ||
                this.Name == "LastModifiedDate" ||
                this.Name == "Comments") //For setName it will process external
            {
                this.DoSetValue(value);
                return;
            }
            else
                base.ForceSetValue(value);
        }

        [DataMember]
        readonly BLStringFieldConstData _blStringFieldConstData = new BLStringFieldConstData();

        public BLStringField() : base()
        {
            this.InternalValue = string.Empty;
        }
        public override IField Make()
        {
            return new BLStringField();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }


        #region get key string field format
        /// <summary>
        /// And get key string field format for key field, if is key field, please append tail / " {0}".
        /// </summary>
        /// <returns></returns>
        public string GetKeyStringFieldFormat()
        {
            // With an empty or null default there is nothing to format, so an empty string is
            // returned and no key tail is added.
            if (String.IsNullOrEmpty(base.Default))
            {
                return String.Empty;
            }
            string format = base.Default;
            format = AppendKeyFieldTailIfNeed(format);
            return format;
        }

        private string AppendKeyFieldTailIfNeed(string def)
        {
            // The tail is added only to localization key fields whose default has no "{0"
            // placeholder yet, so a formatted default never gets a second tail.
            if (IsLocalizationField && IsKeyField)
            {
                if (!def.Contains("{0"))
                {
                    if (DefaultValuePerRecords != null && DefaultValuePerRecords.Count != 0)
                    {
                        // If applying the per-record defaults leaves the text unchanged, the
                        // default is kept as it is and gets no tail.
                        if (string.Compare(def, ProcessDefaultValuePerRecord(def), StringComparison.Ordinal) == 0)
                        {
                            return def;
                        }
                    }
                    // Riser, Quantar and Dimetra defaults get a space before the number, e.g.
                    // "Zone" becomes "Zone {0}"; other families get "Zone{0}".
                    if (ResideProductFamily.HasFlag(ProductFamily.Riser) ||
                        ResideProductFamily.HasFlag(ProductFamily.Quantar) || ResideProductFamily.HasFlag(ProductFamily.Dimetra))
                    {
                        def += " {0}";
                    }
                    else
                    {
                        def += "{0}";
                    }
                }
            }
            return def;
        }
        #endregion

        #region Implementation of inceritance from interface 
        public override string Default
        {
            get
            {
                string tempVer = base.Default;

                if (String.IsNullOrEmpty(tempVer))
                {
                    return String.Empty;
                }
                else
                {
                    // The tail is appended before formatting, so HandleDefaultValueExtension sees
                    // the "{0}" placeholder and fills in the record number.
                    tempVer = AppendKeyFieldTailIfNeed(tempVer);
                    HandleDefaultValueExtension(ref tempVer);
                    return tempVer;
                }
            }
            set
            {
                string tempValue = value;
                if (IsLocalizationField) //Find and replace tempValue with localization code
                {
                    // A localization default is looked up as a resource ID and replaced by the
                    // resource text before the tail is appended.
                    tempValue = RFResourceHelper.Instance().GetRFResourceValueByResourceID(tempValue, null);
                }
                tempValue = AppendKeyFieldTailIfNeed(tempValue);

                base.Default = tempValue;
                // Any non-key field whose default holds "{0}" is marked as having a key-style
                // default, so the record number is also filled in for it.
                if (!IsKeyField)
                {
                    if (!string.IsNullOrEmpty(tempValue) && tempValue.Contains("{0}"))
                    {
                        this._blFieldInternal._isKeyFieldDefault = true;
                    }
                }
            }
        }

        private void HandleDefaultValueExtension(ref string tempDefaultValue)
        {
            if (IsKeyField || IsValueKeyFieldDefault)
            {
                var inputDefaultValue = tempDefaultValue;
                // The record number is shown 1-based: a record with RecNum 0 fills "{0}" with 1.
                int recNum = (((Parent as IRecord).RecNum) + 1); //Current
                var resultDefaultValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, inputDefaultValue, recNum);
                // When formatting changes the text, the default has at least one placeholder, so
                // the full default-value extension is run on the unformatted text.
                if (resultDefaultValue != inputDefaultValue) //We have parameters at least contains recnum
                {
                    resultDefaultValue = DefaultValueExtension.GetDefautValue<string>(this, inputDefaultValue, recNum, null);
                }
                tempDefaultValue = resultDefaultValue;
            }
        }

        protected override bool DoPreCheckByElement(ref string setValue)
        {
            if (setValue == null) //It not be happen, and then protect this case......
            {
                setValue = string.Empty;
            }
            // SetName is prechecked only in edit mode; a rejected name posts a message and the
            // value is not set.
            if (Name == "SetName" && Document.IsEditMode && !SetNameManager.PreCheckSetName(this, setValue))
            {
                PostVolatileMessage(MessageLevel.Med, CPSErrorCodes.INVALID_SETNAME_BY_LEGACY_FILTHER);
                return false;
            }

            string strTrimmingNulls;
            int maxLength = MaxLength;
            // Too long input is cut to MaxLength, not refused, e.g. "ABCDEFG" with MaxLength 5
            // becomes "ABCDE".
            if (maxLength < setValue.Length)
                strTrimmingNulls = setValue.Substring(0, maxLength);
            else
                strTrimmingNulls = setValue;
            setValue = strTrimmingNulls;

            // The key check runs after trimming, so a value that is whitespace only is refused.
            if (this.IsKeyField && string.IsNullOrWhiteSpace(strTrimmingNulls))
            {
                PostVolatileMessage(MessageLevel.Med, CPSErrorCodes.EMPTY_KEY_FIELD_VALUE);
                return false;
            }
            return true;
        }

        //probably return int.MaxValue : If there is no constraints reference in BLRecord for this field
        public int MaxLength
        {
            get
            {
                int value = _blStringFieldConstData._maxLength;

                // When a MaxLength constraint method exists it may replace the stored length;
                // otherwise the stored value, by default int.MaxValue, is used.
                ConsMethodInfo methodInfo = ConMaxLengthConstraint;
                if (methodInfo != null)
                {
                    //rely on constraint Method
                    CallConstraint<int>(methodInfo, "MaxLength", ref value,
                        ConstraintLevel.Level5);
                }
                return value;
            }
            set { _blStringFieldConstData._maxLength = value; }
        }

        public bool IsLocalizationField
        {
            get { return _blStringFieldConstData._subType == SubTypeOfStrField.Localization; }
            // Any assignment, even false, sets the subtype to Localization; the value assigned is
            // ignored.
            set { _blStringFieldConstData._subType = SubTypeOfStrField.Localization; }
        }

        public bool IsIPAddrField
        {
            get { return _blStringFieldConstData._subType == SubTypeOfStrField.Ipaddr; }
            // Any assignment, even false, sets the subtype to Ipaddr.
            set { _blStringFieldConstData._subType = SubTypeOfStrField.Ipaddr; }
        }

        public bool IsGeneralStringField
        {
            get { return _blStringFieldConstData._subType == SubTypeOfStrField.General; }
            // Any assignment, even false, sets the subtype to General.
            set { _blStringFieldConstData._subType = SubTypeOfStrField.General; }
        }

        public SubTypeOfStrField SubType
        {
            get { return _blStringFieldConstData._subType; }
        }


        [Constraint("MaxLength")]
        public ConsMethodInfo ConMaxLengthConstraint
        {
            get { return RetrieveSingleConsMethodInfo("MaxLength"); }
        }

        public string RegExp
        {
            get { return _blStringFieldConstData._regExp; }
            set { _blStringFieldConstData._regExp = value; }
        }

        //Call method and return result by invoke constrain check function
        public override bool ValidateConsInternal(INode self)
        {
            BLStringField field = self as BLStringField;
            string val = field.Value;
            if (val == null) //It not be happen, and then protect this case......
            {
                // A stored null counts as an internal error, since setting the value turns null
                // into an empty string.
                throw new LegacyCommonException(CommonErrorCode.INTERNAL_ERROR, "Value error, null should be empty");
            }

            bool result;
            result = ValidateStringFormat(field, val);
            // The key uniqueness check runs only after the length and pattern checks pass, so only
            // one error is recorded.
            if (result && (IsKeyField))
            {
                result = ValidateIfKeyField(result);
            }
            //else do nothing in bl
            return result;
        }

        private bool ValidateStringFormat(BLStringField field, string val)
        {
            bool result;
            int maxLength = field.MaxLength;
            if (val.Length > maxLength)
            {
                SetInvalidErrorInternal(CPSErrorCodes.INVALID_STRING, new string[] { maxLength.ToString(System.Globalization.CultureInfo.InvariantCulture) });
                result = false;
            }
            else
            {
                result = true;
            }

            if (result)
            {
                string regExp = field.RegExp;
                if (!string.IsNullOrEmpty(regExp))
                {
                    var reg = new Regex(regExp);
                    // IsMatch succeeds if the pattern matches any part of the value unless the
                    // pattern is anchored.
                    result = reg.IsMatch(val);
                }
                else //No Need to check
                {
                    result = true;
                }
            }
            return result;
        }

        private bool ValidateIfKeyField(bool validate)
        {
            if (!IsKeyField)
            {
                return true;
            }

            String str = Value;
            if (string.IsNullOrEmpty(str))
            {
                //Don't count virtual fields which can be empty
                if (!IsVirtual)
                {
                    SetInvalidErrorInternal(CPSErrorCodes.EMPTY_KEY_FIELD, null);
                    validate = false;
                }
            }
            else
            {
                // Checked against the duplicate list: a value that appears there is found at least
                // twice in the set, this record included.
                var keyFieldValueList = (RecSet as BLRecSet).GetDupValueList(Name, RecSet);
                if (keyFieldValueList != null)
                {
                    bool ifContainsValue = keyFieldValueList.Contains(str);
                    if (ifContainsValue)
                    {
                        SetInvalidErrorInternal(CPSErrorCodes.DUPLICATE_KEY_FIELD_VALUES, null);
                        validate = false;
                    }
                }
            }
            return validate;
        }

        private bool ValidateIfKeyFieldForNewRecord()
        {
            if (!IsKeyField)
            {
                return true;
            }
            bool isValid = true;
            if (string.IsNullOrEmpty(Value))
            {
                //Don't count virtual fields which can be empty
                if (!IsVirtual)
                {
                    SetInvalidErrorInternal(CPSErrorCodes.EMPTY_KEY_FIELD, null);
                    isValid = false;
                }
            }
            else
            {
                // For a record not yet in the set, any match in the distinct list is a duplicate.
                var keyFieldValueList = (RecSet as BLRecSet).GetDistValueList(Name, RecSet);
                if (keyFieldValueList != null)
                {
                    bool ifContainsValue = keyFieldValueList.Contains(Value);
                    if (ifContainsValue)
                    {
                        SetInvalidErrorInternal(CPSErrorCodes.DUPLICATE_KEY_FIELD_VALUES, null);
                        isValid = false;
                    }
                }
            }
            return isValid;
        }


        /// <summary>
        /// Append Value, MaxLength and RegExp to IDictionary collection, for comparer diff use
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            var basePropertyMetaData = base.ComparablePropertyInfo();
            basePropertyMetaData.Add("Value", this.Value);
            basePropertyMetaData.Add("MaxLength", MaxLength);
            basePropertyMetaData.Add("RegExp", this.RegExp);

            return basePropertyMetaData;
        }

        /// <summary>
        /// Raw string value to field standard value in script engine if input is method GetValue or SetValue
        /// </summary>
        /// <param name="strValue"> Like string is 123, described in script script: xxx.GetValue("123"), xxx.SetValue("123")</param>
        /// <param name="tValue">result value format for enum string numbers, 123 is valid string value</param>
        /// <returns></returns>
        public override bool TryParseStringValueToValue(string strValue, out string tValue)
        {
            tValue = String.Empty;
            int maxLength = MaxLength;

            // Script values are cut to MaxLength the same way as set values; parsing always
            // succeeds.
            if (maxLength < strValue.Length)
            {
                tValue = strValue.Substring(0, maxLength);
                return true;
            }

            tValue = strValue;
            return true;
        }

        #endregion


        #region the changes for Customer specific query language for free, pls refer to dynamic script engine to make the optimizations
        /// <summary>
        /// Check if if the raw value is valid,not try to set the raw value. 
        /// Note: for BLRefField, this function will not response reference field is under certain document, but only return true/false for the raw value format.
        /// </summary>
        /// <returns></returns>
        public override bool CheckIfInFixedRangeForInvalidField()
        {
            // An empty value counts as in range; key emptiness is not checked here.
            if (string.IsNullOrEmpty(Value))
            {
                return true;
            }
            return ValidateStringFormat(this, Value);
        }

        /// <summary>
        /// Check if if the raw value is valid,not try to set the raw value. assert in range for CurDoc, probably reference field would returns false
        /// </summary>
        /// <returns></returns>
        public override bool CheckIfFieldValueInRange()
        {
            if (string.IsNullOrEmpty(Value))
            {
                return true;
            }
            var tempValue = this.Value;
            var result = ValidateStringFormat(this, tempValue);
            if (result)
            {
                result = ValidateIfKeyFieldForNewRecord();
            }
            return result;
        }
        #endregion

    }
}
