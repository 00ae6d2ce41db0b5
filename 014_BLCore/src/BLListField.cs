/*
 * Implements a field whose string value must name one entry of an ordered value-choice map. Public
 * reads of AllChoices and ValidChoices first report the access to the constraint checker; internal
 * validation uses InternalAllChoices to skip that step. The internal pass checks that the value
 * exists in the map and, unless something is tiered out, that its choice is visible. The external
 * pass runs the Valid_ItemValue constraints on the chosen item, and the same constraint check
 * filters ValidChoices and backs UIValidateChoiceItem.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace BL.Core
{
    #region BLListField

    [Serializable]
    [System.Runtime.Serialization.DataContract(IsReference = true)]
    public class BLListField : BLField<string>, IListField
    {
        /// <summary>
        /// Returns names in map order, keeping only choices that pass the Valid_ItemValue
        /// constraints; visibility is not filtered here.
        /// </summary>
        public string[] ValidChoices
        {
            get
            {
                ConstraintManager constraintManager = ConManager;
                constraintManager.ConsChecking.checkIfAccessFromConsMethod(this, constraintManager.checkNode, constraintManager.LastConsMethodInfo, "ValidChoices");
                IList<string> validChoices = new List<string>();

                foreach (var valueChoiceInfo in this.AllChoices)
                {
                    if (ValidateChoiceItemValue(valueChoiceInfo))
                        validChoices.Add(valueChoiceInfo.Name);
                }
                return validChoices.ToArray();
            }
        }

        public ValueChoiceInfo[] AllChoices
        {
            get
            {
                ConstraintManager constraintManager = ConManager;
                constraintManager.ConsChecking.checkIfAccessFromConsMethod(this, constraintManager.checkNode, constraintManager.LastConsMethodInfo, "AllChoices");
                return InternalAllChoices;
            }
        }

        /// <summary>
        /// Copies the choice values in map order and drops the keys. Returns an empty array, not
        /// null, when the map is null or empty.
        /// </summary>
        internal ValueChoiceInfo[] InternalAllChoices
        {
            get
            {
                var m = ValueChoiceMap;
                if (m != null && m.Count > 0)
                {
                    var info = new List<ValueChoiceInfo>();
                    for (int count = 0; count < m.Count; count++)
                    {
                        info.Add(m[count].Value);
                    }
                    return info.ToArray();
                }
                return new ValueChoiceInfo[] { };
            }
        }

        public IList<KeyValuePair<int, ValueChoiceInfo>> ValueChoiceMap
        {
            set { _blFieldInternal._valueChoiceMap = value; }
            get { return _blFieldInternal._valueChoiceMap; }
        }

        [Constraint("Valid_ItemValue")]
        public IReadOnlyList<ConsMethodInfo> ConValidChoiceItemValue
        {
            get { return RetrieveMulitpleConsMethodInfo("Valid_ItemValue"); }
        }

        /// <summary>
        /// Matches names exactly and case-sensitively, including invisible choices; SingleOrDefault
        /// throws if two choices share the name.
        /// </summary>
        public override bool TryParseStringValueToValue(string strValue, out string tValue)
        {
            tValue = String.Empty;
            ValueChoiceInfo toBeSet = AllChoices.SingleOrDefault(valueChoiceInfo => valueChoiceInfo.Name == strValue);
            if (toBeSet != null)
            {
                tValue = toBeSet.Name;
                return true;
            }
            return false;
        }

        /// <summary>
        /// valid starts true and is passed by reference, with the choice name, to the
        /// Valid_ItemValue constraint set; the result is whatever the set leaves in it.
        /// </summary>
        private bool ValidateChoiceItemValue(ValueChoiceInfo choiceInfo)
        {
            bool valid = true;

            CallConstraintSetPerAndRelationship(ConValidChoiceItemValue, "Valid_ItemValue", ref valid, choiceInfo.Name);

            return valid;
        }

        public override bool ValidateConsExternal(INode self)
        {
            return this.ValidateExternal(self);
        }

        /// <summary>
        /// Same as ValidateInternal but without the visibility test. A null map is reported as
        /// VALUE_CHOICE_MAP_IS_NULL only when Valid_ItemValue constraints exist; with none, the
        /// empty choice list makes any value fail as VALUE_IS_INVALID.
        /// </summary>
        private bool ValidateInternalIfInapplicable(INode self)
        {
            if (this._blFieldInternal._valueChoiceMap == null && this.ConValidChoiceItemValue.Count > 0)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_CHOICE_MAP_IS_NULL);
                return false;
            }
            var fieldValue = InternalValue;
            if (InternalAllChoices.SingleOrDefault(ChoiceItem => ChoiceItem.Name == fieldValue) == null)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_INVALID);
                return false;
            }
            return true;
        }

        private bool ValidateInternal(INode self)
        {
            if (this._blFieldInternal._valueChoiceMap == null && this.ConValidChoiceItemValue.Count > 0)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_CHOICE_MAP_IS_NULL);
                return false;
            }
            var fieldValue = InternalValue;
            var tempValueChoice = InternalAllChoices.SingleOrDefault(ChoiceItem => ChoiceItem.Name == fieldValue);
            if (tempValueChoice == null)
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_INVALID);
                return false;
            }
            else if ((!tempValueChoice.Visibility) && (!TieredOut) && (!PropertyUtility.GetTieredOutPropertyFromRecSet(this)) && (!IsWeakTypeTieredOut))
            {
                SetInvalidErrorInternal(CPSErrorCodes.VALUE_IS_INVISIABLE);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A value not found in the map returns true here, leaving that case to the internal pass,
        /// which reports it. This pass sets no error code.
        /// </summary>
        private bool ValidateExternal(INode self)
        {
            var fieldValue = InternalValue;
            var tempValueChoice = InternalAllChoices.SingleOrDefault(ChoiceItem => ChoiceItem.Name == fieldValue);
            if (tempValueChoice == null)
            {
                return true;
            }
            return ValidateChoiceItemValue(tempValueChoice);
        }

        public override bool ValidateConsInternal(INode self)
        {
            return this.ValidateInternal(self);
        }

        public override IField Make()
        {
            return new BLListField();
        }

        /// <summary>
        /// AllChoices is read through the public property, so building this dictionary also
        /// triggers the constraint access check.
        /// </summary>
        public override IDictionary<String, object> ComparablePropertyInfo()
        {
            var infos = base.ComparablePropertyInfo();
            infos.Add("AllChoices", AllChoices);
            infos.Add("Value", Value);
            return infos;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both range checks use the validation without the visibility test, so a value naming an
        /// invisible choice passes them.
        /// </summary>
        public override bool CheckIfInFixedRangeForInvalidField()
        {
            return ValidateInternalIfInapplicable(this);
        }

        public override bool CheckIfFieldValueInRange()
        {
            return this.ValidateInternalIfInapplicable(this);
        }

        /// <summary>
        /// If the item is the current value, the method returns UIValid. Any other item must exist
        /// in the map and pass the Valid_ItemValue constraints, so an unknown name gives false.
        /// </summary>
        public bool UIValidateChoiceItem(string itemValue)
        {
            if (itemValue == this.InternalValue)
                return this.UIValid;

            var tempValueChoice =
                this.InternalAllChoices.SingleOrDefault(ChoiceItem => ChoiceItem.Name == itemValue);

            if (tempValueChoice == null)
            {
                return false;
            }

            return this.ValidateChoiceItemValue(tempValueChoice);
        }
    }
    #endregion
}
