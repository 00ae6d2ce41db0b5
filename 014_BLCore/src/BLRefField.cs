namespace BL.Core
{
    using BL.Core.Interface;
    using BL.Utility;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The refer field.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [DebuggerDisplay("{FullRelPath} {UIName} SelRecord<{SelRecord.Alias}> IsValuePrepend<{IsValuePrepend}> TieredOut<{TieredOut}>")]
    [KnownType(typeof(HashSet<string>))]
    public class BLRefField : BLField<string>, IRefField
    {
        /// <summary>
        /// The _sel record.
        /// </summary>
        internal IRecord _selRecord = null;

        /// <summary>
        /// The _internal cur ref set.
        /// </summary>
        [DataMember]
        private BLRecSet _internalCurRefSet = null;

        /// <summary>
        /// Gets or sets the internal cur ref set.
        /// </summary>
        private BLRecSet internalCurRefSet
        {
            get
            {
                return _internalCurRefSet;
            }

            set
            {
                // Assigning the set the field already holds must not detach and reattach it, so
                // the field stays registered only once with that set.
                if (ReferenceEquals(value, _internalCurRefSet))
                {
                    return;
                }

                // The old set is detached before the new one is attached, so only the current set
                // keeps this field in its list and reports record changes to it.
                if (_internalCurRefSet != null)
                {
                    _internalCurRefSet.DettachRefField(this);
                }

                if (value != null)
                {
                    value.AttachRefField(this);
                }

                _internalCurRefSet = value;
            }
        }

        /// <summary>
        /// The get fixed refer rec set path.
        /// </summary>
        /// <param name="referSetName">
        /// The refer set name.
        /// </param>
        /// <returns>
        /// The refer set path
        /// </returns>
        public string GetFixedReferRecSetPath(out string referSetName)
        {
            referSetName = string.Empty;
            if (AvaiRefSetTypeLstOriginal != null && AvaiRefSetTypeLstOriginal.Count > 0)
            {
                // With one candidate type it is used as is. With several under a master, the first
                // type nested under the master's current set type is used.
                if (AvaiRefSetTypeLstOriginal.Count == 1)
                {
                    referSetName = AvaiRefSetTypeLstOriginal[0];
                }
                else if (RelationshipType == ReferRelationshipType.Master)
                {
                    var curSetType = MasterField.CurReferSetType;
                    if (!string.IsNullOrEmpty(curSetType))
                    {
                        foreach (var refSet in AvaiRefSetTypeLstOriginal)
                        {
                            if (_documentInternal.IsEmSetUnderMasterSet(curSetType, refSet))
                            {
                                referSetName = refSet;
                                break;
                            }
                        }
                    }
                }
            }

            return _documentHelper.GetReferFieldDefaultReferPath(this, referSetName);
        }

        /// <inheritdoc />
        public string[] ValidChoices
        {
            get
            {
                if (!CheckReferSetAvailable())
                {
                    return GenerateChoicesIfRefUnav();
                }

                var records = this.ValidRecords;
                return GenerateChoices4RecordsPerInput(records, this.ValidPrependKeys);
            }
        }

        /// <inheritdoc />
        public string[] AllChoicesPlusValue
        {
            get
            {
                if (!CheckReferSetAvailable())
                {
                    return GenerateChoicesIfRefUnav();
                }

                return this.GenerateAllChoiceItemPlusValue().ToArray();
            }
        }

        /// <summary>
        /// The default.
        /// </summary>
        public override string Default
        {
            get
            {
                // With no configured default, the default is the no-selection marker. Otherwise
                // the configured text goes through TryParseDefValueToValue.
                if (_blFieldInternal.DefaultValue == null)
                {
                    return BlElementsConst.NoValidSelection.Key;
                }

                var defValue = base.Default;

                HandleDefaultValueExtension(ref defValue);

                return defValue;
            }

            set => base.Default = value;
        }

        /// <summary>
        /// Determines whether [is cur default value prepend value].
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool IsCurDefaultValuePrependValue()
        {
            if (prependKeyValueList == null || prependKeyValueList.Count == 0)
            {
                return false;
            }

            var defaultvalue = this.Default;
            // A UUID default can never be a prepend item, so the name scan is skipped.
            if (defaultvalue.IsUnqiueRecordIdentifier())
            {
                return false;
            }

            if (prependKeyValueList.Any(T => T.Value.Name == defaultvalue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The handle default value extension.
        /// </summary>
        /// <param name="tempDefaultValue">
        /// The temp default value.
        /// </param>
        private void HandleDefaultValueExtension(ref string tempDefaultValue)
        {
            this.TryParseDefValueToValue(tempDefaultValue, out tempDefaultValue);
        }
        /// <summary>
        /// Gets MasterField.
        /// </summary>
        public IRefField MasterField
        {
            get
            {
                return this.GetMasterField();
            }
        }

        /// <inheritdoc />
        public IList<KeyValuePair<int, ValueChoiceInfo>> PrependKeyValueList
        {
            get
            {
                return prependKeyValueList;
            }

            set
            {
                // A list that is not a List<> becomes null through the cast. The private getter
                // then reads that as empty.
                prependKeyValueList = value as List<KeyValuePair<int, ValueChoiceInfo>>;
            }
        }

        /// <inheritdoc />
        public ISet<string> UniquePrependKeys
        {
            get
            {
                return _uniquePrependKeys;
            }
        }

        /// <inheritdoc />
        public IList<string> PrependKeys
        {
            get
            {
                return _prependKeys;
            }
        }

        /// <summary>
        /// The _unique prepend keys.
        /// </summary>
        [DataMember]
        private ISet<string> _uniquePrependKeys = new HashSet<string>();

        /// <summary>
        /// The _prepend keys.
        /// </summary>
        [DataMember]
        private IList<string> _prependKeys = new List<string>();

        /// <summary>
        /// The do pre check by element.
        /// </summary>
        /// <param name="setValue">
        /// The set value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        protected override bool DoPreCheckByElement(ref string setValue)
        {
            // A null value is logged and replaced with the no-selection marker. It is never stored
            // as null.
            if (setValue == null)
            {
                BlLogManager.GetLogger("Core_Logger").Warn("[ElementChecking]", FormattableString.Invariant($"Value of set refer field {FullRelPath} is null."));
                setValue = BlElementsConst.NoValidSelection.Key;
            }

            var consManager = this.ConManager;
            // The unknown-UUID guard throws only in test mode, in configuration mode, while a
            // constraint other than the two value setters is running. Any other path lets the
            // value through.
            if (setValue.IsUnqiueRecordIdentifier()
                && Document.IsTestMode
                && Document.DocMode == DocMode.Configuration 
                && consManager.LastConsMethodInfo != null
                && consManager.LastConsMethodInfoCheckProperty != "PassiveValueSetter"
                && consManager.LastConsMethodInfoCheckProperty != "ActiveValueSetter" && FindReferRecordFromOrignalRecords(setValue).Item2 == null)
            {
                var st = new StackTrace(true);
                throw new LegacyCommonException(
                 CommonErrorCode.InvalidRecord,
                 string.Format(
                     CultureInfo.InvariantCulture,
                     " [ElementChecking - BC3005 ] set refer field {0}   to unknown UUID, {1} value by  {2} - StackTrace {3}",
                     this.FullRelPath,
                     setValue,
                     this.Document.IsTestMode,
                     st.ToString()));
            }

            return true;
        }

        /// <summary>
        /// Gets AllAvailableRecords.
        /// </summary>
        public IList<IRecord> AllAvailableRecords
        {
            get
            {
                return this.GetAllAvaiRecords();
            }
        }

        /// <summary>
        /// Gets SelRecord.
        /// </summary>
        public IRecord SelRecord
        {
            get
            {
                var consManager = ConManager;
                // Reading the selection from a constraint is checked against that constraint's
                // declared access first.
                consManager.ConsChecking.CheckIfAllowToAccessValue(this, consManager.checkNode, consManager.LastConsMethodInfo, consManager.LastConsMethodInfoCheckProperty);
                return this.GetSelRecord();
            }
        }

        /// <summary>
        /// The get refer rec set path.
        /// </summary>
        /// <param name="selSetType">
        /// The sel set type.
        /// </param>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        public string GetReferSetPath(string selSetType)
        {
            return this._documentHelper.GetReferFieldDefaultReferPath(this, selSetType);
        }

        /// <summary>
        /// The get item index of field.
        /// </summary>
        /// <returns>
        /// The index <see cref="int" />.
        /// </returns>
        public int GetItemIndexOfField()
        {
            return this.AbsIndex;
        }

        /// <summary>
        /// The can set value according to cur context.
        /// </summary>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool CanSetValueAccordingToCurContext(string newValue)
        {
            if (newValue.IsUnqiueRecordIdentifier())
            {
                var findResult = this.FindReferRecordFromOrignalRecords(newValue);
                if (findResult.Item2 == null)
                {
                    return false;
                }

                return true;
            }

            return IsCheckablePrependValue(newValue);
        }

        /// <summary>
        /// The force set value.
        /// </summary>
        /// <param name="newCurReferSetType">
        /// The new Ref Set type.
        /// </param>
        /// <param name="newValue">
        /// The new Value.
        /// </param>
        /// <exception cref="ArgumentException">
        /// </exception>
        public void ForceSetValue(string newCurReferSetType, string newValue)
        {
            // An empty set type is allowed only for non-UUID values such as prepend items or the
            // no-selection marker, since a UUID cannot be resolved without knowing its set.
            if (string.IsNullOrEmpty(newCurReferSetType))
            {
                if (newValue.IsUnqiueRecordIdentifier())
                {
                    throw new ArgumentException("Miss Correct Set type, but value is UUID");
                }
                this.ForceSetValueInternal(newCurReferSetType, newValue);
                return;
            }

            if (!newValue.IsUnqiueRecordIdentifier())
            {
                throw new ArgumentException("value is not UUID");
            }
            
            // During data loading, constraints are not applied to the set type, so it is checked
            // against the original list. Otherwise the constraint-filtered list must allow it.
            if (this._documentHelper.OperationMode == OperationMode.DataLoading)
            {
                if (!this.AvaiRefSetTypeLstOriginal.Contains(newCurReferSetType))
                {
                    throw new ArgumentException("refer set type error");
                }
            }
            else if (!this.AvaiRefSetTypeLst.Contains(newCurReferSetType))
            {
                throw new ArgumentException("refer set type error");
            }

            this.ForceSetValueInternal(newCurReferSetType, newValue);
        }

        /// <summary>
        /// The try parse string value to value.
        /// </summary>
        /// <param name="strValue">
        /// The str value.
        /// </param>
        /// <param name="tValue">
        /// The t value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public override bool TryParseStringValueToValue(string strValue, out string tValue)
        {
            tValue = string.Empty;
            var choices = this.AllChoices;
            if (choices == null)
            {
                return false;
            }

            if (choices.FirstOrDefault(item => item == strValue) != null)
            {
                tValue = strValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The get sel record.
        /// </summary>
        /// <returns>
        /// The <see cref="IRecord"/>.
        /// </returns>
        internal IRecord GetSelRecord()
        {
            // The dependency is registered before resolving, so readers are re-evaluated when the
            // reference changes.
            this.CheckAndAddDependency();
            if (this._selRecord == null)
            {
                this.UpdateSelRecord();
            }

            if (_selRecord != null && IsNodesValidatingOngoing)
            {
                ConstraintManager consManager = ConManager;
                consManager.ConsChecking.CheckIfDependsSetCorrect(
                    consManager.checkNode,
                    this._selRecord as BLNode,
                    ConsCheckType.SelRecord,
                    consManager.LastConsMethodInfo,
                    consManager.LastConsMethodInfoCheckProperty);
            }

            // A deleted record is reported as no selection but stays cached until the set change
            // handler clears it.
            if (this._selRecord != null && IsDeletedRecord(this._selRecord))
            {
                return null;
            }

            return this._selRecord;
        }

        /// <summary>
        /// The validate available record.
        /// </summary>
        /// <param name="record">
        /// The record.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool ValidateAvailableRecord(IRecord record)
        {
            if (!IsCheckableRecord(record))
            {
                return false;
            }

            return IsValidRecord(record.RecSet.Name, record);
        }

        /// <summary>
        /// The validate prepend item.
        /// </summary>
        /// <param name="prependValue">
        /// The prepend key.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool ValidatePrependItem(string prependValue)
        {
            if (!this.IsCheckablePrependValue(prependValue))
            {
                return false;
            }

            return IsValidPrependValue(prependValue);
        }

        /// <summary>
        /// Gets a value indicating whether IsCurValueIsInvalidIndex.
        /// </summary>
        public bool IsCurValueIsInvalidIndex
        {
            get
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return false;
                }

                if (Value.Equals(BlElementsConst.NoValidSelection.Key, StringComparison.Ordinal))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsCurValuePrependValue.
        /// </summary>
        public bool IsCurValuePrependValue
        {
            get
            {
                return this.IsCheckablePrependValue(Value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsCurValueSelRecordUnloadBefore.
        /// </summary>
        public bool IsCurValueSelRecordUnloadBefore
        {
            get
            {
                // True when the value is a UUID that has not been resolved to a record yet.
                return _selRecord == null && InternalValue.IsUnqiueRecordIdentifier();
            }
        }

        /// <summary>
        /// Gets a value indicating whether isCurValueSelRecodUnAvailable.
        /// </summary>
        public bool isCurValueSelRecodUnAvailable
        {
            get
            {
                if (string.IsNullOrEmpty(Value))
                {
                    return false;
                }

                if (!InternalValue.IsUnqiueRecordIdentifier())
                {
                    return false;
                }

                (var validPath, var refRecord) = this.FindReferRecordFromOrignalRecords(Value);
                // A value whose set is unreachable counts as unavailable, the same as a UUID
                // missing from a reachable set.
                if (!validPath)
                {
                    return true;
                }

                if (refRecord == null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets ValidRecords.
        /// </summary>
        private IList<IRecord> ValidRecords
        {
            get
            {
                IList<IRecord> avaiRecords = this.GetAllAvaiRecords();

                // The constraint runs per record only when Valid_Record constraints exist.
                // Otherwise every available record is valid.
                if (this.ConValidSelRecord.Count > 0)
                {
                    return avaiRecords.Where(
                        rec => this.IsValidRecord(rec.RecSet.Name, rec)).ToList();
                }

                return avaiRecords;
            }
        }

        /// <summary>
        /// The try parse def value to value for set value only.
        /// </summary>
        /// <param name="defValue">
        /// The def value.
        /// </param>
        /// <param name="sValue">
        /// The s value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal bool TryParseDefValueToValue(string defValue, out string sValue)
        {

            // A default is matched in three steps: first by prepend item name, then, if the
            // reference set is available and the text is a non-negative integer, as an index into
            // prepend items followed by records. For example, with two prepend items, "1" gives
            // the second prepend name and "3" gives the UUID of the second available record.
            if (this.PrependKeyValueList.Count > 0)
            {
                foreach (var t in this.PrependKeyValueList)
                {
                    if (t.Value.Name == defValue)
                    {
                        sValue = t.Value.Name;
                        return true;
                    }
                }
            }

            if (this.CheckReferSetAvailable())
            {
                if (regex.IsMatch(defValue))
                {
                    var que = int.Parse(defValue, CultureInfo.InvariantCulture);
                    if (que < prependKeyValueList.Count)
                    {
                        sValue = prependKeyValueList[que].Value.Name;
                        return true;
                    }

                    // The index counts past the prepend items into the record list. With 2 prepend
                    // items and que = 4, t = 2, which is the third available record.
                    var t = que - prependKeyValueList.Count;

                    if (t >= 0)
                    {
                        var allAvailableRecords = this.AllAvailableRecords;
                        if (t < allAvailableRecords.Count)
                        {
                            sValue = allAvailableRecords[t].UUID;
                            return true;
                        }
                    }
                }
            }
            // Anything that is neither a prepend name nor an index in range ends here, so the
            // method always returns true and sValue is never left unset.
            sValue = BlElementsConst.NoValidSelection.Key;
            return true;
        }

        /// <summary>
        /// The validate cons internal.
        /// </summary>
        /// <param name="self">
        /// The self.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public override bool ValidateConsInternal(INode self)
        {
            var field = self as BLRefField;
            field.UpdateRecSet();
            field.UpdateSelRecord();

            var validResult = this.ValidateInternal();
            if (validResult
                && field._selRecord != null
                && (field._selRecord.TieredOut || PropertyUtility.GetTieredOutPropertyFromRecSet(field._selRecord)))
            {
                this.SetInvalidErrorInternal(CPSErrorCodes.FieldRefTieredOut);
                validResult = false;
            }

            if (validResult)
            {
                validResult = ValidateIfKeyField();
            }

            return validResult;
        }

        /// <summary> 
        /// The handle ref record change.
        /// </summary>
        internal void OnRecsetChanged()
        {
            // A deleted field ignores set changes, so it does not validate or trigger
            // dependencies.
            if (this.IsDeleted)
            {
                return;
            }

            if (_selRecord != null)
            {
                // When the selected record was deleted, the reference is dropped, the set is
                // released if it is gone too, and revalidation and dependents are triggered. The
                // value text itself is not changed here.
                if ((_selRecord as BLRecord).IsDeleted)
                {
                    _selRecord = null;
                    if (internalCurRefSet.IsDeleted)
                    {
                        internalCurRefSet = null;
                    }

                    ConManager.WillValidCheck(this, this);
                    this.TriggerDependency();
                    return;
                }

                // The record is still there, so the value is synced to its UUID.
                if (Value != _selRecord.UUID)
                {
                    Value = _selRecord.UUID;
                }
            }
            else
            {
                // A UUID with no resolved record may now be resolvable after the set changed.
                // Dependents are notified only if resolution worked.
                if (InternalValue.IsUnqiueRecordIdentifier())
                {
                    this.UpdateSelRecord();
                    if (_selRecord != null)
                    {
                        ConManager.WillValidCheck(this, this);
                        this.TriggerDependency();
                    }
                }
            }
        }

        /// <summary>
        /// The is valid record.
        /// </summary>
        /// <param name="recSetType">
        /// The rec set type.
        /// </param>
        /// <param name="record">
        /// The record.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool IsValidRecord(string recSetType, IRecord record)
        {
            var valid = true;
            if (record != null)
            {
                var conValidSelRecord = this.ConValidSelRecord;
                if (conValidSelRecord.Count > 0)
                {
                    this.CallConstraintSetPerAndRelationship(conValidSelRecord, "Valid_Record", ref valid, record, ConstraintLevel.Element);
                }
            }

            return valid;
        }

        /// <summary>
        /// The is valid prepend value.
        /// </summary>
        /// <param name="prependKey">
        /// The prepend key.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool IsValidPrependValue(string prependKey)
        {
            var kv = this.prependKeyValueList.FirstOrDefault(
                t => t.Value.Name == prependKey);

            // Under ForceValueInRange, a hidden prepend item is invalid before any constraint
            // runs.
            if (kv.Value != null && this.ForceValueInRange && !kv.Value.Visibility)
            {
                //Value is not visible
                SetInvalidErrorInternal(CPSErrorCodes.PrependItemNotUp);
                return false;
            }

            var valid = true;
            var conValidPrependValue = this.ConValidPrependValue;
            if (conValidPrependValue.Count > 0)
            {
                this.CallConstraintSetPerAndRelationship(conValidPrependValue, "Valid_PrependValue", ref valid, prependKey, ConstraintLevel.Element);
            }

            return valid;
        }

        /// <summary>
        /// The update rec set.
        /// </summary>
        private void UpdateRecSet()
        {
            if (this.Document == null)
            {
                return;
            }

            if (this.IfNeedToUpdateRecSet())
            {
                this.AttachToRecSet();
            }
        }

        /// <summary>
        /// The update sel record.
        /// </summary>
        internal void UpdateSelRecord()
        {
            // The order matters. Prepend values and the no-selection marker must clear _selRecord
            // before any UUID lookup runs, or a stale record would survive a switch to a special
            // value.
            try
            {
                if (this.IsCurValuePrependValue)
                {
                    _selRecord = null;
                    this._curRefSetType = string.Empty;
                    return;
                }

                if (string.IsNullOrEmpty(Value))
                {
                    // An empty value is normalised to the no-selection marker. _selRecord is
                    // cleared here.
                    this._selRecord = null;
                    InternalValue = BlElementsConst.NoValidSelection.Key;
                    _curRefSetType = string.Empty;
                    return;
                }

                if (Value == BlElementsConst.NoValidSelection.Key)
                {
                    this._selRecord = null;
                    this._curRefSetType = string.Empty;
                    return;
                }

                // The set already attached is tried first. It is the cheapest lookup, and it keeps
                // _curRefSetType in step with the set that holds the record.
                if (this.internalCurRefSet != null)
                {
                    if (InternalValue.IsUnqiueRecordIdentifier())
                    {
                        var docRecord = this.internalCurRefSet.GetRecord(Value);
                        if (docRecord != null)
                        {
                            this._selRecord = docRecord;
                            this._curRefSetType = docRecord.RecSet.Name;
                            return;
                        }
                    }
                }

                // A multiple-table field remembers which set type its UUID came from, so that set
                // is searched before all candidate sets are scanned.
                if (this.RelationshipType == ReferRelationshipType.MultipleTable && !string.IsNullOrEmpty(_curRefSetType))
                {
                    var refSetPath = this.GetReferSetPath(this._curRefSetType);
                    var refSet = this.GetNode(refSetPath) as BLRecSet;
                    if (refSet != null)
                    {
                        var foundRecord = refSet.GetRecord(Value);
                        if (foundRecord != null)
                        {
                            this._selRecord = foundRecord;
                            return;
                        }
                    }
                }

                (var validPath, var refRecord) = this.FindReferRecordFromOrignalRecords(Value);
                // When no reference set is reachable, _selRecord is kept as it is rather than
                // cleared, so a later call can still resolve it.
                if (!validPath)
                {
                    return;
                }

                if (refRecord == null)
                {
                    this._selRecord = null;
                }
                else
                {
                    this._selRecord = refRecord;
                    // The value is rewritten with the found record's UUID so that InternalValue
                    // and _selRecord.UUID match, which ValidateInternal requires.
                    this.InternalValue = refRecord.UUID;
                    this._curRefSetType = refRecord.RecSet.Name;
                }
            }
            catch (LegacyCommonException commonException)
            {
                var code = commonException.ErrorCode;
                switch (code)
                {
                    case (int)CommonErrorCode.FieldReferMissing:
                    case (int)CommonErrorCode.FieldReferMasterMiss:
                        BlLogManager.GetLogger("Core_Logger").Warn(commonException);
                        break;
                    default:
                        BlLogManager.GetLogger("Core_Logger").Error(commonException);
                        break;
                }

                // Lookup failures are logged and swallowed in normal use. Test mode rethrows them
                // so they surface.
                if (this.Document.IsTestMode)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                if (ConManager.LastConsMethodInfo != null)
                {
                    // When a constraint method was running, the failure is wrapped with that
                    // constraint's class name so the log names the rule that triggered the lookup.
                    var errMsg = FormattableString.Invariant($"BC2014 {this.FullRelPath}.{ConManager.LastConsMethodInfo.ClassName}, error. {ex.Message}");
                    var lce = new LegacyCommonException(CommonErrorCode.GenericConstraintError, errMsg, ex);
                    BlLogManager.GetLogger("Core_Logger").Error(lce);
                    if (Document.IsTestMode)
                    {
                        throw lce;
                    }
                }

                if (this.Document.IsTestMode)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The validate cons external.
        /// </summary>
        /// <param name="self">
        /// The self.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public override bool ValidateConsExternal(INode self)
        {
            return this.ValidateConsOnly();
        }

        /// <summary>
        /// The validate cons only.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool ValidateConsOnly()
        {
            if (IsCurValuePrependValue)
            {
                return IsValidPrependValue(Value);
            }
            else if (InternalValue.IsUnqiueRecordIdentifier())
            {
                // The current set type must be among the constraint-filtered types whenever that
                // constraint exists.
                if (this.ConReferSetTypeList != null && !this.AvaiRefSetTypeLst.Contains(CurReferSetType))
                {
                    SetInvalidErrorInternal(CPSErrorCodes.CurRefSetNotInValid);
                    return false;
                }

                if (_selRecord != null && !IsValidRecord(_selRecord.RecSet.Name, _selRecord))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The validate internal.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool ValidateInternal()
        {
            // These checks throw when the field's own state contradicts itself, because a special
            // value must never be paired with a selected record, and a UUID value must always
            // match the selected record.
            if (this.IsCurValueIsInvalidIndex)
            {
                if (this._selRecord != null)
                {
                    throw new LegacyCommonException(
                    CommonErrorCode.InvalidArgument,
                    "document error, reload document");
                }

                SetInvalidErrorInternal(CPSErrorCodes.InValidValue);
                return false;
            }

            if (this.IsCurValuePrependValue)
            {
                if (this._selRecord != null)
                {
                    throw new LegacyCommonException(
                    CommonErrorCode.InvalidArgument,
                    "documen error, reload document");
                }

                return true;
            }

            if (InternalValue.IsUnqiueRecordIdentifier())
            {
                if (!this.CheckIfCurReferSetCorrect())
                {
                    return false;
                }

                // if referset unavalibale, then return false
                if (!this.CheckReferSetAvailable())
                {
                    // An unreachable reference set is an error only in configuration mode. In
                    // other modes a UUID is kept as valid.
                    if (this.Document.DocMode == DocMode.Configuration)
                    {
                        // The error code tells apart a fixed field whose set is gone and a slave
                        // field whose master does not lead to a set.
                        if (this.MasterFieldPath == null || this.MasterFieldPath.Count == 0)
                        {
                            SetInvalidErrorInternal(CPSErrorCodes.RefSetUnavailable);
                        }
                        else
                        {
                            SetInvalidErrorInternal(CPSErrorCodes.MasterFieldNotInValid);
                        }

                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (this.CheckReferSetAvailable() && this.isCurValueSelRecodUnAvailable)
                {
                    if (this.MasterFieldPath == null || this.MasterFieldPath.Count == 0)
                    {
                        SetInvalidErrorInternal(CPSErrorCodes.RefSetUnavailable);
                    }
                    else
                    {
                        SetInvalidErrorInternal(CPSErrorCodes.MasterRecordUnavailable);
                    }

                    return false;
                }

                // By this point the set is available and the record was found, so a null here
                // means UpdateSelRecord was not run after the value changed.
                if (this._selRecord == null)
                {
                    throw new LegacyCommonException(
                        CommonErrorCode.InvalidArgument,
                        "sel record is null");
                }

                if (this._selRecord.UUID != InternalValue)
                {
                    throw new LegacyCommonException(
                        CommonErrorCode.InvalidArgument,
                        "invalid sel record");
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// The check if cur refer set correct.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool CheckIfCurReferSetCorrect()
        {
            if (AvaiRefSetTypeLstOriginal == null || AvaiRefSetTypeLstOriginal.Count == 0)
            {
                this.SetInvalidErrorInternal(CPSErrorCodes.RefSetMiss);
                return false;
            }

            // _curRefSetType must always be set while the value is a UUID. It is only meaningful
            // for UUID values; prepend values and the no-selection marker clear it.
            if (InternalValue.IsUnqiueRecordIdentifier())
            {
                if (string.IsNullOrEmpty(_curRefSetType))
                {
                    // constructor error, theorily impossible to happen
                    var sb = new StringBuilder();
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, " [Element Checking BC3005]  {0}:  _cur refer set type is null {1}", this.FullRelPath, this.Document.DocMode.ToString()));
                    sb.AppendLine(DiagnosticsHelper.OutputCallStack());

                    throw new LegacyCommonException(CommonErrorCode.FieldReferSetTypeMiss, sb.ToString());
                }

                if (string.IsNullOrEmpty(CurReferSetType))
                {
                    // constructor error, theorily impossible to happen
                    throw new LegacyCommonException(
                    CommonErrorCode.FieldReferSetTypeMiss,
                    string.Format(CultureInfo.InvariantCulture, " [Element Checking - BC3005]  Constructor error, {0}: cur refer  set type is null", this.FullRelPath));
                }

                // This compares against the unconstrained list. The constraint-filtered list is
                // checked separately in ValidateConsOnly.
                if (!AvaiRefSetTypeLstOriginal.Any(Item => Item == this._curRefSetType))
                {
                    // cur refer set type not valid
                    SetInvalidErrorInternal(CPSErrorCodes.CurRefSetNotInValid);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets a value indicating whether IsValuePrepend.
        /// </summary>
        public bool IsValuePrepend
        {
            get
            {
                return this.IsCurValueIsInvalidIndex || this.IsCurValuePrependValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether MasterFieldAvaiable.
        /// </summary>
        private bool MasterFieldAvaiable
        {
            get
            {
                // The walk starts from the record holding this field and follows each master's
                // selected record.
                var lastRecord = this.Parent as IRecord;

                foreach (var masterField in this.MasterFieldPath)
                {
                    var masterRefField = lastRecord.GetNode(masterField) as IRefField;
                    if (masterRefField == null)
                    {
                        return false;
                    }

                    lastRecord = (masterRefField as BLRefField).GetSelRecord();
                    if (lastRecord == null)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The get master field.
        /// </summary>
        /// <returns>
        /// The <see cref="IRefField"/>.
        /// </returns>
        private IRefField GetMasterField()
        {
            var lastRecord = this.Parent as IRecord;
            IRefField refField = null;

            if (this.MasterFieldPath == null || this.MasterFieldPath.Count == 0)
            {
                return null;
            }

            // The last path entry is the real master. It is returned even when it has no selected
            // record, so callers can read its state. A gap earlier in the chain gives null.
            var lastMaster = this.MasterFieldPath[this.MasterFieldPath.Count - 1];

            foreach (var masterField in this.MasterFieldPath)
            {
                refField = lastRecord.GetNode(masterField) as IRefField;
                if (refField == null)
                {
                    return null;
                }

                // Each hop reads the selected record of the previous master field and uses it as
                // the parent for the next path entry.
                lastRecord = (refField as BLRefField).GetSelRecord();
                if (lastRecord == null)
                {
                    if (lastMaster == masterField)
                    {
                        return refField;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return refField;
        }

        /// <summary>
        /// The get master field refer record.
        /// </summary>
        /// <returns>
        /// The <see cref="IRecord"/>.
        /// </returns>
        private IRecord GetMasterFieldReferRecord()
        {
            // The chain is checked in full first, so the walk below can dereference every step
            // without a null check.
            if (!MasterFieldAvaiable)
            {
                return null;
            }

            var lastRecord = Parent as IRecord;

            foreach (var masterField in this.MasterFieldPath)
            {
                var masterRefField = lastRecord.GetNode(masterField) as IRefField;
                lastRecord = (masterRefField as BLRefField).GetSelRecord();
            }

            return lastRecord;
        }

        /// <summary>
        /// The comparable property info.
        /// </summary>
        /// <returns>
        /// The <see cref="IDictionary{TKey, TValue}"/>.
        /// </returns>
        public override IDictionary<string, object> ComparablePropertyInfo()
        {
            var ret = base.ComparablePropertyInfo();
            ret.Add("Value", Value);
            ret.Add("AbsIndex", AbsIndex);
            ret.Add("CurReferSetType", CurReferSetType);
            return ret;
        }

        /// <summary>
        /// The get undo additional info.
        /// </summary>
        /// <returns>
        /// The <see cref="ArrayList"/>.
        /// </returns>
        internal override ArrayList GetUndoAdditionalInfor()
        {
            // The order here is part of the contract. The restore method and
            // ParseUndoAddtionalInfo read back by index 0 to 3.
            return new ArrayList
                {
                    this.internalCurRefSet,
                    this._selRecord,
                    this.InternalValue,
                    _curRefSetType
                };
        }

        /// <summary>
        /// The parse undo additional info.
        /// </summary>
        /// <param name="infos">
        /// The infos.
        /// </param>
        /// <returns>
        /// The <see cref="ReferFieldValueData"/>.
        /// </returns>
        internal ReferFieldValueData ParseUndoAddtionalInfo(ArrayList infos)
        {
            return new ReferFieldValueData
                {
                    ReferRecordUUID = infos[2] as string,
                    ReferSetType = infos[3] as string
                };
        }

        /// <summary>
        /// The restore undo additional infor.
        /// </summary>
        /// <param name="infors">
        /// The infors.
        /// </param>
        internal override void RestoreUndoAdditionalInfor(ArrayList infors)
        {
            // Restoring goes through the property setter, so the field is reattached to the saved
            // set and detached from the current one.
            this.internalCurRefSet = infors[0] as BLRecSet;
            this._selRecord = infors[1] as IRecord;
            this.InternalValue = infors[2] as string;
            _curRefSetType = infors[3] as string;
        }

        /// <summary>
        /// The reset 2 init status.
        /// </summary>
        internal override void Reset2InitStatus()
        {
            base.Reset2InitStatus();
            this._selRecord = null;
            // This goes through the setter so the field is removed from its set's attached list.
            this.internalCurRefSet = null;
        }

        private static bool IsDeletedRecord(IRecord record)
        {
            return (record as BLNode).IsDeleted;
        }

        /// <summary>
        /// Make BLField.
        /// </summary>
        /// <returns>
        /// BLField Interface
        /// </returns>
        public override IField Make()
        {
            BLRefField field = null;

            try
            {
                field = new BLRefField();
                return field;
            }
            catch
            {
                field?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The is checkable record.
        /// </summary>
        /// <param name="record">
        /// The record.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool IsCheckableRecord(IRecord record)
        {
            var checkSetType = record.RecSet.Name;
            if (this.CurReferSetType == checkSetType)
            {
                return true;
            }

            if (this.AvaiRefSetTypeLst != null
                && this.AvaiRefSetTypeLst.FirstOrDefault(t => t == checkSetType) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The is checkable prepend value.
        /// </summary>
        /// <param name="prependValue">
        /// The prepend value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool IsCheckablePrependValue(string prependValue)
        {
            if (this.prependKeyValueList == null || this.prependKeyValueList.Count == 0)
            {
                return false;
            }

            // The pair is a struct, so FirstOrDefault gives a null Value when nothing matches.
            // This is the no-match test.
            return this.prependKeyValueList.FirstOrDefault(
                t => t.Value.Name == prependValue).Value != null;
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The validate if key field.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool ValidateIfKeyField()
        {
            bool valid = true;

            if (!IsKeyField)
            {
                return valid;
            }

            // For a key field, the value must not repeat among this record set's key values.
            var dupList = (this.RecSet as BLRecSet).GetDupValueList(this.Name, this.RecSet);
            if (dupList != null && dupList.Contains(Value))
            {
                // Key Field is duplicated
                SetInvalidErrorInternal(CPSErrorCodes.DupKeyField);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// The clone.
        /// </summary>
        /// <returns>
        /// The <see cref="object" />.
        /// </returns>
        public override object Clone()
        {
            var field = base.Clone() as BLRefField;
            // The backing field is cleared directly, not through the setter, so the source field's
            // attachment to the set is left alone. The clone attaches lazily later.
            field._internalCurRefSet = null;

            if (this.IsDefaultNode)
            {
                // A default node's clone starts with no selection, not with a copied record
                // reference.
                field.InternalValue = BlElementsConst.NoValidSelection.Key;
            }

            return field;
        }

        /// <summary>
        /// Gets AbsIndex.
        /// </summary>
        private int AbsIndex
        {
            get
            {
                return this.GetAbsIndex(this.Value);
            }
        }

        /// <summary>
        /// The get valid choix index.
        /// </summary>
        /// <param name="strValue">
        /// The str value.
        /// </param>
        /// <returns>
        /// The index <see cref="int" />.
        /// </returns>
        public int GetAbsIndex(string strValue)
        {
            var choices = this.AllChoices;

            // Without a reference set, a prepend value reports index 0 whatever its position in
            // the list, and everything else reports the no-selection index.
            if (!CheckReferSetAvailable())
            {
                if (this.IsCurValueIsInvalidIndex)
                {
                    return BlElementsConst.NoValidSelection.Value;
                }
                else if (IsCurValuePrependValue)
                {
                    return 0;
                }

                return BlElementsConst.NoValidSelection.Value;
            }

            if (choices == null || choices.Length == 0)
            {
                return BlElementsConst.NoValidSelection.Value;
            }

            // Both sides are trimmed, so surrounding whitespace does not affect the match. The
            // index counts prepend items first, as in AllChoices.
            var index = Array.FindIndex(choices, choice => choice.Trim() == strValue.Trim());
            if (index >= 0)
            {
                return index;
            }

            return BlElementsConst.NoValidSelection.Value;
        }

        /// <summary>
        /// The force set value internal.
        /// </summary>
        /// <param name="newCurReferSetType">
        /// The new Ref Set Type.
        /// </param>
        /// <param name="newValue">
        /// The new Value.
        /// </param>
        private void ForceSetValueInternal(string newCurReferSetType, string newValue)
        {
            // During data loading the backing value is written directly, skipping the Value setter
            // and its checks, and the record is resolved right away. Otherwise the normal setter
            // runs.
            if (this._documentHelper.OperationMode == OperationMode.DataLoading)
            {
                this._curRefSetType = newCurReferSetType;
                this.InternalValue = newValue;
                this.UpdateSelRecord();
            }
            else
            {
                this._curRefSetType = newCurReferSetType;
                this.Value = newValue;
            }
        }

        /// <summary>
        /// The _prepend value.
        /// </summary>
        private IList<KeyValuePair<int, ValueChoiceInfo>> prependKeyValueList
        {
            get
            {
                if (this._blFieldInternal._valueChoiceMap == null)
                {
                    // A new empty list is returned each time without being stored, so adding to it
                    // has no effect.
                    return new List<KeyValuePair<int, ValueChoiceInfo>>();
                }

                return this._blFieldInternal._valueChoiceMap;
            }

            set
            {
                this._blFieldInternal._valueChoiceMap = value;
                // The key caches are refreshed on every assignment so PrependKeys and
                // UniquePrependKeys follow the map.
                RefreshPrependKeysCache();
            }
        }

        /// <summary>
        /// The _refer set type.
        /// </summary>
        [DataMember]
        private string _curRefSetType = string.Empty;

        /// <summary>
        /// The _bl referfield constant property.
        /// </summary>
        [DataMember]
        protected BLReferFieldConstData BLReferFieldInternal = new BLReferFieldConstData();

        /// <summary>
        /// The regex matching a non-negative index.
        /// </summary>
        private static readonly Regex regex = new Regex("^[0-9]\\d*$");

        /// <summary>
        /// The refresh prepend keys cache.
        /// </summary>
        public void RefreshPrependKeysCache()
        {
            // Both caches are rebuilt from the same source. Duplicate names stay in _prependKeys
            // but are collapsed in _uniquePrependKeys.
            _uniquePrependKeys = new HashSet<string>();
            foreach (var item in prependKeyValueList)
            {
                _uniquePrependKeys.Add(item.Value.Name);
            }

            _prependKeys = this.prependKeyValueList.Select(t => t.Value.Name).ToList();
        }

        /// <summary>
        /// Gets AvaiRefSetTypeLst.
        /// </summary>
        public IList<string> AvaiRefSetTypeLst
        {
            get
            {
                // A RefeSetTypeList constraint may replace the list by reference. A null result
                // becomes a new empty list, so callers can use Contains without a null check.
                var availRefSetTypeList = BLReferFieldInternal._AvaiRefSetTypeList;
                var checkInfo = this.ConReferSetTypeList;
                if (checkInfo != null)
                {
                    this.CallConstraint(checkInfo, "RefeSetTypeList", ref availRefSetTypeList, ConstraintLevel.Element);
                    if (availRefSetTypeList == null)
                    {
                        return new List<string>();
                    }
                }

                return availRefSetTypeList;
            }
        }

        /// <summary>
        /// Gets or sets AvaiRefSetTypeLstOriginal.
        /// </summary>
        public IList<string> AvaiRefSetTypeLstOriginal
        {
            get
            {
                return BLReferFieldInternal._AvaiRefSetTypeList;
            }

            set
            {
                BLReferFieldInternal._AvaiRefSetTypeList = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether GlobalRefer.
        /// </summary>
        public bool GlobalRefer
        {
            get
            {
                return BLReferFieldInternal._GlobalRefer;
            }

            set
            {
                BLReferFieldInternal._GlobalRefer = value;
            }
        }

        /// <summary>
        /// Gets the ConValidSelRecord.
        /// </summary>
        [Constraint("Valid_Record")]
        public IReadOnlyList<ConsMethodInfo> ConValidSelRecord
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("Valid_Record");
            }
        }

        /// <summary>
        /// Gets the ConValidPrependValue.
        /// </summary>
        [Constraint("Valid_PrependValue")]
        public IReadOnlyList<ConsMethodInfo> ConValidPrependValue
        {
            get
            {
                return RetrieveMulitpleConsMethodInfo("Valid_PrependValue");
            }
        }

        /// <summary>
        /// Gets or sets the MasterFieldPath.
        /// </summary>
        public IList<string> MasterFieldPath
        {
            get
            {
                return BLReferFieldInternal._masterFieldPath;
            }

            set
            {
                BLReferFieldInternal._masterFieldPath = value;
            }
        }

        /// <summary>
        /// Gets the con referset type list.
        /// </summary>
        [Constraint("RefeSetTypeList")]
        public ConsMethodInfo ConReferSetTypeList
        {
            get
            {
                return RetrieveSingleConsMethodFromMultiplePerDataContext("RefeSetTypeList");
            }
        }

        /// <summary>
        /// Gets or sets ResetReferenceTo.
        /// </summary>
        public string ResetReferenceTo
        {
            get
            {
                return BLReferFieldInternal._resetReferenceTo;
            }

            set
            {
                BLReferFieldInternal._resetReferenceTo = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsRerferPool.
        /// </summary>
        public bool IsRerferPool
        {
            get
            {
                if (this.GlobalRefer)
                {
                    return true;
                }

                if (this.Document.DocMode == DocMode.Template)
                {
                    // In template mode, the field counts as a pool reference unless its single
                    // allowed set lives inside its own top set.
                    if (this.AvaiRefSetTypeLst != null && this.AvaiRefSetTypeLst.Count == 1
                        && ((IRecSetInternal)this.TopRecSet).IsContainsRecset(this.AvaiRefSetTypeLst[0]))
                    {
                        return false;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the CurReferSetType.
        /// </summary>
        public string CurReferSetType
        {
            get
            {
                // Non-UUID values never have a set type. This also keeps the throw below from
                // firing for prepend values.
                if (!InternalValue.IsUnqiueRecordIdentifier())
                {
                    return string.Empty;
                }

                CheckPropertyOfCurReferSetTypeUponSelRecordReady(this, _curRefSetType);

                // With a single original set type, the answer comes from the constraint-filtered
                // list, so a constraint can rename the only type. That list is assumed to have an
                // entry.
                if (this.AvaiRefSetTypeLstOriginal.Count == 1)
                {
                    return this.AvaiRefSetTypeLst[0];
                }

                return _curRefSetType;
            }

            set
            {
                _curRefSetType = value;
            }
        }

        /// <summary>
        /// The check property of cur refer set type upon sel record ready.
        /// </summary>
        /// <param name="refField">
        /// The refer field.
        /// </param>
        /// <param name="curRefSetType">
        /// The cur refer set type.
        /// </param>
        private static void CheckPropertyOfCurReferSetTypeUponSelRecordReady(IRefField refField, string curRefSetType)
        {
            if (string.IsNullOrEmpty(curRefSetType))
            {
                // constructor error, theorily impossible to happen
                throw new LegacyCommonException(
                CommonErrorCode.FieldReferSetTypeMiss,
                string.Format(CultureInfo.InvariantCulture, " [ConsChecking - BC3005]  {0} Cur refer set type is null", refField.FullRelPath));
            }
        }

        /// <summary>
        /// Gets RecSetPath.
        /// </summary>
        public string RecSetPath
        {
            get
            {
                if (this.RelationshipType == ReferRelationshipType.Fixed)
                {
                    return this.GetFixedReferRecSetPath(out string referSetName);
                }
                else if (this.RelationshipType == ReferRelationshipType.Master)
                {
                    return this.MasterReferRecSetPath;
                }
                else if (this.RelationshipType == ReferRelationshipType.MultipleTable)
                {
                    foreach (var setType in this.AvaiRefSetTypeLstOriginal)
                    {
                        var recSetPath = this.GetReferSetPath(setType);
                        if (!string.IsNullOrEmpty(recSetPath))
                        {
                            return recSetPath;
                        }
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the master refer rec set path.
        /// </summary>
        public string MasterReferRecSetPath
        {
            get
            {
                string referSetName = string.Empty;
                if (!string.IsNullOrEmpty(this.GetFixedReferRecSetPath(out referSetName)))
                {
                    if (this.MasterFieldPath != null)
                    {
                        var masterRecord = this.GetMasterFieldReferRecord();
                        if (masterRecord == null)
                        {
                            // With no master record yet, the bare set name is returned instead of
                            // a full path. That name is then resolved as a relative node by
                            // callers.
                            return referSetName;
                        }

                        var refSet = masterRecord.GetRecSetFromSelf(referSetName);
                        if (refSet != null)
                        {
                            return (refSet as BLNode).FullPath;
                        }
                        else
                        {
                            return referSetName;
                        }
                    }
                    else
                    {
                        // if there if no master field, the refer set type is invalid.
                        CheckReferField_IfMasterFieldPath();
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The check refer field if master field path.
        /// </summary>
        /// <exception cref="LegacyCommonException">
        /// </exception>
        private static void CheckReferField_IfMasterFieldPath()
        {
            throw new LegacyCommonException(CommonErrorCode.FieldReferSetTypeMiss, "miss master field");
        }

        /// <summary>
        /// Gets a value indicating whether RefSetAvailable.
        /// </summary>
        public bool RefSetAvailable
        {
            get
            {
                return this.CheckReferSetAvailable();
            }
        }

        /// <summary>
        /// This will be called internally by Constraint Maager for setting default Value.
        /// </summary>
        /// <param name="forceToDefault">
        /// The force To Default.
        /// </param>
        public void ResetReference(bool forceToDefault)
        {
            // Only the values "DEFAULT" and "NULL" act. Any other ResetReferenceTo value leaves
            // the field unchanged unless forceToDefault is set.
            if (forceToDefault || this.ResetReferenceTo == "DEFAULT")
            {
                // The value is changed only when it differs from the default. When Reset is not
                // allowed, the field is emptied instead.
                if (this.Default.ToString() != this.Value.ToString())
                {
                    if (this.CanReset())
                    {
                        this.Reset();
                    }
                    else
                    {
                        this.SetFieldValue(string.Empty);
                    }
                }
            }
            else if (this.ResetReferenceTo == "NULL")
            {
                this.SetFieldValue(string.Empty);
            }
        }

        /// <summary>
        /// The check refer set availability.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool CheckReferSetAvailable()
        {
            // For a multiple-table field it is enough that any one candidate set path resolves to
            // a node. internalCurRefSet is not touched on this branch.
            if (this.RelationshipType == ReferRelationshipType.MultipleTable)
            {
                foreach (var referSetType in this.AvaiRefSetTypeLstOriginal)
                {
                    var path = this.GetReferSetPath(referSetType);
                    if (this.GetNode(path) != null)
                    {
                        return true;
                    }
                }

                return false;
            }

            // Besides answering the question, this call also moves internalCurRefSet to the set it
            // resolves, so several getters that look read-only attach or detach the field as a
            // side effect.
            var refSetNode = GetNode(RecSetPath);
            if (refSetNode == null)
            {
                return false;
            }

            if (refSetNode is IRecSet)
            {
                // An empty record set counts as unavailable, except for a collection group, which
                // can be empty and still be referenced.
                if ((refSetNode as BLRecSet).TotalNum == 0 && 
                    (refSetNode as BLRecSet).RecSetType != SetType.CollectionGroup)
                {
                    return false;
                }

                if (ReferenceEquals(this.internalCurRefSet, refSetNode) == false)
                {
                    this.internalCurRefSet = refSetNode as BLRecSet;
                }

                return true;
            }

            // The path resolved to a node that is not a record set. This is logged and treated as
            // unavailable rather than thrown.
            BlLogManager.GetLogger("Core_Logger").Error("[ElementChecking 3020]", FormattableString.Invariant($"Field {this.FullPath} refers to incorrect reference path {(refSetNode as BLNode)?.FullPath}"));
            return false;
        }

        /// <summary>
        /// The attach to rec set.
        /// </summary>
        private void AttachToRecSet()
        {
            if (this.RelationshipType == ReferRelationshipType.Fixed)
            {
                string referSetName = null;
                BLRecSet refSet = this.GetNode(this.GetFixedReferRecSetPath(out referSetName)) as BLRecSet;
                this.internalCurRefSet = refSet;
            }
            else if (this.RelationshipType == ReferRelationshipType.Master)
            {
                var refSet = this.GetNode(this.RecSetPath) as BLRecSet;
                // A null set is handled even when unchanged, so a slave field whose master lost
                // its record is re-defaulted every time.
                if (!ReferenceEquals(refSet, this.internalCurRefSet) || refSet == null)
                {
                    if (refSet == null)
                    {
                        _selRecord = null;
                        var masterField = this.MasterField;
                        if (masterField != null)
                        {
                            // A slave falls back to its default prepend item when its master holds
                            // a prepend value, or when its multi-type set type is no longer
                            // allowed.
                            if (masterField.IsCurValuePrependValue
                                || (AvaiRefSetTypeLstOriginal.Count > 1 && !AvaiRefSetTypeLst.Contains(this._curRefSetType)))
                            {
                                this.DefaultValueSetterForSlaveField();
                            }
                        }
                    }

                    this.internalCurRefSet = refSet;
                }
            }
            else if (this.RelationshipType == ReferRelationshipType.MultipleTable)
            {
                BLRecSet refSet = null;
                // A multiple-table field attaches to whichever set holds its record, found by UUID
                // when no record is selected yet.
                if (_selRecord == null)
                {
                    var findResult = this.FindReferRecordFromOrignalRecords(Value).Item2;
                    if (findResult != null)
                    {
                        refSet = findResult.RecSet as BLRecSet;
                    }
                }
                else
                {
                    refSet = _selRecord.RecSet as BLRecSet;
                }


                this.internalCurRefSet = refSet;
            }
        }

        /// <summary>
        /// The default value setter for referred record's deletion
        /// </summary>
        /// <param name="recordUUID">
        /// Deleted Record UUId 
        /// </param>
        public void DefaultValueSetterForReferRecordDelete(string recordUUID)
        {
            if (InternalValue.IsUnqiueRecordIdentifier() && InternalValue == recordUUID)
            {
                Reset();

                // Reset can land back on the deleted UUID when the default resolves to it. In that
                // case the value is forced to no selection.
                if (InternalValue == recordUUID)
                {
                    Value = BlElementsConst.NoValidSelection.Key;
                }
            }
        }

        /// <summary>
        /// The default value setter for slave field with invalid _value.
        /// </summary>
        private void DefaultValueSetterForSlaveField()
        {
            if (!IsCurValuePrependValue && prependKeyValueList.Count > 0)
            {
                // Only a default that names a prepend item can be applied here. Any other default
                // is logged and the value is left as it is.
                if (PrependKeys.Contains(this._blFieldInternal.DefaultValue))
                {
                    this.Value = this._blFieldInternal.DefaultValue;
                }
                else
                {
                    BlLogManager.GetLogger("Core_Logger").Error("[Element Checking - BC3010]", FormattableString.Invariant($"{this.FullPath}: Default value setting error"));
                }
            }
        }

        /// <summary>
        /// The if need to update rec set.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        private bool IfNeedToUpdateRecSet()
        {
            // A fixed field attaches only once. Master and multiple-table fields recompute every
            // time, because their set depends on other state.
            if (this.RelationshipType == ReferRelationshipType.Fixed && this.internalCurRefSet == null)
            {
                return true;
            }
            else if (this.RelationshipType == ReferRelationshipType.Master)
            {
                return true;
            }
            else if (this.RelationshipType == ReferRelationshipType.MultipleTable)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The check if access rec set correct.
        /// </summary>
        /// <param name="dlRecSet">
        /// The dl rec set.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool CheckIfAccessRecSetCorrect(IRecSet dlRecSet)
        {
            // A multiple-table field accepts any set. Fixed and master fields accept only the
            // exact set they are attached to.
            if (this.RelationshipType == ReferRelationshipType.Fixed || this.RelationshipType == ReferRelationshipType.Master)
            {
                if (ReferenceEquals(this.internalCurRefSet, dlRecSet))
                {
                    return true;
                }
            }
            else if (this.RelationshipType == ReferRelationshipType.MultipleTable)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the relationship type.
        /// </summary>
        private ReferRelationshipType RelationshipType
        {
            get
            {
                // A non-null master path decides the type even when the list is empty. Only
                // without one does having more than one candidate set type mean multiple-table.
                if (this.MasterFieldPath != null)
                {
                    return ReferRelationshipType.Master;
                }
                else if (this.AvaiRefSetTypeLstOriginal != null && this.AvaiRefSetTypeLstOriginal.Count > 1)
                {
                    return ReferRelationshipType.MultipleTable;
                }
                else
                {
                    return ReferRelationshipType.Fixed;
                }
            }
        }

        /// <summary>
        /// The get all ava i records.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private IList<IRecord> GetAllAvaiRecords()
        {
            var lstRet = new List<IRecord>();
            if (!CheckReferSetAvailable())
            {
                return lstRet;
            }

            if (this.RelationshipType != ReferRelationshipType.MultipleTable)
            {
                if (this.internalCurRefSet == null)
                {
                    return lstRet;
                }

                // This returns the set's own list, not a copy.
                return internalCurRefSet.Records;
            }
            else
            {
                // This uses the constraint-filtered set types, while the record lookup uses the
                // original list, so a UUID can resolve even when its set is not offered as a
                // choice.
                foreach (var referSetType in this.AvaiRefSetTypeLst)
                {
                    var path = this.GetReferSetPath(referSetType);
                    if (this.GetNode(path) is BLRecSet recSet)
                    {
                        lstRet.AddRange(recSet.Records);
                    }
                }
            }

            return lstRet;
        }

        /// <summary>
        /// The find refer record from orignal records.
        /// </summary>
        /// <param name="uuid">
        /// The uuid.
        /// </param>
        /// <returns>
        /// Whether the refer path is valid, and the found <see cref="IRecord"/>.
        /// </returns>
        private (bool, IRecord) FindReferRecordFromOrignalRecords(string uuid)
        {
            if (!CheckReferSetAvailable())
            {
                return (false, null);
            }

            // For a fixed or master field, (true, null) means the set was reached but has no
            // record with this UUID. (false, null) above means no set was reachable at all.
            if (this.RelationshipType != ReferRelationshipType.MultipleTable)
            {
                if (this.internalCurRefSet == null)
                {
                    return (true, null);
                }

                return (true, internalCurRefSet.GetRecord(uuid));
            }
            else
            {
                // Each candidate set is searched by its plain path first, then as a templated path
                // with "[%d]" expanded over each index.
                foreach (var referSetType in this.AvaiRefSetTypeLstOriginal)
                {
                    var path = this.GetReferSetPath(referSetType);
                    var record = FindReferRecordFromPath(path, uuid);
                    if (record != null)
                    {
                        return (true, record);
                    }

                    record = this.FindReferRecordFromPathContainingAllRecords(path, uuid);
                    if (record != null)
                    {
                        return (true, record);
                    }
                }

                return (true, null);
            }
        }

        /// <summary>
        /// The find refer record from path.
        /// </summary>
        /// <param name="recSetPath">
        /// The path.
        /// </param>
        /// <param name="uuid">
        /// The uuid.
        /// </param>
        /// <returns>
        /// The <see cref="IRecord"/>.
        /// </returns>
        private IRecord FindReferRecordFromPath(string recSetPath, string uuid)
        {
            IRecord record = null;
            BLRecSet recSet = this.GetNode(recSetPath) as BLRecSet;
            if (recSet != null)
            {
                record = recSet.GetRecord(uuid);
            }

            return record;
        }

        /// <summary>
        /// After DF format/ view extension supporting, path may be:
        /// F1.F2[%d].F3 
        /// F1.F2[0] is invalid at this time
        /// F1.F2[%d].F3 is not acceptable by current logic.
        /// F1.F2.F3: F2 is an array  
        ///           But F2.1 is not generated yet, therefore, we need to make vp service happy.
        /// so if F2 is an array 
        ///    for record in F2[0....maxnum]
        ///       update: F1.F2[%d].F3 __ F1.F2[0].F3 
        /// </summary>
        /// <param name="recSetPath">
        /// The path.
        /// </param>
        /// <param name="uuid">
        /// The uuid.
        /// </param>
        /// <returns>
        /// The <see cref="IRecord"/>.
        /// </returns>
        private IRecord FindReferRecordFromPathContainingAllRecords(string recSetPath, string uuid)
        {
            IRecord record = null;
            // The "[%d]" placeholder is expanded over indices 0 to MaxNumOriginal - 1 of the
            // parent set. For example, "F1.F2[%d].F3" is tried as "F1.F2[0].F3", then
            // "F1.F2[1].F3", and so on, stopping at the first hit.
            int indexKd = recSetPath.IndexOf("[%d]", StringComparison.Ordinal);
            if (indexKd != -1)
            {
                var kdParent = recSetPath.Substring(0, indexKd);
                var parentRecSet = this.GetNode(kdParent) as IRecSet;
                for (int i = 0; i < parentRecSet.MaxNumOriginal; i++)
                {
                    var actualPath = recSetPath.Replace(kdParent + "[%d]", string.Format("{0}[{1}]", kdParent, i));
                    record = this.FindReferRecordFromPath(actualPath, uuid);
                    if (record != null)
                    {
                        break;
                    }
                }
            }

            return record;
        }

        /// <summary>
        /// The check element valid for bad value scenario.
        /// if BC3000/BC3005 is true for no valid option, CPS will produce a bad value.  
        /// valid value for refer field is UUID/NoValidSelection, if it's invalid index, return true
        /// if it's prepend Value or AvailableValue, we have to do the validation check, since refer reference value maybe invalidated.
        /// </summary>
        /// <returns>
        /// The <see cref="bool" />. Whether value is valid
        /// </returns>
        public override bool CheckIfInFixedRangeForInvalidField()
        {
            // An unapplicable template field is allowed to hold the no-selection marker without
            // being invalid.
            if (this.IsCurValueIsInvalidIndex && this.Document.DocMode == DocMode.Template && !Applicable)
            {
                return true;
            }

            return ValidateInternal();
        }

        /// <summary>
        /// Gets AllUISelectableRecords.
        /// </summary>
        public IList<IRecord> AllUISelectableRecords
        {
            get
            {
                return this.GetAllUISelectableRecords();
            }
        }

        /// <summary>
        /// The ui validate prepend item.
        /// </summary>
        /// <param name="prependValue">
        /// The prepend value.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool UIValidatePrependItem(string prependValue)
        {
            // For the currently held value, the stored UI validity is returned rather than being
            // recomputed.
            if (prependValue == InternalValue)
            {
                return UIValid;
            }

            return !Applicable || ValidatePrependItem(prependValue);
        }

        /// <summary>
        /// The ui validate available record.
        /// </summary>
        /// <param name="record">
        /// The record.
        /// </param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        public bool UIValidateAvailableRecord(IRecord record)
        {
            if (record == null)
            {
                return false;
            }

            // The current selection reports the stored UI validity. Other records are checked only
            // when the field is applicable.
            if (record.UUID == InternalValue)
            {
                return UIValid;
            }

            return !Applicable || ValidateAvailableRecord(record);
        }

        /// <summary>
        /// The generate choices if ref unav.
        /// </summary>
        /// <returns>
        /// The <see cref="string[]" />.
        /// </returns>
        private string[] GenerateChoicesIfRefUnav()
        {
            var choices = new List<string>();
            // With the set unavailable, the choices are the prepend keys plus the current value
            // while that value is still resolvable. Without prepend items, the current value is
            // kept as the only choice.
            if (this.prependKeyValueList.Count > 0)
            {
                choices.AddRange(this.PrependKeys);
                if (!this.isCurValueSelRecodUnAvailable)
                {
                    choices.Add(Value);
                }
            }
            else if (!string.IsNullOrEmpty(Value))
            {
                choices.Add(Value);
            }

            return choices.ToArray();
        }

        /// <summary>
        /// All choice items plus the current value: the current value if it is unavailable or invalid,
        /// then all prepend keys and all record UUIDs regardless of constraint settings.
        /// </summary>
        /// <returns>
        /// The choice list.
        /// </returns>
        private IList<string> GenerateAllChoiceItemPlusValue()
        {
            var records = this.GetAllAvaiRecords();
            var keyPrepend = this.PrependKeys;

            // Prepend
            var choices = new List<string>();

            // An unresolvable or no-selection value is listed first, so the UI can still show what
            // the field holds.
            if (this.isCurValueSelRecodUnAvailable || this.IsCurValueIsInvalidIndex)
            {
                choices.Add(Value);
            }

            if (keyPrepend.Count > 0)
            {
                choices.AddRange(keyPrepend);
            }

            choices.AddRange(records.Select(T => T.UUID));

            return choices;
        }

        /// <summary>
        /// The generate choices 4 records per input.
        /// The choices are displayed in order below:  
        ///       Prepend items
        ///       Records
        /// </summary>
        /// <param name="selRecords">
        /// The sel records.
        /// </param>
        /// <param name="selprependList">
        /// The selprepend list.
        /// </param>
        /// <returns>
        /// The <see cref="string[]"/>.
        /// </returns>
        private string[] GenerateChoices4RecordsPerInput(IList<IRecord> selRecords, IList<string> selprependList)
        {
            // The result is prepend items first, then record UUIDs. With prepend items ["A","B"]
            // and 3 records, the length is 5 and the records fill indexes 2 to 4.
            var retValue = new string[selRecords.Count + selprependList.Count];
            int index = 0;

            if (selprependList.Count > 0)
            {
                selprependList.CopyTo(retValue, index);
                index += selprependList.Count;
            }

            for (int i = 0; i < selRecords.Count; i++)
            {
                retValue[i + index] = selRecords[i].UUID;
            }

            return retValue;
        }

        /// <summary>
        /// Gets AllChoices.
        /// </summary>
        private string[] AllChoices
        {
            get
            {
                if (!this.CheckReferSetAvailable())
                {
                    return GenerateChoicesIfRefUnav();
                }

                return GenerateChoices4RecordsPerInput(this.AllAvailableRecords, this.PrependKeys);
            }
        }

        /// <summary>
        /// Gets ValidPrependKeys.
        /// </summary>
        private IList<string> ValidPrependKeys
        {
            get
            {
                return this.prependKeyValueList.Where(item => this.IsValidPrependValue(item.Value.Name))
                    .Select(item => item.Value.Name).ToList();
            }
        }

        /// <summary>
        /// The get all UI selectable records.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private IList<IRecord> GetAllUISelectableRecords()
        {
            return this.GetAllAvaiRecords().Where(item => item.UIVisible).ToList();
        }
    }
}
