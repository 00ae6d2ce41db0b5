/*
 * Provides the shared range logic for numeric fields. The stored range is a jagged array of [min,
 * max] sections plus a step, held in BLNumericFieldConstData. Constraint methods registered as
 * Min, Max, Step or RangeSection can override these at read time, while the *Original properties
 * bypass them. Subclasses supply only the section-and-step test, which the pre-set check uses
 * (only with ForceValueInRange), as do constraint validation and the range checks; the latter two
 * add a key-field uniqueness test.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using System.Globalization;
using System.Linq;

namespace BL.Core
{
    #region BLNumericField

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public abstract class BLNumericField<T> : BLField<T>  where T : IComparable<T> 
    {
        protected abstract bool ValidateValueInDefinedRange(T[][] checkRangeSections, T step, T val);

        /// <summary>
        /// Runs before a value is set. An out-of-range value posts a volatile
        /// SETTING_VALUE_OUT_OF_RANGE error and rejects the set; without ForceValueInRange the
        /// check always passes.
        /// </summary>
        protected override bool DoPreCheckByElement(ref T setValue)
        {
            if (!ValidateValueInRange(this, setValue, true))
            {
                PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.SETTING_VALUE_OUT_OF_RANGE);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the stored sections. With a Min or Max
        /// constraint, the single section becomes the constrained Min and Max: stored [[0,100]]
        /// with a Max constraint giving 50 yields [[0,50]]. Otherwise a RangeSection constraint may
        /// rewrite the copy. The setter stores the given array by reference.
        /// </summary>
        public T[][] RangeSection
        {
            get
            {
                NumericFieldRangeChecking();
                var clonedResult = RangeSectionClone(BLNumericFieldInternal.rangeSections);

                if (ConMinValConstraint != null || ConMaxValConstraint != null)
                {
                    clonedResult[0][0] = Min;
                    clonedResult[0][1] = Max;
                    return clonedResult;
                }

              ConsMethodInfo rangeSectionConstraintInfo = ConRangeSectionConstraint;
                if (rangeSectionConstraintInfo != null)
                {
                    CallConstraint(rangeSectionConstraintInfo, "RangeSection", ref clonedResult);
                    return clonedResult;
                }

                return clonedResult;
            }
            set
            {
                BLNumericFieldInternal.rangeSections = value;
            }
        }

        /// <summary>
        /// Throws READ_ONLY_ATTRIBUTE when a Min or Max constraint coexists with a RangeSection
        /// constraint or with more than one stored section, because the getter can express Min and
        /// Max only as one section.
        /// </summary>
        private void NumericFieldRangeChecking()
        {
            if (ConMinValConstraint != null || ConMaxValConstraint != null)
            {
                if (ConRangeSectionConstraint != null)
                {
                    throw new LegacyCommonException(TransferCommonErrorCodes.READ_ONLY_ATTRIBUTE, String.Format(CultureInfo.InvariantCulture, "Range section with min/max constraints"));
                }
                if (BLNumericFieldInternal.rangeSections.Length != 1)
                {
                    throw new LegacyCommonException(TransferCommonErrorCodes.READ_ONLY_ATTRIBUTE, String.Format(CultureInfo.InvariantCulture, "Range section with min/max constraints"));
                }
            }
        }

        /// <summary>
        /// Checks the constraint-adjusted range first. Only if that passes and the field is a key
        /// does it reject a value found in the record set's duplicate list. Each failure records
        /// its own error code.
        /// </summary>
        public override bool ValidateConsInternal(INode self)
        {
            bool valid = ValidateValueInRange(self, Value, false);
            if (!valid)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_OUT_OF_RANGE);
            }
            if (valid && IsKeyField)
            {
                valid = ValidateIfKeyField();
                if (!valid)
                {
                    SetInvalidErrorInternal(CPSErrorCodes.KEY_FIELD_VALUE_INVALID);
                }
            }

            return valid;
        }

        /// <summary>
        /// Reading RangeSection here can throw under the Min/Max rules above.
        /// </summary>
        public override IDictionary<String, object> ComparablePropertyInfo()
        {
            var infos = base.ComparablePropertyInfo();
            infos.Add("Value", Value);
            infos.Add("RangeSection", RangeSection);
            infos.Add("Step", Step);
            return infos;
        }

        /// <summary>
        /// Before a set, checking is skipped unless ForceValueInRange is on. Otherwise it uses the
        /// effective RangeSection and Step, including constraint results.
        /// </summary>
        protected bool ValidateValueInRange(INode self, T checkVal, bool beforeSetValue)
        {
            T[][] rangeSection = null;
            T step;
            if (beforeSetValue)
            {
                if (ForceValueInRange)
                {
                    rangeSection = RangeSection;
                    step = Step;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                rangeSection = RangeSection;
                step = Step;
            }

            return ValidateValueInDefinedRange(rangeSection, step, checkVal);
        }

        /// <summary>
        /// Fails only when Value is in GetDupValueList's result; a null list counts as valid.
        /// </summary>
        protected bool ValidateIfKeyField()
        {
            bool isvalid = true;
            if (!IsKeyField)
            {
                return true;
            }
            var excludeIdValues = (RecSet as BLRecSet).GetDupValueList(Name, RecSet);

            if (excludeIdValues != null && excludeIdValues.Contains(Value))
            {
                isvalid = false;
            }
            return isvalid;
        }

        /// <summary>
        /// Stricter than ValidateIfKeyField. It uses GetDistValueList, the same list GetDefautValue
        /// treats as taken values, so any value already present there fails.
        /// </summary>
        protected bool ValidateIfKeyFieldForNewRecord()
        {
            if (!IsKeyField)
            {
                return true;
            }
            var isvalid = true;
            var excludeIdValues = (RecSet as BLRecSet).GetDistValueList(Name, RecSet);
            if (excludeIdValues != null && excludeIdValues.Contains(Value))
            {
                isvalid = false;
            }
            return isvalid;
        }

        /// <summary>
        /// Copies the outer array and clones each inner section, so for value types such as Int32
        /// the copy's elements are independent of the stored ones.
        /// </summary>
        protected T[][] RangeSectionClone(T[][] rangeSections)
        {
            int i = rangeSections.Length;
            T[][] re = new T[i][];
            for (int index = 0; index < i; ++index)
            {
                re[index] = rangeSections[index].Clone() as T[];
            }
            return re;
        }

        /// <summary>
        /// Checks against the stored range and step only, ignoring constraints, and records
        /// VALUE_IS_OUT_OF_RANGE on failure.
        /// </summary>
        protected bool ValidateValueInCPRange(T checkVal)
        {
            T[][] rgs = BLNumericFieldInternal.rangeSections;
            var s = BLNumericFieldInternal.step;
            var ret = ValidateValueInDefinedRange(rgs, s, checkVal);
            if (!ret)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_OUT_OF_RANGE);
            }
            return ret;
        }

        /// <summary>
        /// A Min constraint wins. Otherwise a non-empty RangeSection constraint result supplies its
        /// first section's minimum, and failing that the stored first minimum is used. Unlike Max,
        /// this reads the sections without consulting CallConstraint's return value.
        /// </summary>
        public T Min
        {
            get
            {
                T tempVal = this.BLNumericFieldInternal.minVal;
                ConsMethodInfo minValConstraintInfo = ConMinValConstraint;
                if (minValConstraintInfo != null)
                {
                    CallConstraint(minValConstraintInfo, "Min", ref tempVal);
                }
                else
                {
                    ConsMethodInfo rangeSectionConstraintInfo = ConRangeSectionConstraint;
                    if (rangeSectionConstraintInfo != null)
                    {
                        T[][] tempRangeSection = null;
                        CallConstraint(rangeSectionConstraintInfo, "RangeSection", ref tempRangeSection);
                        if (tempRangeSection != null && tempRangeSection.Length != 0)
                        {
                            return tempRangeSection[0][0];
                        }
                    }
                }
                return tempVal;
            }
        }

        /// <summary>
        /// Mirrors Min using the last section's maximum, but takes the RangeSection result only
        /// when CallConstraint returns true. Example: constraint sections [[0,10],[20,30]] give Min
        /// 0 and Max 30.
        /// </summary>
        public T Max
        {
            get
            {
                T tempVal = this.BLNumericFieldInternal.maxVal;
                ConsMethodInfo maxValConstraintInfo = ConMaxValConstraint;
                if (maxValConstraintInfo != null)
                {
                    CallConstraint(maxValConstraintInfo, "Max", ref tempVal);
                }
                else
                {
                    ConsMethodInfo rangeSectionConstraintInfo = ConRangeSectionConstraint;
                    if (rangeSectionConstraintInfo != null)
                    {
                        T[][] tempRangeSection = null;
                        if (CallConstraint(rangeSectionConstraintInfo, "RangeSection", ref tempRangeSection))
                        {
                            if (tempRangeSection != null && tempRangeSection.Length != 0)
                            {
                                return tempRangeSection[tempRangeSection.Length - 1][1];
                            }
                        }
                    }
                }
                return tempVal;
            }
        }

        /// <summary>
        /// The setter writes the stored step; the getter may return it replaced by a Step
        /// constraint.
        /// </summary>
        public T Step
        {
            set { this.BLNumericFieldInternal.step = value; }
            get
            {
                T tempVal = this.BLNumericFieldInternal.step;
                ConsMethodInfo stepConstraintInfo = ConStepConstraint;
                if (stepConstraintInfo != null)
                {
                    CallConstraint(stepConstraintInfo, "Step", ref tempVal);
                }
                return tempVal;
            }
        }
        
        /// <summary>
        /// The four *Original properties return stored values with no constraint applied;
        /// RangeSectionOriginal still returns a copy.
        /// </summary>
        public T MinOriginal
        {
            get { return this.BLNumericFieldInternal.minVal; }
        }

        public T MaxOriginal
        {
            get { return this.BLNumericFieldInternal.maxVal; }
        }

        public T[][] RangeSectionOriginal
        {
            get
            {
                return RangeSectionClone(this.BLNumericFieldInternal.rangeSections);
            }
        }

        public T StepOriginal
        {
            get { return this.BLNumericFieldInternal.step; }
        }

        public Boolean IsCustomRange
        {
            get { return this.BLNumericFieldInternal.isCustomRange; }
            set { this.BLNumericFieldInternal.isCustomRange = value; }
        }

        /// <summary>
        /// The getters above treat a null result from these Con* properties as meaning no
        /// constraint is registered under that name.
        /// </summary>
        [Constraint("Max")]
        public ConsMethodInfo ConMaxValConstraint { get { return RetrieveSingleConsMethodFromMultiplePerDataContext("Max"); } }

        [Constraint("Min")]
        public ConsMethodInfo ConMinValConstraint { get { return RetrieveSingleConsMethodFromMultiplePerDataContext("Min"); } }

        [Constraint("Step")]
        public ConsMethodInfo ConStepConstraint { get { return RetrieveSingleConsMethodFromMultiplePerDataContext("Step"); } }

        [Constraint("RangeSection")]
        public ConsMethodInfo ConRangeSectionConstraint { get { return RetrieveSingleConsMethodFromMultiplePerDataContext("RangeSection"); } }

        /// <summary>
        /// Per-instance range, step and custom-choice data, serialized with the field.
        /// </summary>
        [DataMember]
        protected BLNumericFieldConstData<T> BLNumericFieldInternal = new BLNumericFieldConstData<T>();

        /// <summary>
        /// Validates against the stored range only, with no key check; ValidateValueInCPRange sets
        /// the error code.
        /// </summary>
        public override bool CheckIfInFixedRangeForInvalidField()
        {
            bool isValid = ValidateValueInCPRange(this.InternalValue);
            if (!isValid)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like ValidateConsInternal, but uses the new-record key check, so a value already present
        /// in the distinct list fails.
        /// </summary>
        public override bool CheckIfFieldValueInRange()
        {
            bool isValid = ValidateValueInRange(this, Value, false);
            if (!isValid)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_OUT_OF_RANGE);
            }
            if (isValid && IsKeyField)
            {
                isValid = ValidateIfKeyFieldForNewRecord();
                if (!isValid)
                {
                    SetInvalidErrorInternal(CPSErrorCodes.KEY_FIELD_VALUE_INVALID);
                }
            }
            return isValid;
        }

    }
    #endregion
    #region BLNumericFieldConstData
    /// <summary>
    /// Rows are [min, max], with the lowest section first and the highest last, because minVal
    /// reads the first row and maxVal the last. Both throw on a null or empty array.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class BLNumericFieldConstData<T>
    {
        [DataMember]
        public T[][] rangeSections;
        [DataMember]
        public T[][] tempExcludes;
        [DataMember]
        public T step;

        /// <summary>
        /// BLIntegerField reads and writes this through CustomValueChoiceMapData, keeping only
        /// visible entries when projecting it.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<T, ValueChoiceInfo>> _customValueChoiceMapData;

        [DataMember]
        public Boolean isCustomRange;

        public T minVal
        {
            get
            {
                return rangeSections[0][0];
            }
        }

        public T maxVal
        {
            get
            {
                int count = rangeSections.Length;
                return rangeSections[count - 1][1];
            }
        }
    }

    #endregion
}
