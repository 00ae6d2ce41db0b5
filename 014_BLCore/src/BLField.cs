using System;
using System.ComponentModel;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Security.Permissions;
using System.Reflection;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CommonLib;
using BL.Core.Interface;
using BL.Utility;

namespace BL.Core
{
    /// <summary>
    /// BLField
    /// </summary>
    [KnownType(typeof(BLBinaryField)), KnownType(typeof(BLBoolField))]
    [KnownType(typeof(BLListField)), KnownType(typeof(BLStringField))]
    [KnownType(typeof(BLRefField)), KnownType(typeof(BLIntegerField))]
    [KnownType(typeof(BLDecimalField))]
    [Serializable, DataContract(IsReference = true)]
    [DebuggerDisplay("{FullRelPath} {UIName} {Value} UIVisible<{UIVisible}> UIEditable<{UIEditable}>")]
    public class BLField<T> : BLNode, IFieldHelper, IField, IBLField
                                where T : IComparable<T>
    {
        #region Construction
         /// <summary>
        /// 构造函数
        /// </summary>
        public BLField()
            : base(string.Empty)
        {
        }

        private object cpData;

        /// <summary>
        /// mark if Reset function allow to perform for this field
        /// </summary>
        public bool IsResettable { get; set; } = true;

        private ModifyCommand<T> lastModifyCmd;

        /// <summary>
        /// builder process, some field is builder, it depends on those builder field. when rebuilder successfully whole FS, we shall set the value
        /// </summary>
        internal override bool MarkForUndo
        {
            get
            {
                // Outside a document, or while editing is suspended, nothing is recorded for undo
                // and values are assigned directly.
                if (this._documentBase != null)
                {
                    if (this._blDocument.IsInEditSuspendMode)
                    {
                        return false;
                    }
                    else
                    {
                        return this._documentHelper.MarkForUndo;
                    }
                }

                return false;
            }
        }

        // value member -------------start
        [DataMember]
        protected BLFieldConstData<T> _blFieldInternal = new BLFieldConstData<T>();

        // original mvo applicable value
        /// <summary>
        /// MVOApplicable
        /// </summary>
        public bool MVOApplicable
        {
            get
            {
                ConstraintManager consManager = this.ConManager;
                LastConsManager lastConsMg = consManager.lastConsManager;

                // Access is checked before the flag changes, so a rejected caller never sees the
                // relaxed state.
                consManager.ConsChecking.CheckIfAllowToAccessMVOApplicableProperty(consManager.LastConsMethodInfo, consManager.LastConsMethodInfoCheckProperty, this);

                bool tmpSetting = lastConsMg.AllowMultipileCons;
                try
                {
                    // Multiple constraints are allowed only while Applicable is read. The caller's
                    // setting is restored in finally, even if Applicable throws.
                    lastConsMg.AllowMultipileCons = true;
                    return this.Applicable;
                }
                finally
                {
                    lastConsMg.AllowMultipileCons = tmpSetting;
                }
            }
        }

        [DataMember]
        private string lastPossibleErrorLog = string.Empty;

        protected T ProcessDefaultValuePerRecord(T tempDefaultValue)
        {
            // process default value per record
            if (this.DefaultValuePerRecords == null)
            {
                return tempDefaultValue;
            }

            foreach (DefaultValuePerRecordObj defaultValueRecord in this.DefaultValuePerRecords)
            {
                // A TopRecordNumber of -1 applies to every top record, and the first matching
                // entry wins.
                if ((defaultValueRecord.TopRecordNumber == -1)
                            || (defaultValueRecord.TopRecordNumber == this.TopRecord.RecNum))
                {
                    // A field directly under the top record may carry only one default. More than
                    // one throws, and the first entry is converted with the invariant culture.
                    if (object.ReferenceEquals(this.Parent, this.TopRecord))
                    {
                        if (defaultValueRecord.DefaultValues.Count > 1)
                        {
                            throw new LegacyCommonException(CommonErrorCode.CSE100801, " default value error");
                        }

                        return (T)System.Convert.ChangeType(defaultValueRecord.DefaultValues[0], typeof(T), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // For nested records the parent's record number selects the default. If no
                        // key matches, the search continues with the next entry and finally falls
                        // back to the incoming default.
                        foreach (KeyValuePair<int, string> defaultValueObj in defaultValueRecord.DefaultValues)
                        {
                            // default value include record number
                            if ((this.Parent as IRecord).RecNum == defaultValueObj.Key)
                            {
                                return (T)System.Convert.ChangeType(defaultValueObj.Value, typeof(T), CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }

            return tempDefaultValue;
        }

        /// <summary>
        /// partial apply MVO
        /// is different with UseMVO, when call paritally applyMVO, 
        /// - one field may not has MVO default value
        /// - reference filed may expected to use override id default value
        /// </summary>
        public T DefaultOriginal
        {
            get
            {
                T defaultValue = this._blFieldInternal.DefaultValue;

                defaultValue = this.ProcessDefaultValuePerRecord(defaultValue);

                return defaultValue;
            }
        }

        public void SetMVODefaultInternal(bool newValue)
        {
            this._useMVODefault = newValue;
        }

        #region " Debug helper"
        /// <summary>
        /// StrValueCultureInsensitive value
        /// </summary>
        public string StrValueCultureInsensitive
        {
            get
            {
                ConstraintManager consManager = this.ConManager;

                consManager.ConsChecking.checkIfAccessFromConsMethod(this, consManager.checkNode, consManager.LastConsMethodInfo, "StrValue");
                return Convert.ToString(this.Value, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        /// <summary>
        /// Check if this field is tiered out according to Weak type of set to which this and field dependency belong
        /// </summary>
        public bool IsWeakTypeTieredOut
        {
            get
            {
                if (this.IsDefaultNode)
                {
                    return false;
                }
                
                if (this.ConWeakTypeTieredOut != null)
                {
                    bool ret = false;
                    if (this.CallWeakTypeConsIfHas(ref ret))
                    {
                        return ret;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Call the "WeakTypeTieredOut" constraint.
        /// Return if the constraint is checked or not.
        /// </summary>
        /// <param name="ret"> return the check result of the WeakTypeTieredOut"; if no constraint, it won't touch the ret</param>
        /// <returns></returns>
        public bool CallWeakTypeConsIfHas(ref bool ret)
        {
            if (this.IsDefaultNode)
            {
                return false;
            }

            ConsMethodInfo consMethodInfo = ConWeakTypeTieredOut;
            if (consMethodInfo == null)
            {
                return false;
            }

            IListField weakField = null;
            bool isChecked = false;
            weakField = this.GetWeakTypeFieldOfSet();

            if (weakField != null)
            {
                // The constraint receives the value of the weak-type list field. Without that
                // field the constraint is not run and ret is left unchanged.
                isChecked = this.CallConstraint<bool>(consMethodInfo, "WeakTypeTieredOut", ref ret, new object[] { weakField.Value }, ConstraintLevel.Change);
            }

            return isChecked;
        }

        /// <summary>
        /// GetWeakTypeFieldOfSet
        /// </summary>
        /// <returns></returns>
        private IListField GetWeakTypeFieldOfSet()
        {
            // get weak field
            IListField weakField = null;

            /// The weak field might in default set or it might inside the top record,
            /// So if it is default set, we use the default set context.
            /// In other cases, we use the top record context.
            if (this.RecSet.IsWeakTypeTable)
            {
                weakField = this.GetSibling(this.RecSet.WeakTypeFieldName) as IListField;
            }
            else if (this.TopRecSet.IsWeakTypeTable)
            {
                weakField = this.TopRecord.GetField(this.TopRecSet.WeakTypeFieldName) as IListField;
            }

            return weakField;
        }

        /// <summary>
        /// whether MVO default apply to current field (indicate this field doesn't send to phone and use default defined in TCS file)
        /// </summary>
        [DataMember]
        protected bool _useMVODefault;

        /// <summary>
        /// UseMVODefault
        /// </summary>
        public bool UseMVODefault
        {
            get
            {
                return this._useMVODefault;
            }

            set
            {
                // An early return on an unchanged value stops reset from looping during
                // incremental validation.
                if (value == this._useMVODefault)
                {
                    // NOTE: 解决DoIncrmentalValidation里Reset Field造成的无限循环。
                    return;
                }

                if (this.MarkForUndo)
                {
                    UseMVODefaultCommand cmd = new UseMVODefaultCommand(this, value);
                    this._documentHelper.RecordCmd(cmd);
                }
                else
                {
                    // 历史记录时不能执行Field赋值操作。因为没有Constraint事务，会破坏F/S的值。
                    this._useMVODefault = value;
                }

                // Whether it is switched on or off, the field value is reset to Default
                // afterwards.
                this.DoSetValue(this.Default);
            }
        }

        public List<DefaultValuePerRecordObj> DefaultValuePerRecords
        {
            get
            {
                return this._blFieldInternal._defaultValuePerRecords;
            }

            set
            {
                this._blFieldInternal._defaultValuePerRecords = value;
            }
        }

        /// <summary>
        /// reset value
        /// </summary>
        public void Reset()
        {
            // Who called this method?
            // 1. Call this function is not good for they've given Constraints' check a hand. Now they actually can't change value by set smthg. when Constraints checking
            // 2. read from XML file, BLFieldFactory.Factory 
            // 3. Reset all
            // 4. FS Group Level Setting; 
            IConsChecking ch = this.ConManager.ConsChecking;
            try
            {
                // Constraint checking is switched off for the reset and switched back on in
                // finally, even if the reset throws.
                ch.DisableConsChecking();
                this.Reset(false);
            }
            finally
            {
                ch.EnableConsChecking();
            }
        }

        /// <summary>
        /// Reset the field value, if the value is same as default value, don't reset
        /// </summary>
        /// <param name="force">if force, value will be reset no matter what the value is</param>
        public void Reset(bool force)
        {
            // MVO Dynamic Field will NOT reset to default by Micrcode
            if (this.IsMVODynamic)
            {
                // WriteConfiguation shall not change UseMVODefault
                this.UseMVODefault = true;
            }
            else
            {
                this.ActionSetFieldValue(this.Default, force);
            }
        }

        /// <summary>
        /// CanReset
        /// </summary>
        /// <returns></returns>
        public bool CanReset()
        {
            // CanReset throws in Construct mode rather than returning false.
            if (this.DocOperationMode == OperationMode.Construct)
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100902, "Not call can reset during construct mode");
            }

            if (this.UseMVODefault)
            {
                return false;
            }

            if (this.IsVirtualOrRadioSpecific)
            {
                return false;
            }

            if (this.Value == null)
            {
                if (this.Default != null)
                {
                    return true;
                }

                return false;
            }

            if (this.Default == null)
            {
                return false;
            }

            // Values are compared as strings, so types whose ToString matches count as equal.
            if (this.Default.ToString() == this.Value.ToString())
            {
                return false;
            }

            // KeyField/Type/PassiveValueSetter is per CP configuration, we don't set those field automatically
            if (this.IsKeyField || this.IsTypeField || this.ConPassiveValueSetter != null)
            {
                if (this.Editable)
                {
                    return true;
                }

                return false;
            }

            if (!this.IsResettable)
            {
                return false;
            }

            // each field has its own modify behavior
            return true;
        }
        #endregion

        #region Validation

        public bool CheckIfValueEqualDefaultValue()
        {
            // Two nulls count as equal, and a single null is unequal. Otherwise the ToString forms
            // are compared.
            if (this.Value == null)
            {
                if (this.Default != null)
                {
                    return false;
                }

                return true;
            }
            else
            {
                if (this.Default == null)
                {
                    if (this.Value != null)
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    if (this.Default.ToString() == this.Value.ToString())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public string GetDebugValueData()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "  Product Line [{0}], Field [{1}]   Cur Value: [{2}]  Default: [{3}] TieredOut: [{4}], FamilyTieredOut[{5}]", 
                this.Document.ProductLine, this.URIName(), this.Value, this.Default, this.TieredOut, (this.ResideProductFamily & this.Document.ProductLine) == ProductFamily.None);
        }

        /// <summary>
        /// Accept
        /// </summary>
        /// <param name="v"></param>
        public override void Accept(Visitor v)
        {
            v.VisitField(this);
        }

        /// <summary>
        /// AcceptFromLeaf2Top
        /// </summary>
        /// <param name="v"></param>
        public override void AcceptFromLeaf2Top(Visitor v)
        {
            v.VisitField(this);
            (this.Parent as BLNode).AcceptFromLeaf2Top(v);
        }

        #endregion

        #region IField Interface

        /// <summary>
        /// PropertyExist
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool PropertyExist(string key)
        {
            return (BLField<T>.GetLowestPublicProperty(this.GetType(), key, true) != null);
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <typeparam name="V"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public V GetValue<V>(String key)
        {
            return (V)GetValue(key);
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object GetValue(String key)
        {
            PropertyInfo pi = BLField<T>.GetLowestPublicProperty(this.GetType(), key, true);
            return pi.GetValue(this, null);
        }

        /// <summary>
        /// set property of field
        /// </summary>
        /// <typeparam name="V"></typeparam>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void SetValue<V>(String key, V val)
        {
            PropertyInfo pi = BLField<T>.GetLowestPublicProperty(this.GetType(), key, false);
            // The exact types must match, so a subtype or an int passed for a long throws.
            if (typeof(V) != pi.PropertyType)
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100201, "SetValue: value type is not match");
            }

            pi.SetValue(this, val, null);
        }

        /// <summary>
        /// set property of field
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public void SetValue(String key, object val)
        {
            try
            {
                // A missing property makes pi null, and the resulting exception, like a failed
                // conversion, is wrapped in CSE100201.
                var pi = BLField<T>.GetLowestPublicProperty(this.GetType(), key, false);

                // A null val also throws here and is wrapped the same way.
                if (val.GetType() != pi.PropertyType)
                {
                    val = Convert.ChangeType(val, pi.PropertyType, CultureInfo.InvariantCulture);
                }

                pi.SetValue(this, val, null);
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100201, ex);
            }
        }

        /// <summary>
        /// GetFieldValue
        /// </summary>
        /// <returns></returns>
        public object GetFieldValue()
        {
            return this.Value;
        }

        /// <summary>
        /// GetFieldInternalValue
        /// </summary>
        /// <returns></returns>
        public object GetFieldInternalValue()
        {
            return this.InternalValue;
        }
        /// <summary>
        /// SetFieldInternalValue
        /// </summary>
        /// <param name="val"></param>
        public void SetFieldInternalValue(object val)
        {
            // A null val throws NullReferenceException. A non-convertible type throws from
            // Convert.ChangeType.
            if (typeof(T) != val.GetType())
            {
                val = Convert.ChangeType(val, typeof(T), CultureInfo.InvariantCulture);
            }

            this.InternalValue = (T)val;
        }

        /// <summary>
        /// Makes the default the stored value, with no undo step and no constraint run; records
        /// being added get their defaults this way.
        /// </summary>
        public void ResetValueToDefaultInternal()
        {
            this.InternalValue = this.Default;
        }

        /// <summary>
        /// SetFieldValue
        /// </summary>
        /// <param name="val"></param>
        public void SetFieldValue(object val)
        {
            if (typeof(T) != val.GetType())
            {
                val = Convert.ChangeType(val, typeof(T), CultureInfo.InvariantCulture);
            }
            this.Value = (T)val;
        }

        #endregion

        /// <summary>
        /// return child of this field, always be an empty array
        /// </summary>
        public override INode[] Children
        {
            get
            {
                // A new empty array is returned on each call.
                return new INode[0];
            }
        }

        /// <summary>
        /// Get child from field, always throw exception
        /// </summary>
        /// <param name="name">name of child</param>
        public override INode GetChild(string name)
        {
            throw new LegacyCommonException(CommonErrorCode.CSE100200, "field can't have child");
        }

        public override TNode GetChildNotNull<TNode>(string name)
        {
            throw new LegacyCommonException(CommonErrorCode.CSE100200, "field can't have child");
        }

        /// <summary>
        ///  whether child of this node
        /// </summary>
        /// <param name="name">name of child</param>
        /// <returns>If have child, return true; otherwise return false</returns>
        public override bool IsExistingChild(string name)
        {
            return false;
        }

        /// <summary>
        /// ComparablePropertyInfo
        /// </summary>
        /// <returns></returns>
        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            IDictionary<string, object> property = base.ComparablePropertyInfo();
            property.Add("Applicable", Applicable);
            property.Add("Editable", Editable);
            property.Add("Visible", Visible);
            property.Add("StrValue", this.StrValueCultureInsensitive);
            return property;
        }

        [DataMember]
        private T _internalValue { get; set; }

        // tempary add this flag to fix interlocking depdency which means changed value chane again, then always valueChanged flag is true.
        [NonSerialized]
        private bool _hasSetValue;

        internal T InternalValue
        {
            get
            {
                return this._internalValue;
            }

            set 
            {
                // ValueChanged is raised only after the first assignment. The initial load
                // therefore never marks the field as changed, and assigning an equal value clears
                // the flag.
                this.ValueChanged = this._hasSetValue && (this._internalValue == null || !this._internalValue.Equals(value));

                this._internalValue = value;
                // This flag is NonSerialized, so after deserialization it is false and the next
                // assignment again does not count as a change.
                this._hasSetValue = true;
            }
        }

        /// <summary>
        /// GetLowestPublicProperty
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="isGet"></param>
        /// <returns></returns>
        internal static PropertyInfo GetLowestPublicProperty(Type type, string name, bool isGet)
        {
            while (type != null)
            {
                // The search climbs from the runtime type toward its bases. A derived property
                // that lacks the needed accessor is skipped in favour of a base one with the same
                // name.
                PropertyInfo pi = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (pi != null)
                {
                    if ((isGet && pi.CanRead) || (!isGet && pi.CanWrite))
                    {
                        return pi;
                    }
                }

                type = type.BaseType;
            }

            return null;
        }

        internal override void Reset2InitStatus()
        {
            this.ClearDependency();
        }

        /// <summary>
        /// CheckAndAddDependency
        /// </summary>
        protected void CheckAndAddDependency()
        {
            // ConsCheckingCh maybe need clear it in environment setup
            //  Here we only collect the Constraint's dependency
            // * When do the inner logic(Human Checking), it is possible the logic pick up the constraint result,  It is not correct, we should avoid those behavior in future
            // * We decided not to check if high level logic check lower  level's result in v2, or we impact too much existing constraint
            // * We prefer we warn application developer to not check in future, to forbid people read constraint status in logic base code
            // * It certainly is not resolve how to distinguish logic pick up the constraint result and called the Field.Value function
            if (this.IsNodesValidatingOngoing && (false == this.IsDisableDepReg)
                 && (this != this.CurrentValidatingObj))
            {
                // A field is never registered as its own dependency. Registration also stops while
                // dependency registration is disabled.
                this.AddDependency(this.CurrentValidatingObj);
                ConstraintManager consManager = this.ConManager;
                consManager.ConsChecking.CheckIfDependsSetCorrect(consManager.checkNode, this, ConsCheckType.Field, consManager.LastConsMethodInfo, consManager.LastConsMethodInfoCheckProperty);
            }

            // Refresh dependencies are recorded in both directions, between this field and the
            // validating node and the current trigger node.
            if (this.IsNodesValidatingOngoing)
            {
                this.AddRefreshDependency(this.CurrentValidatingObj.Name);
                ConstraintManager consManager = this.ConManager;
                if (consManager.CurTriggerNode is BLNode)
                {
                    (consManager.CurTriggerNode as BLNode).AddRefreshDependency(this.Name);
                }
            }
        }

        /// <summary>
        /// Dispose(bool disposing)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// IsDifferent
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsDifferentValue(T value)
        {
            // This method compares against the stored value and does not go through Value. That
            // keeps masks, MVO defaults and dependency registration out of the no-op check.
            if (this.InternalValue == null)
            {
                // if not same, return true
                return value != null;
            }

            if (this.InternalValue.Equals(value))
            {
                return false;
            }

            // if not same, return true
            return this.InternalValue.CompareTo(value) != 0;
        }

        public bool EditableOrignial
        {
            get
            {
                return this._blFieldInternal._Editable;
            }
        }

        /// <summary>
        /// Editable
        /// </summary>
        public bool Editable
        {
            get
            {
                if (this.IsVirtualOrRadioSpecific)
                {
                    return false;
                }

                IReadOnlyList<ConsMethodInfo> cons = this.ConEditable;
                if (cons.Count > 0)
                {
                    bool isCheckResult = true;
                    if (this.CallConstraintSetPerAndRelationship(
                                cons, "Editable",
                                ref isCheckResult, ConstraintLevel.Change))
                    {
                        return isCheckResult;
                    }
                }

                return this._blFieldInternal._Editable;
            }

            set
            {
                this._blFieldInternal._Editable = value;
            }
        }

        /// <summary>
        /// ExpanderName
        /// </summary>
        public string ExpanderName
        {
            get
            {
                return this._blFieldInternal._ExpanderName;
            }

            set
            {
                this._blFieldInternal._ExpanderName = value;
            }
        }

        #region "Constraint"

        #region " Constraint to inital"
        /// <summary>
        /// ConPassiveValueSetter
        /// </summary>
        [Constraint("PassiveValueSetter")]
        public ConsMethodInfo ConPassiveValueSetter
        {
            get
            {
                return this.RetrieveSingleConsMethodInfo("PassiveValueSetter");
            }
        }

        /// <summary>
        /// ConWeakTypeTieredOut
        /// </summary>
        [Constraint("WeakTypeTieredOut")]
        public ConsMethodInfo ConWeakTypeTieredOut
        {
            get
            {
                return this.RetrieveSingleConsMethodInfo("WeakTypeTieredOut");
            }
        }

        /// <summary>
        /// ConDefaultValue
        /// </summary>
        [Constraint("Default")]
        public ConsMethodInfo ConDefaultValue
        {
            get
            {
                return this.RetrieveSingleConsMethodInfo("Default");
            }
        }

        /// <summary>
        /// ConValueMask
        /// </summary>
        [Constraint("ValueMask")]
        public ConsMethodInfo ConValueMask
        {
            get
            {
                return this.RetrieveSingleConsMethodInfo("ValueMask");
            }
        }

        /// <summary>
        /// ConValueConvertBack
        /// </summary>
        [Constraint("ValueConverterToSetValue")]
        public ConsMethodInfo ConValueConvertBack
        {
            get
            {
                return this.RetrieveSingleConsMethodInfo("ValueConverterToSetValue");
            }
        }

        /// <summary>
        /// ConEditable
        /// </summary>
        [Constraint("Editable")]
        public IReadOnlyList<ConsMethodInfo> ConEditable
        {
            get
            {
                return this.RetrieveMulitpleConsMethodInfo("Editable");
            }
        }

        /// <summary>
        /// ConPreCheck4SetValue
        /// </summary>
        [Constraint("PreCheck4SetValue")]
        public IReadOnlyList<ConsMethodInfo> ConPreCheck4SetValue
        {
            get
            {
                return this.RetrieveMulitpleConsMethodInfo("PreCheck4SetValue");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// ForceValueInRange
        /// </summary>
        public bool ForceValueInRange
        {
            get
            {
                return this._blFieldInternal._forceValueInRange;
            }

            set
            {
                this._blFieldInternal._forceValueInRange = value;
            }
        }

        /// <summary>
        /// whether field is key field (those field which define radio feature type)
        /// </summary>
        public bool IsKeyField
        {
            get
            {
                return this._blFieldInternal._isKeyField || this.IsLimitedKeyField;
            }
            set
            {
                this._blFieldInternal._isKeyField = value;
            }
        }

        /// <summary>
        /// whether field is type field (weak type or switch based type)
        /// </summary>
        public bool IsTypeField
        {
            get
            {
                if (this.RecSet.IsWeakTypeTable)
                {
                    if (string.Equals(this.RecSet.WeakTypeFieldName, this.Name, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }
                else if (this.RecSet.IsPerFixedTypeTable)
                {
                    if (string.Equals(this.RecSet.FixedTypeTableFieldName, this.Name, StringComparison.Ordinal))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// whether field is default field for key field
        /// </summary>
        public bool IsValueKeyFieldDefault
        {
            get
            {
                return this._blFieldInternal._isKeyFieldDefault;
            }
        }

        /// <summary>
        /// whether this field is a limited KeyField. When it's set, this key field
        /// will not activate Radio Specific mechanisem, when its value changing.
        /// </summary>
        public bool IsLimitedKeyField
        {
            get
            {
                return this._blFieldInternal._IsLimitedKeyField;
            }

            set
            {
                this._blFieldInternal._IsLimitedKeyField = value;
            }
        }

        public bool IsPossbileMVODynamic
        {
            get
            {
                return this._blFieldInternal._IsPossbileMVODynamic;
            }

            set
            {
                this._blFieldInternal._IsPossbileMVODynamic = value;
            }
        }

        public Dictionary<int, List<string>> PossbileFPSDefaultValue
        {
            get
            {
                return this._blFieldInternal._PossbileFPSDefaultValue;
            }

            set
            {
                this._blFieldInternal._PossbileFPSDefaultValue = value;
            }
        }

        /// <summary>
        /// whether this field should be set back to default value if it is tiered out
        /// Only used for MMI radio specific
        /// </summary>
        public bool IsDefaultSensitiveIfTieredOut
        {
            get
            {
                return this._blFieldInternal._IsDefaultSensitiveIfTiredOut;
            }

            set
            {
                this._blFieldInternal._IsDefaultSensitiveIfTiredOut = value;
            }
        }

        /// <summary>
        /// Construction Rules:
        /// 14.1.9  Common_BC2025 Dynamic MVO field shall not be subjected to CP Editor element change during construction mode 
        /// </summary>
        public bool IsMVODynamic
        {
            get
            {
                return this._blFieldInternal._IsMVODynamic;
            }

            set
            {
                this._blFieldInternal._IsMVODynamic = value;
            }
        }

        /// <summary>
        /// Construction Rules:
        /// 14.1.20 Common_BC2026 Dynamic MVO field shall not be subjected to CP Editor element change during construction mode 
        /// </summary>
        public bool IsForceMVODynamic
        {
            get
            {
                return this._blFieldInternal._IsForceMVODynamic;
            }

            set
            {
                this._blFieldInternal._IsForceMVODynamic = value;
            }
        }

        /// <summary>
        /// whether field is NON CPS programmable field
        /// </summary>
        public bool IsNonCPSField
        {
            get
            {
                return this._blFieldInternal._IsNonCPSField;
            }

            set
            {
                this._blFieldInternal._IsNonCPSField = value;
            }
        }

        /// <summary>
        /// whether field is NON CPS programmable field if tieredout
        /// </summary>
        public bool IsNonCPSFieldIfTieredOut
        {
            get
            {
                return this._blFieldInternal._IsNonCPSFieldIfTieredOut;
            }

            set
            {
                this._blFieldInternal._IsNonCPSFieldIfTieredOut = value;
            }
        }

        /// <summary>
        /// whether the value of the field is its default value
        /// </summary>
        public bool CurValueIsDefaultValue
        {
            get
            {
                // This is true only during a "Valid" constraint check. In any other context it is
                // false, whatever the value is.
                return this.ConManager.LastConsMethodInfoCheckProperty == "Valid" && this.CheckIfValueEqualDefaultValue();
            }
        }

        public List<string> PossibleMVODefaultValueList
        {
            get
            {
                return this._blFieldInternal._PossibleMVODefaultValueList;
            }

            set
            {
                this._blFieldInternal._PossibleMVODefaultValueList = value;
            }
        }

        public bool IsAskProtected
        {
            get
            {
                return this._blFieldInternal._AskProtected;
            }
            set 
            { 
                this._blFieldInternal._AskProtected = value;
            }
        }

        public DefaultDynProperty DefaultDynProperty
        {
            get
            {
                return this._blFieldInternal._defaultDynProperty;
            }
            set
            {
                this._blFieldInternal._defaultDynProperty = value;
            }
        }

        public bool CopyProtected
        {
            get
            {
                return this._blFieldInternal._CopyProtected;
            }
            set
            {
                this._blFieldInternal._CopyProtected = value;
            }
        }

        /// <summary>
        /// debug info left .
        /// </summary>
        public IList<string> TmpLog
        {
            get
            {
                // An empty log reads as null, so callers must test for null rather than for an
                // empty list.
                if ((this._blFieldInternal.tmpLogList == null) || (this._blFieldInternal.tmpLogList.Count == 0))
                {
                    return null;
                }

                return this._blFieldInternal.tmpLogList;
            }
        }

        /// <summary>
        /// !thread safe 
        /// </summary>
        public ProductFamily PackUsedProductFamily
        {
            get
            {
                return this._blFieldInternal._packUsedProductFamily;
            }

            set
            {
                this._blFieldInternal._packUsedProductFamily = value;
            }
        }

        /// <summary>
        /// add log in field tmp value
        /// </summary>
        /// <param name="log"></param>
        [Conditional("DEBUG")]
        public void AddToTempLog(string log)
        {
            IList<string> logList = null;

            if (this._blFieldInternal.tmpLogList == null)
            {
                this._blFieldInternal.tmpLogList = new List<string>();
            }

            logList = this._blFieldInternal.tmpLogList;
            // Duplicate entries are ignored. The Conditional attribute removes calls when DEBUG is
            // not defined.
            if (logList.Contains(log))
            {
                return;
            }

            logList.Add(log);
        }

        /// <summary>
        /// CP (Codeplug) Value
        /// </summary>
        public object CPValue
        {
            get
            {
                BLField<T>.CheckIfAllowToAccessCPValueProperty(this);
                return this.cpData;
            }

            set
            {
                BLField<T>.CheckIfAllowToAccessCPValueProperty(this);

                this.cpData = BLField<T>.ConvertCpValue(value, this.cpData);
            }
        }

        /// <summary>
        /// CheckIfAllowToAccessCPValueProperty
        /// </summary>
        /// <param name="blNode"></param>
        private static void CheckIfAllowToAccessCPValueProperty(BLNode blNode)
        {
            // CP values may not be read or written while validation is running, because
            // constraints have to work on field values only.
            if (blNode.IsNodesValidatingOngoing)
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100803, string.Format(CultureInfo.InvariantCulture, "[ConsChecking- BC2004] Access CP Value in Constraint should not be allowed. {0}", blNode.FullPath));
            }
        }

        /// <summary>
        /// Convert value type to legacy type. (may be a type of database field or mds legacy data).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object ConvertNumber(object value, Type legacyType)
        {
            if (legacyType == typeof(Byte))
            {
                return Convert.ToByte(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(SByte))
            {
                return Convert.ToSByte(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(Int16))
            {
                return Convert.ToInt16(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(UInt16))
            {
                return Convert.ToUInt16(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(Int32))
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(UInt32))
            {
                return Convert.ToUInt32(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(UInt64))
            {
                return Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }
            else if (legacyType == typeof(Int64))
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            else
            {
                return Convert.ChangeType(value, legacyType, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// CopyArray
        /// </summary>
        /// <param name="destArray"></param>
        /// <param name="sourceArray"></param>
        private static void CopyArray(byte[] destArray, byte[] sourceArray)
        {
            // An empty source leaves the destination untouched, which also avoids the modulo by
            // zero below.
            if (sourceArray.Length == 0)
            {
                return;
            }

            if (destArray.Length > sourceArray.Length)
            {
                // A destination whose length is an exact multiple of the source is filled by
                // repeating the source: source {1,2} into a 6-byte destination gives
                // {1,2,1,2,1,2}. Otherwise only the first source-length bytes are copied and the
                // rest keep their earlier contents.
                if (destArray.Length % sourceArray.Length == 0)
                {
                    for (int i = 0; i < destArray.Length; ++i)
                    {
                        destArray[i] = sourceArray[i % sourceArray.Length];
                    }

                    return;
                }
                
                Array.Copy(sourceArray, 0, destArray, 0, sourceArray.Length);
            }
            else
            {
                // When the destination is no longer than the source, the low-order tail of the
                // source is kept: a 2-byte destination and a 4-byte source {1,2,3,4} gives {3,4}.
                Array.Copy(sourceArray, sourceArray.Length - destArray.Length, destArray, 0, destArray.Length);
            }
        }

        /// <summary>
        /// ConvertBoolStr
        /// </summary>
        /// <param name="strVal"></param>
        /// <returns></returns>
        private static bool ConvertBoolStr(string strVal)
        {
            bool boolValue;
            if (Boolean.TryParse(strVal, out boolValue))
            {
                return boolValue;
            }

            // A string that is not "true" or "false" must parse as an invariant Int32. Any
            // non-zero number counts as true, so "2" is true, and non-numeric text throws
            // FormatException.
            return Int32.Parse(strVal, CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>
        /// Convert the codeplug value to legacy codeplug type.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="legacyCpValue"></param>
        /// <returns></returns>
        private static object ConvertCpValue(object value, object legacyCpValue)
        {
            if (value == null)
            {
                return null;
            }

            // With no legacy value yet, the incoming value is stored as given. Its type then
            // becomes the legacy type for later assignments.
            if (legacyCpValue == null)
            {
                return value;
            }

            if (ReferenceEquals(value, legacyCpValue))
            {
                return legacyCpValue;
            }

            if (value.Equals(legacyCpValue))
            {
                return legacyCpValue;
            }

            byte[] valueArray = value as byte[];
            Type legacyType = legacyCpValue.GetType();
            Type newType = value.GetType();
            byte[] legacyCpBin = legacyCpValue as byte[];
            if (legacyType == newType)
            {
                // When both values are byte arrays, the copy starts from a clone of the legacy
                // array. This keeps the stored array's length, and CopyArray then fits or repeats
                // the new bytes into it.
                if (newType == typeof(byte[]))
                {
                    byte[] newCodeplug = (byte[])legacyCpBin.Clone();
                    CopyArray(newCodeplug, valueArray);
                    return newCodeplug;
                }
                else
                {
                    return value;
                }
            }

            if (legacyType == typeof(bool))
            {
                if (newType == typeof(string))
                {
                    return ConvertBoolStr(value.ToString());
                }
                else if (newType == typeof(byte[]))
                {
                    // A byte array counts as true if any of its bytes is non-zero. An empty array
                    // is false.
                    foreach (byte digit in valueArray)
                    {
                        if (digit != 0)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                else
                {
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
                }
            }

            if (legacyType == typeof(string))
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100904, "do not know how to conert CP Value: legacyType == typeof(string)");
            }

            // A byte[] legacy value is written in place and the same array instance is returned.
            // An empty array stays as it is, because there is no byte to write to.
            if (legacyType == typeof(byte[]))
            {
                // DataCvt didn't touch the byte[] len.
                if (legacyCpBin.Length == 0)
                {
                    return legacyCpBin;
                }

                if (newType == typeof(bool))
                {
                    if ((bool)value)
                    {
                        // A bool goes into the last byte only. The leading bytes keep their
                        // earlier contents.
                        legacyCpBin[legacyCpBin.Length - 1] = 1;
                    }
                    else
                    {
                        legacyCpBin[legacyCpBin.Length - 1] = 0;
                    }
                }
                else if (newType == typeof(string))
                {
                    throw new LegacyCommonException(CommonErrorCode.CSE100904, "do not know how to conert CP Value: newType == typeof(string)");
                }
                else
                {
                    DataCvt clsDataCvt = new DataCvt();
                    clsDataCvt.ConvertNum2ByteArray(value, legacyCpBin);
                }

                return legacyCpBin;
            }

            // Non-primitive legacy types, apart from byte[] and string, are replaced by the new
            // value without conversion.
            if (Type.GetTypeCode(legacyType) == TypeCode.Object)
            {
                return value;
            }

            if (newType == typeof(bool))
            {
                return ConvertNumber((byte)((bool)value ? 1 : 0), legacyType);
            }

            if (newType == typeof(string))
            {
                return Convert.ChangeType(value, legacyType, CultureInfo.InvariantCulture);
            }

            if (newType == typeof(byte[]))
            {
                DataCvt clsDataCvt = new DataCvt();
                return clsDataCvt.ConvertByteArray2Num(valueArray, legacyType);
            }

            if (Type.GetTypeCode(newType) == TypeCode.Object)
            {
                return value;
            }

            // Only numeric-to-numeric conversions reach this point. Convert throws
            // OverflowException when the value does not fit, for example 300 into Byte.
            return ConvertNumber(value, legacyType);
        }

        /// <summary>
        /// Gets a value indicating whether current value is its initial value.
        /// </summary>
        public bool IsCurValueIsDefaultValue
        {
            get
            {
                // N.B. since here get the value, automatically the dependency is established.
                // - this is allowed by design.
                if (this.UseMVODefault)
                {
                    return true;
                }

                return this.CheckIfValueEqualDefaultValue();
            }
        }

        /// <summary>
        /// Gets a value indicating whether current field can be editable.
        /// </summary>
        public bool UIEditable
        {
            get
            {
                // merged from BC20, proably not a good place
                this._documentHelper.CheckIfLockByOthers();
                if (this._documentHelper.IsLocked)
                {
                    return false;
                }

                if (this.IsVirtualOrRadioSpecific)
                {
                    return false;
                }

                if (this.Applicable)
                {
                    if (this.Editable)
                    {
                        return true;
                    }
                    else
                    {
                        // valid == true => RO in FS1, but in CP2K, Valid == True => RW, so shall
                        //    not get the value: !this.Valid
                        // A.22 reported bug: FS 1.10.x, key / type field valid sometimes can be false
                        //       it will get inconsistent with F/S 1.1.0 (XPS)
                        if (!this.UIValid &&
                            this.UIVisible &&
                            this.EditableOrignial &&
                            !this.IsKeyField &&
                            !this.IsTypeField &&
                            null == this.ConPassiveValueSetter
                            )
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// IsTieredOutAndTieredOutDefaultValueSensitive
        /// </summary>
        /// <returns></returns>
        public bool IsTieredOutAndTieredOutDefaultValueSensitive()
        {
            if (!this.IsDefaultSensitiveIfTieredOut)
            {
                return false;
            }

            if (!this.Document.IsCurConfiguationWiMVO)
            {
                return false;
            }

            if (this.IsNotCPSProgrammableField())
            {
                return false;
            }

            if (!this.TieredOut && (false == PropertyUtility.GetTieredOutPropertyFromRecSet(this)))
            {
                return false;
            }

            if (this.IsVirtual)
            {
                return false;
            }

            // Reference fields are checked only when their current default is a prepend value.
            if ((this is IRefField) && !(this as IRefField).IsCurDefaultValuePrependValue())
            {
                return false;
            }

            if (this is IStrField)
            {
                // Only need to check if the value is different with default value in String fields.
                // Invisible string fields don't need to check.
                if (!(this as IStrField).IsIPAddrField)
                {
                    return false;
                }

                // SW 6446，6447 key field no need checking
                if ((this as IStrField).IsKeyField)
                {
                    return false;
                }
            }

            return true;
        }

        public bool IsFPSPossibleDefaultValue()
        {
            if (this.PossbileFPSDefaultValue == null || this.PossbileFPSDefaultValue.Count == 0)
            {
                return false;
            }

            // compare record number+1 and FPS index
            int recordNumber = (this.Parent as IRecord).RecNum + 1;
            if (this.PossbileFPSDefaultValue.ContainsKey(recordNumber))
            {
                return this.CheckSourceIsInTarget(this.PossbileFPSDefaultValue[recordNumber], this.StrValueCultureInsensitive);
            }
            else if (this.PossbileFPSDefaultValue.ContainsKey(-1))
            {
                return this.CheckSourceIsInTarget(this.PossbileFPSDefaultValue[-1], this.StrValueCultureInsensitive);
            }
            else
            {
                return false;
            }
        }

        private bool CheckSourceIsInTarget(List<string> target, string source)
        {
            if (this is BLDecimalField)
            {
                // convert to decimal and compare
                bool isDesEqualSrc = false;
                foreach (string defStr in target)
                {
                    // Decimal fields compare numerically, so "1.50" matches "1.5". Other types
                    // compare strings ordinally.
                    isDesEqualSrc = (decimal.Compare(defStr.TryParseEx<decimal>(this.FullName), source.TryParseEx<decimal>(this.FullName)) == 0) ? true : false;
                    if (isDesEqualSrc)
                    {
                        break;
                    }
                }

                return isDesEqualSrc;
            }
            else
            {
                bool isDesEqualSrc = false;
                foreach (string defStr in target)
                {
                    isDesEqualSrc = string.Equals(defStr, source, StringComparison.Ordinal) ? true : false;
                    if (isDesEqualSrc)
                    {
                        break;
                    }
                }

                return isDesEqualSrc;
            }
        }

        public bool CheckDefaultValueHandlingIfTieredOut()
        {
            string originalUsers = string.Format(CultureInfo.InvariantCulture, "Field: [{0}]  Value: [{1}]  Default: [{2}]", this.FullName, this.Value, this.DefaultOriginal);

            // If this returns false, the field is marked invalid. The error code depends on
            // whether the field's product family matches the document's product line, and the
            // failure is logged.
            if (this.IsRadioSpecific || this.IsCurValueIsDefaultValue || this.IsFPSPossibleDefaultValue())
            {
                return true;
            }
            
            string preEnum;
            if ((this.ResideProductFamily & this.Document.ProductLine) != ProductFamily.None)
            {
                this.SetInvalidErrorInternal(CPSErrorCodes.CPSIG700101100, null);
                preEnum = CPSErrorCodes.CPSIG700101100.ToString();
            }
            else
            {
                this.SetInvalidErrorInternal(CPSErrorCodes.CPSIG700101101, null);
                preEnum = CPSErrorCodes.CPSIG700101101.ToString();
            }

            BlLogManager.GetLogger("Core_Logger").Error(preEnum, originalUsers);
            return false;
        }

        /// <summary>
        /// UIValid
        /// </summary>
        public override bool UIValid
        {
            get
            {
                if (this.IsRadioSpecific && !this.Document.IsCurConfiguationWiMVO)
                {
                    return true;
                }

                // !this.Valid --> Not Valid, get the raw invalid error etc for displayd in debug window
                // !this.IsMigratedPBAUsed) --> the current is not PBA selection, show valid field, 
                //     e.g. co2 uhf3 display not actual Frequency;
                // this.Document.DocMode == CommonConstraints.DocMode.ConstructAssessment
                //     && !this.IsInheritedPBAUsed az fs4 2.5 migration, e.g. CH1 = TYPE5,
                //     while ch6 = CH5,  it will fail in construction mode, while not assessment field validation 
                if (this.IsNotCPSProgrammableField())
                {
                    return true;
                }

                // Partially Configuration CSCN1892 
                if (!this.IsPackPBAUsed)
                {
                    return true;
                }

                bool valid = this.Valid;
                // For an invalid field that is unused by the current document, or in Construct
                // mode without inherited PBA, the editor still shows it as valid.
                if (!valid)
                {
                    if (!this.IsCurDocumentUsed)
                    {
                        return true;
                    }
                    else if (this.Document.DocMode == DocMode.Construct
                             && !this.IsInheritedPBAUsed)
                    {
                        return true;
                    }
                }

                // The tiered-out default check overrides plain validity. A tiered-out field that
                // differs from an accepted default is shown as invalid even when Valid is true.
                if (this.Document.IsCurConfiguationWiMVO && this.IsTieredOutAndTieredOutDefaultValueSensitive())
                {
                    if (this.CheckDefaultValueHandlingIfTieredOut())
                    {
                        return true;
                    }

                    // The pending invalid error becomes the UI error and is cleared, so it is
                    // reported once.
                    this._uiInvalidError = this._tempInvalidError;
                    this._tempInvalidError = null;
                    
                    
                    // NOTE: 我们需要从外部IPC EntityModel 得到该字段的UI不合法原因，以帮助我们的UI展示该原因给用户。
                    return false;
                }
                else
                {
                    this._uiInvalidError = null;

                    // to avoid user click valid item doesn't get the real error log due to we continuing do the
                    // following job.
                    this._documentHelper.CheckIfLockByOthers();

                    if (valid)
                    {
                        return true;
                    }

                    // 随后将evalute NON intuitive UI invalid reason
                    if (this.Applicable)
                    {
                        // An invalid field is flagged in the UI only when it is applicable.
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Value: set and get value of current field.
        /// Note:!! the value is ture value in binary. This value will be different with the translated value showed in UI. So currently, this value will NOT be exported to FSS file for remote client
        /// </summary>
        public T Value
        {
            get
            {
                // Reading Value registers this field as a dependency of the object being
                // validated. A plain read inside a constraint therefore creates a dependency.
                this.CheckIfAllowToAccessValue();
                this.CheckAndAddDependency();

                // N.B: this block is copied from UseMVO Override value
                if (this.UseMVODefault)
                {
                    // It is possible that:
                    // 1. Construction rule = false due to MVE Default value is not legal value defined 
                    // 2. it forces developers to add tiered out constraint for those field with mvo
                    // 3. Not much sense to check the rule in UIDefault, we will not block those case anymore
                    return this.Default;
                }

                ConsMethodInfo consMethodInfo = this.ConValueMask;

                if (consMethodInfo != null)
                {
                    ConstraintManager consManager = this.ConManager;
                    consManager.ConsChecking.CheckIfAllowToAccessValueOfValueMaskField(this, consManager.LastConsMethodInfo);
                    // The mask constraint starts from Default, not from the stored value. Any
                    // value it does not overwrite is reported as the default.
                    T maskValue = this.Default;
                    this.CallConstraint<T>(consMethodInfo, "ValueMask", ref maskValue, ConstraintLevel.Change);

                    return maskValue;
                }

                return this.InternalValue;
            }

            set
            {
                ConstraintManager consManager = this.ConManager;
                IConsChecking consCheckingCh = this.ConManager.ConsChecking;

                consCheckingCh.CheckIfAllowToChangeFieldsValueByElementChecking(this);
                // The extra permission check applies only to writes made while validation is
                // running.
                if (this.IsNodesValidatingOngoing)
                {
                    consCheckingCh.CheckIfAllowToChangeValue(this, consManager.checkNode, consManager.LastConsMethodInfo, consManager.LastConsMethodInfoCheckProperty);
                }

                this.ActionSetFieldValue(value, false);
            }
        }

        /// <summary>
        /// only here have callback to constraint
        /// </summary>
        /// <param name="val"></param>
        public virtual void ForceSetValue(T val)
        {
            this.ActionSetFieldValue(val, true);

            return;
        }

        /// <summary>
        /// CheckIfAllowToAccessValue
        /// </summary>
        private void CheckIfAllowToAccessValue()
        {
            ConstraintManager consManager = this.ConManager;
            IConsChecking consCheckingCh = this.ConManager.ConsChecking;
            consCheckingCh.CheckIfAllowToAccessFieldsValueByElementChecking(this);
            consCheckingCh.LogAccessValue(this);

            if (consManager.LastConsMethodInfo != null)
            {
                if (this.UseMVODefault && ((IBLDocument)this._documentHelper).IsCurConfiguationWiMVO == false)
                {
                    consManager.FlagConsLogicAccessMVODefaultFields = true;
                }
                consCheckingCh.CheckIfAllowToAccessValue(this, consManager.checkNode, consManager.LastConsMethodInfo, consManager.LastConsMethodInfoCheckProperty);
            }
        }

        /// <summary>
        /// RegisterForChangeInternal: Common_BC1505
        /// </summary>
        public override void RegisterForChangeInternal()
        {
            this.CheckIfAllowToAccessValue();
            this.CheckAndAddDependency();
        }

        /// <summary>
        /// Checkers which should check in SetValue after lock success, but not in PreChecks.
        /// </summary>
        /// <returns></returns>
        private bool DoPreCheckUponSetupDepMode()
        {
            // Under validate-only mode, a validation in progress may change only virtual or
            // radio-specific fields. Every other set is rejected.
            if (this.IsNodesValidatingOngoing
                && this.ConManager.ConsValidationMode.HasFlag(ValidationMode.ValidateOnly)
                && !this.IsVirtualOrRadioSpecific)
            {
                // _BC1292 in FS1, the rule is: 
                // validate only, shall not change all non-virtual fields, which shall only change by value converter
                // = (fieldBC1292)=> { _validatingNodeSet.Contains(fieldBC1292.GetSsValue().PBAId) == false} 
                //       || fieldBC1292.SsValue.PBAId = 0}
                return false;
            }

            return true;
        }

        private bool DoPrecheckUponResEditRule()
        {
            // Restricted Edit Mode Rule
            //  Allow logic behind constraint change, and construction rules enforcement on customized file generation
            //  e.g. SW17432
            if (this.IsNodesValidatingOngoing || this._documentHelper.CheckIfSatisfyRestrictedEditRule(this))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One entry always call twice,
        /// use constructMode and setupDepMode 
        /// </summary>
        /// <param name="val"></param>
        private void ActionSetFieldValue(T value, bool skipPreCheck)
        {
            // 1- in edit mode and RestrictedEditRule no
            // 2- value is not different call from pre-check
            // 3- pre-check always get respective validation
            if (!this.DoPrecheckUponResEditRule())
            {
                return;
            }
            // A set to the current stored value returns before locking. No undo command,
            // dependency trigger or constraint run is produced.
            if (!this.IsDifferentValue(value))
            {
                return;
            }

            try
            {
                // Unlock in the finally block pairs with this Lock on every return path, including
                // the early precheck rejections.
                this._documentHelper.Lock();

                if (!this.DoInternalPreCheck(ref value))
                {
                    return;
                }

                // Constraint prechecks and the convert-back are skipped while validation runs and
                // for forced sets. ForceSetValue therefore bypasses only these two steps, not the
                // internal precheck.
                if (!this.IsNodesValidatingOngoing && !skipPreCheck)
                {
                    if (!this.DoPreCheckByCons(value))
                    {
                        return;
                    }

                    // Conversion runs after the precheck. The precheck therefore judges the user's
                    // value, not the converted one.
                    this.DoValueConverterBackToSetValueIfNeed(ref value);
                }

                // In an A21 Type5 002057 SC (Rev.8) load fs issue (shall not throw error message) . why still throw exception.
                try
                {
                    this.DoSetValue(value);
                }
                catch (Exception ex)
                {
                    throw new LegacyCommonException(CommonErrorCode.CSE100201, ex);
                }
            }
            finally
            {
                this._documentHelper.Unlock();
            }
        }

        /// <summary>
        /// DoSetValue
        /// </summary>
        /// <param name="value"></param>
        protected void DoSetValue(T value)
        {
            // sw6196 
            IRecord oldSelRecord = null;
            // The old selected record must be captured before the value changes, because
            // UpdateSelRecord below replaces it.
            if (this is IRefField)
            {
                oldSelRecord = (this as BLRefField)._selRecord;
            }

            // Under undo recording, the change is applied through the recorded ModifyCommand, so
            // InternalValue is not assigned directly here.
            if (this.MarkForUndo)
            {
                this.lastModifyCmd = new ModifyCommand<T>(this, value);
                this._documentHelper.RecordCmd(this.lastModifyCmd);
            }
            else
            {
                // 历史记录时不能执行Field赋值操作。因为没有Constraint事务，会破坏F/S的值。
                this.InternalValue = value;
            }

            if (this is IRefField)
            {
                (this as BLRefField).UpdateSelRecord();
            }

            // In Cons Checking mode
            // or limit construct mode, no material checking
            if (this.DocOperationMode != OperationMode.Construct)
            {
                ConstraintManager manager = this.ConManager;

                if (manager != null)
                {
                    manager.WillValidCheck(this, this);
                    // Marks a value written from inside a constraint, so the validation in
                    // progress can detect the change.
                    if (this.IsNodesValidatingOngoing)
                    {
                        this.IsValueChangedDuringValueSetter = true;
                    }

                    this.TriggerDependency();

                    // bug#3622
                    if (this.IsKeyField)
                    {
                        (this.RecSet as BLRecSet).SetKeyFieldsMgr.ValidateRecSetShallCheckKeyFields(this.RecSet as BLRecSet, this);
                    }

                    // SW6196 
                    if (this is IRefField)
                    {
                        BLRefField self = this as BLRefField;
                        // Both the previously selected and the newly selected referenced record
                        // are notified. This lets fields sensitive to either side re-evaluate.
                        if (oldSelRecord != null)
                        {
                            (oldSelRecord.RecSet as BLRecSet).TriggerRefRecordSenstiveField(this, oldSelRecord.UUID);
                        }

                        if (self._selRecord != null)
                        {
                            (self._selRecord.RecSet as BLRecSet).TriggerRefRecordSenstiveField(this, self.InternalValue);
                        }
                    }
                }

                // Per call back design rule
                if (!this.IsNodesValidatingOngoing)
                {
                    this.CheckConstraints();
                }
            }
        }

        /// <summary>
        /// DoPreCheckInternal
        /// </summary>
        /// <returns></returns>
        private bool DoInternalPreCheck(ref T Value)
        {
            // Do Pre-check before Pre-check by constraint
            if (!this.DoPreCheckUponSetupDepMode())
            {
                return false;
            }

            // No limitation construct mode
            if (this._documentHelper.OperationMode == OperationMode.Edit
                && !this.IsNodesValidatingOngoing
                && !(this.Document as BLDocument).IsInEditSuspendMode)
            {
                if (!this.DoPreCheckByElement(ref Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///  Pre-check the value to set by the PreCheck4SetValue constraints
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool DoPreCheckByCons(T value)
        {
            IReadOnlyList<ConsMethodInfo> cons = this.ConPreCheck4SetValue;
            if (cons.Count > 0 && !this.IsInConstructMode)
            {
                try
                {
                    // Dependency registration is off while precheck constraints read other fields,
                    // and finally turns it back on.
                    this.DisableDepReg();

                    bool isCheckResult = true;
                    if (this.CallConstraintSetPerAndRelationship(
                            cons, "PreCheck4SetValue", 
                            ref isCheckResult, value, ConstraintLevel.Change))
                    {
                        return isCheckResult;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    string err = FormattableString.Invariant($"[ConsChecking - BC2014] {this.FullRelPath}: PreCheck4SetValue error. {ex.Message}");
                    LegacyCommonException lcex = new LegacyCommonException(CommonErrorCode.CSE100814, err, ex);
                    BlLogManager.GetLogger("Core_Logger").Error(lcex, null);
                    // Precheck errors are logged and reject the set. They are rethrown only in
                    // test mode.
                    if (this.Document.IsTestMode)
                    {
                        throw lcex;
                    }

                    return false;
                }
                finally
                {
                    this.EnableDepReg();
                }
            }
            return true;
        }

        /// <summary>
        ///  Value Converter Back to set Value
        ///  For case: keep Tx value AND change Rx values by changing Tx value
        /// </summary>
        /// <param name="value"></param>
        private void DoValueConverterBackToSetValueIfNeed(ref T value)
        {
            if (!this.IsInConstructMode)
            {
                ConsMethodInfo cons = this.ConValueConvertBack;
                if (cons != null)
                {
                    try
                    {
                        this.DisableDepReg();

                        T newValue = value;
                        this.CallConstraint<T>(cons, "ValueConverterToSetValue", ref newValue, new object[] { value }, ConstraintLevel.Change);
                        value = newValue;
                        return;
                    }
                    catch (Exception ex)
                    {
                        string err = FormattableString.Invariant($"[ConsChecking - BC2014] {this.FullPath}: Value Convertor Back to set Value error. {ex.Message}");
                        LegacyCommonException lcex = new LegacyCommonException(CommonErrorCode.CSE100815, err, ex);
                        BlLogManager.GetLogger("Core_Logger").Error(lcex, null);
                        if (this.Document.IsTestMode)
                        {
                            throw lcex;
                        }

                        return;
                    }
                    finally
                    {
                        this.EnableDepReg();
                    }
                }
            }
        }

        /// <summary>
        /// used when field value is invalid 
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckIfInFixedRangeForInvalidField()
        {
            return true;
        }

        /// <summary>
        /// CheckIfFieldValueInRange
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckIfFieldValueInRange()
        {
            return true;
        }

        /// <summary>
        /// Default Value
        /// </summary>
        public virtual T Default
        {
            get
            {
                // Reading Default on a default node throws, while writing it is allowed there.
                this.CheckAccessPropertyOfDefaultNode("Default");

                // SetupNode是default node, LogicalNode 没有default节点，root*.Default 为null
                T defaultValueToReturn = this._blFieldInternal.DefaultValue;

                // process default value per record
                defaultValueToReturn = this.ProcessDefaultValuePerRecord(defaultValueToReturn);

                // The order is: stored default, then the per-record override, then the Default
                // constraint, which can replace either.
                ConsMethodInfo consMethodInfo = this.ConDefaultValue;

                if (consMethodInfo != null)
                {
                    this.CallConstraint<T>(consMethodInfo, "Default", ref defaultValueToReturn, ConstraintLevel.Change);
                }

                return defaultValueToReturn;
            }
            set
            {
                // On a non-default node that has a parent, the default can't be set. A virtual or
                // radio-specific field ignores the write silently, and any other field throws.
                if ((null != this.Parent) && !this.IsDefaultNode)
                {
                    if (!this.IsVirtualOrRadioSpecific)
                    {
                        throw new InvalidOperationException("Set property error");
                    }
                }
                else
                {
                    this._blFieldInternal.DefaultValue = value;
                }
            }
        }

        /// <summary>
        /// BC2021_RadioSpecific_1: radio specific Type1 and Type3
        /// Make
        /// </summary>
        /// <returns></returns>
        public virtual IField Make()
        {
            Type fieldType = this.GetType();
            // A new instance of the runtime type is created with its parameterless constructor.
            return Activator.CreateInstance(fieldType) as IField;
        }

        /// <summary>
        /// DoPreCheckByElement
        /// </summary>
        /// <param name="setValue"></param>
        /// <returns></returns>
        protected virtual bool DoPreCheckByElement(ref T setValue)
        {
            return true;
        }

        public virtual bool TryParseStringValueToValue(String strValue, out T tValue)
        {
            tValue = default(T);
            // string value can't convert to T type 
            return false;
        }

        internal virtual ArrayList GetUndoAdditionalInfor()
        {
            return new ArrayList();
        }

        internal virtual void RestoreUndoAdditionalInfor(ArrayList infors)
        {

        }

        #region property helper
        /// <summary>
        /// CheckAccessPropertyOfDefaultNode
        /// </summary>
        /// <param name="property"></param>
        protected void CheckAccessPropertyOfDefaultNode(string property)
        {
            // This kind of checking is to prevent developers to access / set default values from code level
            if (this.IsDefaultNode && (property == "Default"))
            {
                throw new LegacyCommonException(CommonErrorCode.CSE100200, string.Format(CultureInfo.InvariantCulture, "try to get {0} from default Node", property));
            }
        }
        #endregion
    }
}
