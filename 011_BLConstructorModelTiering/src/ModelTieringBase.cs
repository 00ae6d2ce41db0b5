/*
 * Applies model-tiering (MTF) definitions to the data tree of fields and recordsets: it decides
 * what is tiered out, sets default values, value-choice visibility, ranges and record counts.
 * Methods such as ProcessRecset, ProcessFieldInternal and HandleNewAndResetFieldValueToDefault
 * read the shared engine `mte`. Each GetFieldTieringData or GetRecsetTieringData call reloads
 * `mte.ModelTieringData` for one node, so every step that reads it must run after the matching
 * lookup and before the next one. Derived classes provide the PAC type and per-record default
 * handling, and they can hook MVO, resource-string, master-field and fixup steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Constructor.Attribute;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using BL.Constructor.Interface.DataContract;
using BL.Constructor.Interface;
using BL.RFHooksInterfaces;

namespace BL.Constructor.ModelTiering
{
    /// <summary>
    /// Base for tiering processors. Derived classes set `ProductFamily`, `actionType` and `mte`
    /// before the Process* methods run, because every method here reads them.
    /// </summary>
    public abstract class ModelTieringBase
    {
        /// <summary>
        /// When true, MTF visibility is not applied to field TieredOut, and master recordsets are
        /// not topped up to DefaultRecords in ProcessRecset.
        /// </summary>
        protected bool isNoMVO = false;
        /// <summary>
        /// Chooses the path through the code: NEW_GUI, NEW_BASE, GOLDEN and COPY each enable
        /// different default-value and record-append steps.
        /// </summary>
        protected ActionTypes actionType;
        /// <summary>
        /// Shared tiering engine. Its ModelTieringData holds the data for whichever node was looked
        /// up last, so lookups and reads must stay paired.
        /// </summary>
        protected CModelTieringEngine mte;
        protected IRFHandlerFactory RfHandlerFactory;

        protected ModelTieringBase(IRFHandlerFactory rfHandlerFactory)
        {
            this.RfHandlerFactory = rfHandlerFactory;
        }

        /// <summary>
        /// Bit flags for the current product family. A node is family-tiered-out when its
        /// ResideProductFamily has no bit in common with this value.
        /// </summary>
        protected ProductFamily ProductFamily { get; set; }
        protected abstract PACType CurPac { get; }

        /// <summary>
        /// A node counts as a structure node when its full name contains the placeholder "%d". Only
        /// such fields get MTF values, and only they get per-record defaults.
        /// </summary>
        protected bool IsStructureNode(INode blNode)
        {
            return blNode.FullName.Contains("%d");
        }

        /// <summary>
        /// BLVersion.DefaultVersion on either bound means that side is open. For example,
        /// start=Default and end=5 accepts any version up to 5. Both bounds Default accepts every
        /// version. Both bounds set gives an inclusive range. The only false result comes from a
        /// version outside the bounds that are set.
        /// </summary>
        protected bool CheckVerionInRange(BLVersion version, BLVersion startVer, BLVersion endVer)
        {
            if (startVer.version == BLVersion.DefaultVersion &&
                endVer.version != BLVersion.DefaultVersion && version <= endVer)
            {
                return true;
            }
            if (startVer.version != BLVersion.DefaultVersion &&
                endVer.version == BLVersion.DefaultVersion && version >= startVer)
            {
                return true;
            }
            if (startVer.version == BLVersion.DefaultVersion &&
                endVer.version == BLVersion.DefaultVersion)
            {
                return true;
            }
            if (startVer.version != BLVersion.DefaultVersion &&
                endVer.version != BLVersion.DefaultVersion &&
                version >= startVer && version <= endVer)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes strValue into the field's Value and/or Default, parsing it for the field's type.
        /// </summary>
        protected void SetFieldValue(IField blField, string strValue, bool bSetValue, bool bSetDefaultValue)
        {
            var isStructureNode = IsStructureNode(blField);

            // Structure nodes never get their live Value from here; only their Default can be set.
            bSetValue = bSetValue && !isStructureNode;

            // Do not set key value, the key value is DM/IM set.
            if (blField.IsKeyField && !isStructureNode && bSetValue)
            {
                // For a key field the caller's string is discarded and replaced with the field's
                // own formatted key value, so the existing key is written back rather than
                // overwritten.
                var strField = blField as IStrField;
                if (strField != null)
                {
                    strValue = strField.GetFormattedKeyFieldValue();
                }
                else
                {
                    var intField = blField as IIntegerField;
                    if (intField != null)
                    {
                        strValue = intField.GetFormattedKeyFieldValue().ToString(CultureInfo.InvariantCulture);
                    }
                }
            }

            // The type checks run in this order, so a field that matches an earlier interface is
            // handled only by that branch.
            if (blField is IBoolField)
            {
                var boolField = blField as IBoolField;
                var fieldFullName = boolField.FullName;
                if (bSetValue)
                {
                    // TryParseEx receives the field full name, which lets a parse failure be tied
                    // to the field.
                    boolField.Value = strValue.TryParseEx <bool>(fieldFullName);
                }
                if (bSetDefaultValue)
                {
                    boolField.Default = strValue.TryParseEx<bool>(fieldFullName);
                }
            }
            else if (blField is IListField)
            {
                var listField = blField as IListField;
                if (bSetValue)
                {
                    listField.Value = strValue;
                }
                if (bSetDefaultValue)
                {
                    listField.Default = strValue;
                }
            }
            else if (blField is INumericField)
            {
                var numericField = blField;
                var fieldFullName = numericField.FullName;
                if (blField is IIntegerField)
                {
                    var intField = blField as IIntegerField;
                    if (bSetValue)
                    {
                        intField.Value = strValue.TryParseEx<int>(fieldFullName);
                    }
                    if (bSetDefaultValue)
                    {
                        intField.Default = strValue.TryParseEx<int>(fieldFullName);
                    }
                }
                else if (blField is IDecimalField)
                {
                    var decField = blField as IDecimalField;
                    if (bSetValue)
                    {
                        decField.Value = strValue.TryParseEx<decimal>(fieldFullName);
                    }
                    if (bSetDefaultValue)
                    {
                        decField.Default = strValue.TryParseEx<decimal>(fieldFullName);
                    }
                }
            }
            else if (blField is IRefField)
            {
                var refField = blField as IRefField;
                // Globally referenced ref fields are left untouched, for both Value and Default.
                if (refField.GlobalRefer)
                {
                    return;
                }
                if (bSetValue)
                {
                    refField.Value = strValue;
                }
                if (bSetDefaultValue)
                {
                    refField.Default = strValue;
                }
            }
            else if (blField is IStrField)
            {
                var strField = blField as IStrField;
                if (bSetValue)
                {
                    strField.Value = strValue;
                }
                if (bSetDefaultValue)
                {
                    strField.Default = strValue;
                }
            }
        }
        /// <summary>
        /// Hook called by ProcessStructureField after the MVO dynamic flags are set, so overrides
        /// can adjust them.
        /// </summary>
        protected virtual void SetFieldIsMVODynamic(IField blField)
        {
        }
        /// <summary>
        /// Turns the MTF per-record defaults into the field's DefaultValuePerRecords list. The
        /// outer key is a record number and the inner key a sub-record number, both 1-based, and
        /// both are shifted to 0-based here.
        /// </summary>
        protected void SetDefaultValuePerRecords(IField blField, Dictionary<int, Dictionary<int, string>> defaultValuesPerRecords)
        {
            // Nothing is done when there are no per-record defaults or the field is not a
            // structure node.
            if (null == defaultValuesPerRecords || !IsStructureNode(blField)) { return; }

            // Template documents skip pool-set fields entirely, so their existing per-record
            // defaults are kept.
            if (blField.Document.DocMode == DocMode.DOC_TEMPLATE
                && blField.Parent.RecSet.RecSetType == SetType.POOL_SET)
            { return; }

            var docMode = blField.Document.DocMode;
            var setType = blField.Parent.RecSet.RecSetType;

            var defaultValuePerRecordObjList = new List<DefaultValuePerRecordObj>();
            foreach (var recordDefaultValue in defaultValuesPerRecords)
            {
                var defaultValuePerRecordObj = new DefaultValuePerRecordObj();
                defaultValuePerRecordObj.DefaultValues = new Dictionary<int, string>();

                //testprepare sql script has no OPERATION records
                if ((int)docMode == (int)DocMode.DOC_STATIC_OPERATION &&
                    blField.Parent.RecSet.RecSetType != SetType.EMBEDDED_SET)
                {
                    defaultValuePerRecordObj.TopRecordNumber = recordDefaultValue.Key - 1;
                }
                else
                {
                    defaultValuePerRecordObj.TopRecordNumber = -1;
                }

                foreach (var defaultValuePair in recordDefaultValue.Value)
                {
                    defaultValuePerRecordObj.DefaultValues.Add(defaultValuePair.Key - 1, defaultValuePair.Value.ToString());
                }

                defaultValuePerRecordObjList.Add(defaultValuePerRecordObj);

            }

            // Replaces any previous list instead of merging with it.
            blField.DefaultValuePerRecords = defaultValuePerRecordObjList;

        }
        /// <summary>
        /// Recomputes visibility and keys of a list or ref field's value choices from the loaded
        /// MTF data. Other field types have no value list and return early.
        /// </summary>
        protected virtual void ProcessFieldValueList(IField blField)
        {
            IList<KeyValuePair<int, ValueChoiceInfo>> valueList = null;

            if (blField is IListField)
            {
                valueList = (blField as IListField).ValueChoiceMap;
            }
            else if (blField is IRefField)
            {
                valueList = (blField as IRefField).PrependKeyValueList;
            }

            if (valueList == null || !valueList.Any())
            {
                return;
            }
            else
            {
                // Every choice starts visible, so a choice not named in the MTF value list stays
                // visible.
                foreach (var valueChoice in valueList)
                {
                    valueChoice.Value.Visibility = true;
                }
                // Template documents keep all choices visible; elsewhere a name listed in
                // ValueList takes its visibility flag from MTF.
                if (blField.Document.DocMode != DocMode.DOC_TEMPLATE && mte.ModelTieringData.ValueList.Any())
                {
                    foreach (var valueChoice in valueList)
                    {
                        if (mte.ModelTieringData.ValueList.ContainsKey(valueChoice.Value.Name))
                        {
                            valueChoice.Value.Visibility= mte.ModelTieringData.ValueList[valueChoice.Value.Name];
                        }
                    }
                }

                // ValueListCPValue remaps the integer key of each named choice while keeping its
                // ValueChoiceInfo. This runs even for template documents.
                foreach (var item in mte.ModelTieringData.ValueListCPValue)
                {
                    var index = valueList.ToList().FindIndex(t => t.Value.Name == item.Key);
                    valueList[index] = new KeyValuePair<int, ValueChoiceInfo>(item.Value, valueList[index].Value);
                }

                // Ref fields cache their prepend keys, so the cache is rebuilt after keys may have
                // changed.
                if (blField is IRefField)
                {
                    (blField as IRefField).RefreshPrependKeysCache();
                }
            }
        }

        /// <summary>
        /// Applies the default value, numeric range/step and string length from the loaded MTF
        /// data, or else from the field attribute definition.
        /// </summary>
        protected void ProcessFieldAttributes(IField blField, bool processVirtual)
        {

            //when htm only need reset tiered out and default.must return after reset.
            if (blField.Document.DocMode == DocMode.DOC_TEMPLATE)
            {
                return;
            }
            // Fields of the two virtual radio recordsets are skipped unless virtual processing is
            // requested, a reset-to-default node exists, or the action is NEW_GUI.
            if (!processVirtual && !mte.ModelTieringData.IsContainResetToDefaultNode && actionType != ActionTypes.NEW_GUI)
            {
                if (blField.RecSet.Name == "VirtualRadioModel" || blField.RecSet.Name == "VirtualRadioOptions")
                {
                    return;
                }
            }
            var fieldAttribute = new BLAttrService(CurPac)
                                .GetFieldAttribute(blField.RecSet.Name, blField.Name);

            // An MTF default (even an empty string) wins over the attribute default. Only Default
            // is set, never Value.
            if (mte.ModelTieringData.DefaultValue != null)
            {
                SetFieldValue(blField, mte.ModelTieringData.DefaultValue, false, true);
            }
            else if (fieldAttribute != null)
            {
                var defaultValue = fieldAttribute.DefaultValue;

                // With ForceReferToFirst, the default becomes the number of prepend items for the
                // latest supported release, or "0" when no prepend strings are defined.
                if (fieldAttribute.ForceReferToFirst)
                {
                    var maxHandler = new MVOHandler(CurPac, this.RfHandlerFactory);
                    var maxMinRelease = maxHandler.GetMaxSupportedReleaseVersion();

                    defaultValue = String.IsNullOrEmpty(fieldAttribute.PrependStrings) ? "0" : ChoiceMapHelper<int>.GetInstance(
                        maxMinRelease, this.RfHandlerFactory).GetPrependItems(CurPac, fieldAttribute.PrependStrings).Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                SetFieldValue(blField, defaultValue, false, true);
            }

            //Field range setting
            if (blField is IIntegerField)
            {
                var rangeSection = GetRangeFieldSection<int>(fieldAttribute);
                var rangeStep = GetRangeFieldStep<int>(fieldAttribute);
                (blField as IIntegerField).SetFieldRange(rangeSection, rangeStep);
            }
            else if (blField is IDecimalField)
            {
                var rangeSection = GetRangeFieldSection<decimal>(fieldAttribute);
                var rangeStep = GetRangeFieldStep<decimal>(fieldAttribute);
                (blField as IDecimalField).SetFieldRange(rangeSection, rangeStep);
            }
            else if (blField is IStrField)
            {
                var strField = blField as IStrField;
                // A negative MTF MaxLength means not given, so the attribute length is used
                // instead.
                if (mte.ModelTieringData.MaxLength >= 0)
                {
                    strField.MaxLength = mte.ModelTieringData.MaxLength;
                }
                else if (fieldAttribute != null)
                {
                    strField.MaxLength = fieldAttribute.MaxLength;
                }
            }
            return;
        }

        /// <summary>
        /// Step comes from MTF when set, else from the attribute. When neither exists, an
        /// ArgumentNullException is thrown.
        /// </summary>
        private T GetRangeFieldStep<T>(CPField fieldAttribute) where T : struct
        {
            if (!string.IsNullOrEmpty(mte.ModelTieringData.StepValue))
            {
                return mte.ModelTieringData.StepValue.TryParseEx<T>();
            }
            if (fieldAttribute != null)
            {
                return fieldAttribute.Step.TryParseEx<T>();
            }
            throw new ArgumentNullException("fieldAttribute", "Field attribute definition error.");
        }

        /// <summary>
        /// Returns an array of [min, max] pairs, one per range section.
        /// </summary>
        private T[][] GetRangeFieldSection<T>(CPField fieldAttribute) where T : struct
        {
            // MTF range sections replace the attribute ranges completely. Example: sections
            // {"0":"10","20":"30"} give [[0,10],[20,30]].
            if (mte.ModelTieringData.RangeSections.Any())
            {
                var rangeResult = new T[mte.ModelTieringData.RangeSections.Count][];
                var rangeNo = 0;
                foreach (var rangePair in mte.ModelTieringData.RangeSections)
                {
                    rangeResult[rangeNo] = new[] { rangePair.Key.TryParseEx<T>(), rangePair.Value.TryParseEx<T>() };
                    ++rangeNo;
                }
                return rangeResult;
            }
            else
            {
                // Without MTF sections, the attribute ranges are used, and MTF MinValue/MaxValue
                // override only the first section's bounds.
                var rangeResult = fieldAttribute.GetRangeSection<T>();
                if (!string.IsNullOrEmpty(mte.ModelTieringData.MinValue))
                {
                    rangeResult[0][0] = mte.ModelTieringData.MinValue.TryParseEx<T>();
                }
                if (!string.IsNullOrEmpty(mte.ModelTieringData.MaxValue))
                {
                    rangeResult[0][1] = mte.ModelTieringData.MaxValue.TryParseEx<T>();
                }
                return rangeResult;
            }
        }

        //according to the new MTF MinRecords,MaxRecords,NewRecords,DefaultRecords
        private void ProcessRecsetNumber(IRecSet blRecset)
        {
            // Sets the recordset's min, max, max-pool and default counts from MTF values. Negative
            // MTF values mean not given and leave the current counts in place.
            int? minNum = null, maxNum = null, defaultNum = null;

            //Set recordset number only if it is from file
            if (mte.ModelTieringData.MaxRecords >= 0)
            {
                maxNum = mte.ModelTieringData.MaxRecords;
                blRecset.MaxNum = maxNum.Value;
            }
            if (mte.ModelTieringData.MaxPoolRecords >= 0)
            {
                blRecset.MaxPoolNum = mte.ModelTieringData.MaxPoolRecords;
            }
            else
            {
                if (blRecset.RecSetType == SetType.POOL_SET)
                {
                    blRecset.MaxPoolNum = blRecset.MaxNum;
                }
                else
                {
                    // A non-pool set's pool capacity is derived from how many records its ancestor
                    // sets can hold together.
                    blRecset.MaxPoolNum = CalculateMaxPoolNumberByParents(blRecset);
                }
            }

            if (mte.ModelTieringData.MinRecords >= 0)
            {
                minNum = mte.ModelTieringData.MinRecords;
                blRecset.MinNum = minNum.Value;
            }
            if (mte.ModelTieringData.DefaultRecords >= 0)
            {
                defaultNum = mte.ModelTieringData.DefaultRecords;
                blRecset.DefaultNum = defaultNum.Value;
            }

            // Only the counts taken from MTF are passed on, and those not given are null, so the
            // check can tell supplied values from existing ones.
            blRecset.ValidateCounts(minNum, maxNum, defaultNum);

        }

        /// <summary>
        /// Multiplies MaxNum up the recordset chain until the "Configs" set or the top is reached.
        /// Example: a set with MaxNum 4 under a parent with MaxNum 3 whose parent is Configs gives
        /// 4*3 = 12.
        /// </summary>
        private int CalculateMaxPoolNumberByParents(IRecSet blRecset)
        {
            var maxPoolNum = 1;

            var currentRecset = blRecset;
            while (currentRecset != null && currentRecset.Name != "Configs")
            {
                maxPoolNum = maxPoolNum * currentRecset.MaxNum;
                currentRecset = currentRecset.Parent.RecSet;
            }
            return maxPoolNum;
        }
        /// <summary>
        /// Loads field tiering data into `mte.ModelTieringData` and reports whether any exists. The
        /// bare field name takes precedence over "recset.field".
        /// </summary>
        protected bool GetFieldMTFData(string recsetName, string fieldName)
        {
            var fullName = recsetName + "." + fieldName;

            if (!mte.TieredFields.Contains(fieldName) && !mte.TieredFields.Contains(fullName))
            {
                return false;
            }

            // For CPS, defining the same field both by bare name and by full name is treated as a
            // definition error.
            if (mte.TieredFields.Contains(fieldName) && mte.TieredFields.Contains(fullName) && CurPac == PACType.CPS)
            {
                throw new LegacyCommonException(CommonErrorCode.CommonAlreadyExists, "MTF Definition Error.");
            }

            if (mte.TieredFields.Contains(fieldName))
            {
                mte.GetFieldTieringData(fieldName);
            }
            else
            {
                mte.GetFieldTieringData(fullName);
            }

            return true;
        }
        /// <summary>
        /// Full per-field pipeline for structure fields. The steps after the MTF lookup all read
        /// the data it loaded, so their order matters.
        /// </summary>
        protected void ProcessStructureField(IField blField, bool processVirtual)
        {
            if (!IsStructureNode(blField))
            {
                return;
            }

            (blField as INodeInternal).PossibleFamilyTieredOut = blField.ResideProductFamily != blField.Parent.Parent.ResideProductFamily;

            // Without MTF data, the field keeps its own TieredOut or inherits it from its
            // recordset, and none of the later steps run.
            if (!GetFieldMTFData(blField.Parent.RecSet.Name, blField.Name))
            {
                blField.TieredOut = blField.TieredOut || blField.Parent.RecSet.TieredOut;
                return;
            }
            ProcessResourceStringField(blField);

            // MVO dynamic behavior is disabled in CPS; otherwise FORCE_DYNAMIC sets both flags and
            // DYNAMIC sets only IsMVODynamic.
            if (BllContext.DefaultContext.IsCpsMode() || CurPac == PACType.CPS)
            {
                blField.IsForceMVODynamic = false;
                blField.IsMVODynamic = false;
            }
            else
            {
                blField.IsForceMVODynamic = mte.ModelTieringData.IsDefaultValueMVODynamic == MVODynamicType.FORCE_DYNAMIC;
                blField.IsMVODynamic = mte.ModelTieringData.IsDefaultValueMVODynamic == MVODynamicType.DYNAMIC
                                       || mte.ModelTieringData.IsDefaultValueMVODynamic == MVODynamicType.FORCE_DYNAMIC;
            }

            (blField as INodeInternal).IsPotentialMVOStaticTieredOut = mte.ModelTieringData.HasVisibility;
            (blField as INodeInternal).PossibleMVOTieredOutOnlyByOptions = mte.ModelTieringData.IsTieredByOptions;

            SetFieldIsMVODynamic(blField);
            SetDefaultValuePerRecords(blField, mte.ModelTieringData.DefaultValuesPerRecords);
            // TieredOut is decided before the value list and attributes are applied.
            ProcessFieldTieredOut(blField);
            ProcessFieldValueList(blField);
            ProcessFieldAttributes(blField, processVirtual);
            // Must follow the dynamic flags above, because it returns early for non-dynamic
            // fields.
            SetPossibleMVODefualtValueLst(blField);
            StructureFieldFixup(blField);
        }

        /// <summary>
        /// Logs a warning when a field tiered out only by options is also marked
        /// default-sensitive-if-tiered-out.
        /// </summary>
        private void CheckIsDefaultSensitiveIfTiredOut(IField blField)
        {
            if ((blField as INodeInternal).PossibleMVOTieredOutOnlyByOptions
                && blField.IsDefaultSensitiveIfTieredOut)
            {
                BlLogManager.GetLogger("Constructor_Logger").Warn("CheckIsDefaultSensitiveIfTiredOut",
                    $"May not need set the field {blField?.FullName} to default sensitive to true.");
            }
        }

        /// <summary>
        /// Collects every distinct default this MVO-dynamic field could take: the definition's
        /// default values, the attribute default, and all per-record and embedded-record defaults.
        /// </summary>
        protected void SetPossibleMVODefualtValueLst(IField blField)
        {
            if (!blField.IsMVODynamic)
            {
                return;
            }

            var fieldDefinition = mte.ModelTieringData.FieldDefinition;

            if (fieldDefinition == null)
            {
                return;
            }

            var defaultValues = new List<string>();
            if (fieldDefinition.DefaultValues != null &&
                fieldDefinition.DefaultValues.DefaultValue != null &&
                fieldDefinition.DefaultValues.DefaultValue.Any())
            {
                // The attribute default is added only when the definition lists default values of
                // its own.
                defaultValues = fieldDefinition.DefaultValues.DefaultValue.Select(t => t.Value).Distinct().ToList();

                var fieldAttribute = new BLAttrService(CurPac)
                    .GetFieldAttribute(blField.RecSet.Name, blField.Name);

                if (fieldAttribute != null && !defaultValues.Contains(fieldAttribute.DefaultValue))
                {
                    defaultValues.Add(fieldAttribute.DefaultValue);
                }
            }

            if (fieldDefinition.DefaultValuePerRecords != null
                && fieldDefinition.DefaultValuePerRecords.DefaultValuePerRecord != null
                && fieldDefinition.DefaultValuePerRecords.DefaultValuePerRecord.Record != null
                && fieldDefinition.DefaultValuePerRecords.DefaultValuePerRecord.Record.Any())
            {
                foreach (var record in fieldDefinition.DefaultValuePerRecords.DefaultValuePerRecord.Record)
                {
                    foreach (var embeddedRecord in record.EmbeddedRecord)
                    {
                        foreach (var setting in embeddedRecord.DefaultValueEmbeddedRecord)
                        {
                            if (!defaultValues.Contains(setting.Value))
                            {
                                defaultValues.Add(setting.Value);
                            }
                        }
                    }
                    foreach (var setting in record.DefaultValueRecord)
                    {
                        if (!defaultValues.Contains(setting.Value))
                        {
                            defaultValues.Add(setting.Value);
                        }
                    }
                }
            }
            blField.PossibleMVODefaultValueList = defaultValues;
        }

        /// <summary>
        /// Applies defaults for NEW_GUI, GOLDEN and COPY actions; all other actions return at once.
        /// </summary>
        protected void HandleNewAndResetFieldValueToDefault(IField blField)
        {
            if (actionType != ActionTypes.NEW_GUI &&
                actionType != ActionTypes.GOLDEN &&
                actionType != ActionTypes.COPY)
            {
                return;
            }

            // For NEW_GUI and virtual fields the MTF data is looked up here. For other fields this
            // relies on the data ProcessStructureField already loaded for the same field.
            if (actionType == ActionTypes.NEW_GUI || blField.IsVirtual)
            {
                if (!GetFieldMTFData(blField.Parent.RecSet.Name, blField.Name))
                {
                    return;
                }
            }

            // For virtual CPX fields with ResetToDefault 1 or 3, both Value and Default are reset,
            // followed by the per-record defaults.
            if (blField.IsVirtual && this.CurPac == PACType.CPX)
            {
                // Reset the virtual node default but not basemodel node
                if (this.mte.ModelTieringData.ResetToDefault == 1 || this.mte.ModelTieringData.ResetToDefault == 3)
                {
                    if (this.mte.ModelTieringData.DefaultValue != null)
                    {
                        this.SetFieldValue(blField, this.mte.ModelTieringData.DefaultValue, true, true);
                    }
                    this.ProcessDefaultValuesPerRecord(blField);
                }
            }

            // NEW_GUI always applies per-record defaults, so a virtual CPX field in NEW_GUI with
            // ResetToDefault 1 or 3 goes through ProcessDefaultValuesPerRecord twice.
            if (this.actionType == ActionTypes.NEW_GUI)
            {
                this.ProcessDefaultValuesPerRecord(blField);
            }
        }

        /// <summary>
        /// Derived classes apply per-record default values using the currently loaded MTF data.
        /// </summary>
        protected abstract void ProcessDefaultValuesPerRecord(IField blField);

        /// <summary>
        /// Entry point for one field. Structure processing must come first, because the default
        /// handling can reuse its loaded MTF data.
        /// </summary>
        protected void ProcessFieldInternal(IField blField, bool processVirtual)
        {
            try
            {
                ProcessStructureField(blField, processVirtual);
                HandleNewAndResetFieldValueToDefault(blField);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the field name added, and the original exception
                // kept as the inner exception.
                var error = string.Format(CultureInfo.InvariantCulture, "MTF field [{0}] process failed. {1}", blField.Name, ex.Message);
                throw new LegacyCommonException(CommonErrorCode.GenericError, error, ex);
            }
        }

        protected virtual void StructureFieldFixup(IField blField)
        {
        }

        protected virtual void ProcessResourceStringField(IField blField)
        {

        }

        /// <summary>
        /// Order of precedence: a tiered-out grandparent node, then a family mismatch, then MTF
        /// visibility. Example: field family 0b0101 with current family 0b0010 gives 0, so the
        /// field is tiered out.
        /// </summary>
        private void ProcessFieldTieredOut(IField blField)
        {
            blField.TieredOut = false;
            if (blField.Parent.Parent != null && blField.Parent.Parent.TieredOut)
            {
                blField.TieredOut = true;
            }
            else if ((blField.ResideProductFamily & ProductFamily) == 0)
            {
                blField.TieredOut = true;
            }
            else if (!isNoMVO)
            {
                // With isNoMVO set, TieredOut stays false unless one of the two checks above
                // applied.
                blField.TieredOut = !mte.ModelTieringData.IsVisible;
            }
            ProcessMasterFieldTieredOut(blField);
        }

        protected virtual void ProcessMasterFieldTieredOut(IField blField) { }

        /// <summary>
        /// Processes one recordset: MTF lookup, counts, tiered-out state, then default records.
        /// </summary>
        protected void ProcessRecset(IRecSet blRecset)
        {
            var familyTieredOut = (blRecset.ResideProductFamily & ProductFamily) == 0;

            // A missing definition is tolerated only for virtual, root-level or radio-specific
            // sets; any other set throws.
            if (!mte.TieredRecordsets.Contains(blRecset.Name))
            {
                if (blRecset.IsVirtual || blRecset.Parent.IsTheRootNode() || blRecset.IsRadioSpecific)
                {
                    return;
                }
                throw new ArgumentOutOfRangeException(nameof(blRecset), $"================Recset {blRecset?.Name} MTF definition missing.");
            }

            mte.GetRecsetTieringData(blRecset.Name);

            ProcessRecsetNumber(blRecset);

            ProcessRecordsetTieredOut(blRecset, familyTieredOut);

            // Family-tiered-out sets get no default records.
            if (!familyTieredOut)
            {
                AppendDefaultRecords(blRecset);
            }

            // Master sets are topped up to DefaultRecords with records marked as already existing.
            // Example: DefaultRecords 3 and TotalNum 1 append 2 records. A negative DefaultRecords
            // appends none.
            if (blRecset.RecSetNatureType == NatureType.MASTER && !isNoMVO)
            {
                var count = blRecset.TotalNum;
                for (var index = 0; index < mte.ModelTieringData.DefaultRecords - count; index++)
                {
                    blRecset.AppendRecordWoChildSet().CreateRel = CreateRelationship.REL_ALREADY_EXIST;
                }
            }

        }

        /// <summary>
        /// Family mismatch forces TieredOut; otherwise MTF visibility decides, and an embedded set
        /// can still inherit tiering from its parent.
        /// </summary>
        protected virtual void ProcessRecordsetTieredOut(IRecSet blRecset, bool familyTieredOut)
        {
            if (familyTieredOut)
            {
                blRecset.TieredOut = true;
            }
            else
            {
                blRecset.TieredOut = !mte.ModelTieringData.IsVisible;
                ProcessEmbeddedSetTieredOutbyParent(blRecset);
            }
        }

        /// <summary>
        /// Only turns TieredOut on, never off, and only for embedded sets whose grandparent node is
        /// tiered out.
        /// </summary>
        protected void ProcessEmbeddedSetTieredOutbyParent(IRecSet blRecset)
        {
            if (!blRecset.TieredOut && blRecset.RecSetType == SetType.EMBEDDED_SET &&
                blRecset.Parent.Parent != null && blRecset.Parent.Parent.TieredOut)
            {
                blRecset.TieredOut = true;
            }
        }

        /// <summary>
        /// Appends default records for new-document actions or when ResetToDefault is 1 or 3. The
        /// appended records are marked REL_CAUSE_REMOVE.
        /// </summary>
        private void AppendDefaultRecords(IRecSet blRecset)
        {
            if (IsStructureNode(blRecset)) { return; }

            // Visibility conditions that enforce a maximum of 0 or clear the recordset suppress
            // appending.
            if (mte.ModelTieringData.ConditionTypes.ContainsKey("RecordsetVisibility"))
            {
                if (mte.ModelTieringData.ConditionTypes["RecordsetVisibility"] == ConditionType.ENFORCE_MAX_0_OPERATION ||
                    mte.ModelTieringData.ConditionTypes["RecordsetVisibility"] == ConditionType.CLEAR_RECORDSET_OPERATION)
                {
                    return;
                }
            }

            if (actionType == ActionTypes.NEW_GUI || actionType == ActionTypes.NEW_BASE ||
                mte.ModelTieringData.ResetToDefault == 1 || mte.ModelTieringData.ResetToDefault == 3)
            {
                var appendCount = -1;

                // NewRecordPerRecord is keyed by the 1-based number of the parent record and
                // overrides the general counts.
                if (mte.ModelTieringData.NewRecordPerRecord.Any())
                {
                    var parentRecord = blRecset.Parent as IRecord;
                    if (parentRecord != null && mte.ModelTieringData.NewRecordPerRecord.ContainsKey(parentRecord.RecNum + 1))
                    {
                        appendCount = mte.ModelTieringData.NewRecordPerRecord[parentRecord.RecNum + 1];
                    }
                }

                // Example: NEW_GUI with NewRecords -1 and DefaultRecords 2 gives appendCount 2, so
                // with TotalNum 0 two records are appended.
                if (appendCount < 0)
                {
                    if (actionType == ActionTypes.NEW_BASE)
                    {
                        appendCount = mte.ModelTieringData.DefaultRecords;
                    }
                    else
                    {
                        appendCount = mte.ModelTieringData.NewRecords >= 0 ? mte.ModelTieringData.NewRecords : mte.ModelTieringData.DefaultRecords;
                    }
                }

                // If no count was given anywhere (appendCount still -1), one record is appended.
                // newCount below is then negative, so nothing more is added.
                if (appendCount == -1)
                {
                    blRecset.AppendRecordWoChildSet().CreateRel = CreateRelationship.REL_CAUSE_REMOVE;
                }

                var newCount = appendCount - blRecset.TotalNum;
                if (newCount > 0)
                {
                    for (int index = 0; index < newCount; index++)
                    {
                        blRecset.AppendRecordWoChildSet().CreateRel = CreateRelationship.REL_CAUSE_REMOVE;
                    }
                }
            }
        }

        /// <summary>
        /// Adds four alias flags, at most one of them true, for the given family. Dictionary.Add
        /// throws if any of these keys is already present.
        /// </summary>
        protected void BuildCommonAliasDic(Dictionary<string, bool> aliasDic, ProductFamily productFamily)
        {
            aliasDic.Add("AMP", productFamily == ProductFamily.BL_PART_DB_TYPE_AMP);
            aliasDic.Add("APX", productFamily == ProductFamily.BL_PART_DB_TYPE_APX);
            aliasDic.Add("A_PHONEIX", productFamily == ProductFamily.BL_PART_DB_TYPE_LINK_WEAR);
            aliasDic.Add("DENALI", productFamily == ProductFamily.BL_PART_DB_TYPE_MASTR_V);
        }

        /// <summary>
        /// Builds default and visibility info for each (recordset, field) pair, keyed
        /// "recordset.field". Entries come from MTF when data exists, else from the attribute.
        /// </summary>
        protected Dictionary<string, MTFData> GetMTFDataInCurrentMVO(Dictionary<string, string> fieldsName)
        {
            var result = new Dictionary<string, MTFData>();
            foreach (var field in fieldsName)
            {
                var mtfData = new MTFData();
                var fieldAttribute = new BLAttrService(CurPac)
                                            .GetFieldAttribute(field.Key, field.Value);

                // An empty or missing MTF default falls back to the attribute default.
                if (!GetFieldMTFData(field.Key, field.Value) || string.IsNullOrEmpty(mte.ModelTieringData.DefaultValue))
                {
                    mtfData.DefaultValue = fieldAttribute.DefaultValue;
                }
                else
                {
                    mtfData.DefaultValue = mte.ModelTieringData.DefaultValue;
                }

                // An attribute family of 0 applies to all families; otherwise no common bit with
                // the current family hides the field.
                if (fieldAttribute.ProductFamily != 0 &&
                    (fieldAttribute.ProductFamily & (int)this.ProductFamily) == 0)
                {
                    mtfData.TieredOut = true;
                    mtfData.Visibility = false;
                }
                else if (!GetFieldMTFData(field.Key, field.Value))
                {
                    mtfData.Visibility = fieldAttribute.Visible;
                }
                else
                {
                    mtfData.TieredOut = !mte.ModelTieringData.IsVisible;
                    mtfData.Visibility = mte.ModelTieringData.IsVisible;
                }
                result.Add($"{field.Key}.{field.Value}", mtfData);
            }
            return result;
        }

        /// <summary>
        /// Returns MinRecords per recordset name, reloading the engine data for each one. A name
        /// given twice throws on Add.
        /// </summary>
        public Dictionary<string, int> GetRecsetNumber(List<string> recsetName)
        {
            var result = new Dictionary<string, int>();
            foreach (var recset in recsetName)
            {
                mte.GetRecsetTieringData(recset);
                result.Add(recset, mte.ModelTieringData.MinRecords);
            }
            return result;
        }

        /// <summary>
        /// Empty tiering data by default; derived classes can return real virtual recordset data.
        /// </summary>
        public virtual VirtualCPRecsetTieringData GetVirtualCPRecsetTieringData(string recsetName)
        {
            return new VirtualCPRecsetTieringData();
        }

        /// <summary>
        /// Empty tiering data by default; derived classes can return real virtual field data.
        /// </summary>
        public virtual VirtualCPFieldTieringData GetVirtualCPFieldTieringData(string fieldName)
        {
            return new VirtualCPFieldTieringData();
        }

    }
}
