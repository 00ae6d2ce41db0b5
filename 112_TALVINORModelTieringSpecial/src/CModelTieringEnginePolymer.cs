/*
 * Layers per-release custom engines over the base model tiering engine and merges what they report
 * into this engine's own tiering data. The constructor turns the version and product family into a
 * release version, keeps a copy of the options and picks or builds an inheritance handler. It then
 * calls InitCustomEngine, which builds one CModelTieringEngineCustom for each release that has
 * new-fields resources and collects their tiered fields. Field lookups run the base engine first
 * and then every custom engine in list order. Each hit is merged into this.ModelTieringData
 * through OverWriteValue, so a later engine's values land on top of earlier ones.
 */
namespace TALVINOR.ModelTiering.Special
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Constructor.ModelTiering;
    using BL.Constructor.ModelTiering.Engine;
    using BL.RFHooksInterfaces;
    using BL.Utility;
    using DependencyInjectionMainContainer;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.ModelTiering.Special.ModelInheritances;
    using FormattableStringFactory = System.Runtime.CompilerServices.FormattableStringFactory;

    /// <summary>
    /// CModelTiering engine, extends from CTModelTieringEngine.
    /// It's for Conflict scenario and Radio Framwork where need to load one customized engine from the base engine.
    /// </summary>
    public class CModelTieringEnginePolymer : CModelTieringEngine
    {
        /// <summary>
        /// This flag is special for Test Case. Default value is false. When this value is true, the testing config file is enabled.
        /// </summary>
        public static readonly bool TestFlag = false;

        /// <summary>
        /// Stays null when no handler is passed and either the product family is null or no release
        /// version was resolved, which is why InitCustomEngineEnumerateVersions calls it with ?.
        /// </summary>
        public readonly IModelInheritanceHandler ModelInheritanceHandler;

        /// <summary>
        /// Compared with blVersion in the constructor, so that an unmapped version equal to it does
        /// not raise NotValidVersion.
        /// </summary>
        private static readonly BLVersion ZERO_VERSION = new BLVersion("00.00.00");

        /// <summary>
        /// The BL version parsed from the given version
        /// </summary>
        private readonly BLVersion blVersion;

        /// <summary>
        /// Copy of the original options
        /// </summary>
        private Dictionary<string, bool> originalOptions = new Dictionary<string, bool>();

        #region Property

        /// <summary>
        /// Gets a list to store the custom engines
        /// </summary>
        protected List<CModelTieringEngineCustom> CustomEngineList { get; } = new List<CModelTieringEngineCustom>();

        /// <summary>
        /// Gets ReleaseVersion of polymer
        /// </summary>
        public string ReleaseVersion { get; private set; }

        /// <summary>
        /// Gets ProductFamily of polymer
        /// </summary>
        public ProductFamily? ProductFamily { get; private set; }

        /// <summary>
        /// Gets or sets originalOptions, internal protected for printing log.
        /// </summary>
        protected internal Dictionary<string, bool> OriginalOptions
        {
            get
            {
                return this.originalOptions;
            }

            set
            {
                // The setter keeps a copy, so later changes to the caller's dictionary do not
                // reach this snapshot. A null value makes the Dictionary copy constructor throw
                // ArgumentNullException.
                this.originalOptions = this.MakeOptionsCopy(value);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CModelTieringEnginePolymer" /> class.
        /// </summary>
        /// <param name="curPac">current pac</param>
        /// <param name="bolLoadTieringData">is or not load tiered data</param>
        /// <param name="dctAllOptions">all option from fpsoption</param>
        /// <param name="version">blVersion of pre-MTF xml</param>
        /// <param name="productFamily">product</param>
        /// <param name="modelInheritanceHandler">model inheritance handler</param>
        public CModelTieringEnginePolymer(
            PACType curPac,
            bool bolLoadTieringData,
            Dictionary<string, bool> dctAllOptions,
            string version,
            ProductFamily? productFamily,
            IModelInheritanceHandler modelInheritanceHandler = null)
            : base(curPac, bolLoadTieringData, dctAllOptions, version, DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>())
        {
            // The second test is true only when productFamily is null. On this branch blVersion
            // stays null, and InitCustomEngine then loads every sorted release version.
            if (string.IsNullOrEmpty(version) || !(productFamily != null))
            {
                this.ReleaseVersion = null;
            }
            else
            {
                this.blVersion = new BLVersion(version);
                this.ReleaseVersion = this.blVersion.ToReleaseVersion((ProductFamily)productFamily);
                // An empty release version means the version maps to no release of this product
                // family. It is an error unless blVersion matches ZERO_VERSION.
                if (string.IsNullOrEmpty(this.ReleaseVersion) && this.blVersion != ZERO_VERSION)
                {
                    throw new LegacyCommonException(
                        Pritatro.Common.LegacyCustomException.CommonErrorCode.NotValidVersion,
                        FormattableString.Invariant($"Codeplug Version {version} is not supported for {productFamily.Value}"));
                }
            }

            // This must be set before the handler is built and before InitCustomEngine, because
            // both read OriginalOptions.
            this.OriginalOptions = dctAllOptions;
            this.ProductFamily = productFamily;
            // A handler passed by the caller wins. Otherwise one is built only when a release
            // version was resolved, because it needs blVersion.
            if (modelInheritanceHandler != null)
            {
                this.ModelInheritanceHandler = modelInheritanceHandler;
            }
            else if (productFamily != null && !string.IsNullOrEmpty(this.ReleaseVersion))
            {
                var DIFactory = DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
                // The handler receives the base engine's live options, the option snapshot and the
                // alias map, and it is then used in InitCustomEngineEnumerateVersions.
                this.ModelInheritanceHandler = new ModelInheritanceHandler(DIFactory, this.blVersion, this.m_AllOptions, this.OriginalOptions, this.m_ModelTieringAliasMap);
            }

            // This runs last because it reads ReleaseVersion, blVersion, ProductFamily,
            // OriginalOptions and ModelInheritanceHandler.
            this.InitCustomEngine();
        }

        /// <summary>
        /// Make a copy of the options
        /// </summary>
        /// <param name="options">Options to be copied</param>
        /// <returns>Copy of the options</returns>
        private Dictionary<string, bool> MakeOptionsCopy(Dictionary<string, bool> options)
        {
            // The copy is shallow, but the values are bools, so the copy and the source change
            // independently.
            return new Dictionary<string, bool>(options);
        }

        #region Polymer5k custom method for getting FieldTieringData and OverWriteValue

        /// <summary>
        /// Initialization for Custom Engines. It will do config file comparison, to decide to initialize Custom Engines or not.
        /// </summary>
        /// <returns>Collection of release versions of the custom engine that are initialized.</returns>
        protected internal List<SupportVersion> InitCustomEngine()
        {
            // Clearing lets a repeated call rebuild the list instead of appending duplicates.
            // TieredFields is not cleared here, so fields gathered earlier stay.
            this.CustomEngineList.Clear();
            var allSortedReleaseVersions = Helper.GetSortReleaseVersion(this.ProductFamily);
            var needLoadVersion = new List<SupportVersion>();
            if (string.IsNullOrEmpty(this.ReleaseVersion) || this.blVersion == null)
            {
                needLoadVersion = allSortedReleaseVersions;
            }
            else
            {
                foreach (var v in allSortedReleaseVersions)
                {
                    var releaseBLVersion = v.ToBLVersion();
                    // Every release whose major and mid parts do not exceed blVersion's is kept,
                    // and the loop stops at the exact release. Example: with sorted releases A
                    // (1.0), B (2.0), C (3.0), a blVersion of 2.x and release B, the loop keeps A
                    // and B and never reaches C.
                    if (releaseBLVersion.IsLessThanMajMid(this.blVersion) || releaseBLVersion.EqualsMajMid(this.blVersion))
                    {
                        needLoadVersion.Add(v);
                        if (v.release.Equals(this.ReleaseVersion, StringComparison.Ordinal))
                        {
                            break;
                        }
                    }
                }
            }

            // Init custom engine for each version
            this.InitCustomEngineEnumerateVersions(needLoadVersion);
            // The returned list can include releases that have no new-fields resources, even
            // though no engine was built for them.
            return needLoadVersion;
        }

        /// <summary>
        /// Iterates the all release versions to initialize custom engines.
        /// </summary>
        /// <param name="needLoadVersion">The need load version.</param>
        private void InitCustomEngineEnumerateVersions(List<SupportVersion> needLoadVersion)
        {
            foreach (var version in needLoadVersion)
            {
                // Releases without new-fields resources are skipped, because
                // CModelTieringEngineCustom.GetFieldsConfig would throw KeyNotFoundException for
                // them.
                if (Consts.NewFieldsFilesMap.ContainsKey(version.release))
                {
                    // Each engine gets its own option copy, so one release's options are not
                    // shared with another's. The same copy is later passed to
                    // InsertPrecursorOptions.
                    Dictionary<string, bool> optionsForVersion = this.MakeOptionsCopy(this.OriginalOptions);
                    // The PAC type is fixed to CPS and tiering data is always loaded. The
                    // SupportVersion's value becomes the engine version and its release becomes
                    // the release version.
                    var customEngine = new CModelTieringEngineCustom(PACType.CPS, true, optionsForVersion, version.value, version.release);
                    foreach (string tieredField in customEngine.TieredFields)
                    {
                        // Fields are merged without duplicates, so this engine reports every
                        // tiered field from every loaded release.
                        if (!TieredFields.Contains(tieredField))
                        {
                            this.TieredFields.Add(tieredField);
                        }
                    }

                    // insert Precursor Options first.
                    this.ModelInheritanceHandler?.InsertPrecursorOptions(version, optionsForVersion);

                    // The list order is the order of needLoadVersion, and the field lookups walk
                    // it in that order.
                    this.CustomEngineList.Add(customEngine);
                }
            }
        }

        /// <summary>
        /// Gets field tiering data, it won't call SetFinalValue. It can call until custom engine's GetFieldTieringData is called.
        /// Align with Gets source engine first, only call the custom engine file if need.
        /// </summary>
        /// <param name="fieldName">Field name.</param>
        public override void GetFieldTieringData(string fieldName)
        {
            // Either isContainsField becomes true or exception is set on every path, and the
            // method throws only if nothing matched.
            bool isContainsField = false;
            Exception exception = null;
            if (this.IsFieldExist(fieldName))
            {
                try
                {
                    // If the base call throws, its exception is kept, and the custom engines still
                    // get a chance to supply the field.
                    base.GetFieldTieringData(fieldName);
                    isContainsField = true;
                }
                catch (Exception e)
                {
                    exception = e;
                    isContainsField = false;
                }
            }
            else
            {
                exception = new ArgumentOutOfRangeException("fieldName", FormattableString.Invariant($"{fieldName} doesn't exist in MTF!"));
            }

            // A custom engine that finds the field sets isContainsField, and that cancels the
            // error recorded above.
            this.GetFieldTieringDataEnumerateCustomEngines(fieldName, ref isContainsField, ref exception);

            if (!isContainsField)
            {
                // The exception thrown is the first one recorded, whether from the base engine,
                // from the missing-field check or from a custom engine.
                throw exception;
            }
        }

        private void GetFieldTieringDataEnumerateCustomEngines(string fieldName, ref bool isContainsField, ref Exception exception)
        {
            foreach (var engine in this.CustomEngineList)
            {
                if (engine.IsFieldExist(fieldName))
                {
                    this.GetFieldTieringDataEnumerateCustomEnginesExecute(fieldName, ref isContainsField, ref exception, engine);
                }
                else
                {
                    // An error is filled in only when none exists yet and nothing has matched, so
                    // the first error stays the one reported.
                    if (exception == null && !isContainsField)
                    {
                        exception = new ArgumentOutOfRangeException("fieldName", FormattableString.Invariant($"{fieldName} doesn't exist in MTF!"));
                    }
                }
            }
        }

        private void GetFieldTieringDataEnumerateCustomEnginesExecute(string fieldName, ref bool isContainsField, ref Exception exception, CModelTieringEngineCustom engine)
        {
            try
            {
                engine.GetFieldTieringData(fieldName);
                // The first successful engine fully overwrites this engine's data, nulls included,
                // because nothing valid is there yet. Later engines merge only the values they set
                // themselves.
                if (!isContainsField)
                {
                    OverWriteValue(engine.ModelTieringData, true);
                }
                else
                {
                    OverWriteValue(engine.ModelTieringData, false);
                }

                isContainsField = true;
            }
            catch (Exception e)
            {
                // A failing engine neither clears an earlier match nor replaces an earlier error.
                if (exception == null)
                {
                    exception = e;
                }
            }
        }

        /// <summary>
        /// Try to get a field's filed tiering data
        /// <para>
        /// 1. Run source engine first, only run custom engine until hit.
        /// </para>
        /// </summary>
        /// <param name="fieldName">A field name</param>
        /// <param name="errorMsg">The errormsg return.</param>
        /// <returns>True if the field name exists in m_TieredFields, false otherwise</returns>
        public override bool TryGetFieldTieringData(string fieldName, out string errorMsg)
        {
            bool hasValue = false;
            errorMsg = string.Empty;
            if (this.IsFieldExist(fieldName))
            {
                // The base engine is asked only when it knows the field, so errorMsg stays empty
                // if the base lacks it.
                hasValue = base.TryGetFieldTieringData(fieldName, out errorMsg);
            }

            foreach (var engine in this.CustomEngineList)
            {
                if (engine.IsFieldExist(fieldName))
                {
                    bool success = engine.TryGetFieldTieringData(fieldName, out errorMsg);
                    // The merge runs even when this engine's lookup fails. Full overwrite is
                    // chosen from hasValue before this engine's result is counted, and errorMsg
                    // ends as the last engine's message.
                    OverWriteValue(engine.ModelTieringData, !hasValue);
                    if (success)
                    {
                        hasValue = true;
                    }
                }
            }

            if (!hasValue)
            {
                // This replaces any message left by the engines when no engine supplied the field.
                errorMsg = fieldName + " not exist in MTF!";
            }

            return hasValue;
        }

        /// <summary>
        /// For CModelTieringEngineCustom's all types of Values in Model, call this method will overwrite the custom engine's value on this engine's value.
        /// fullOverWrite : true will directly overwrite all items into this model;false will check if any value of a specific key is confliction.
        /// </summary>
        /// <param name="overWriteData">The override data.</param>
        /// <param name="fullOverWrite">is full overwrite if true, otherwise not.</param>
        private void OverWriteValue(CModelTieringData overWriteData, bool fullOverWrite)
        {
            // Every helper below writes into this engine's data, and overWriteData is only read.
            CModelTieringData source = this.ModelTieringData;

            OverWriteValueAttributes(overWriteData, fullOverWrite, source);

            OverWriteValueListCPValue(overWriteData, source);

            OverWriteValueList(overWriteData, fullOverWrite, source);

            OverWriteValueDefaultValuesPerRecords(overWriteData, source);

            // Range sections are merged before removals are applied, so a section the same engine
            // both adds and marks removed ends up removed.
            OverWriteValueRangeSections(overWriteData, source);

            OverWriteValueRemovedRangeSections(overWriteData, source);

            // The flags are ORed, so once any engine sets one to true it stays true across merges.
            bool hasVisibility = overWriteData.HasVisibility || source.HasVisibility;
            source.SetPropertyValue(PropertyName.HasVisibility, hasVisibility);

            bool isTieredByOptions = overWriteData.IsTieredByOptions || source.IsTieredByOptions;
            source.SetPropertyValue(PropertyName.IsTieredByOptions, isTieredByOptions);

            bool isPossbileMVODynamic = overWriteData.IsPossbileMVODynamic || source.IsPossbileMVODynamic;
            source.SetPropertyValue(PropertyName.IsPossbileMVODynamic, isPossbileMVODynamic);

            // Unlike the flags around it, this value is taken from the latest engine as is, even
            // when it is false.
            source.SetPropertyValue(PropertyName.IsDefaultValueMVODynamic, overWriteData.IsDefaultValueMVODynamic);

            bool isContainResetToDefaultNodes = overWriteData.IsContainResetToDefaultNode || source.IsContainResetToDefaultNode;
            source.SetPropertyValue(PropertyName.IsContainResetToDefaultNodes, isContainResetToDefaultNodes);

            OverWriteValuePossibleFPSDefaultValue(overWriteData, source);

            OverWriteValueConditionType(overWriteData, source);
        }

        private static void OverWriteValueAttributes(CModelTieringData overWriteData, bool fullOverWrite, CModelTieringData source)
        {
            // The non-short-circuit | still evaluates both sides. Without fullOverWrite, an
            // attribute is copied only when the custom engine set it: visibility matched, a
            // non-null value, MaxLength other than -1, or ResetToDefault other than 0.
            if (overWriteData.IsVisibilityMatched | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.IsVisible, overWriteData.IsVisible);
            }

            if (overWriteData.DefaultValue != null | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.DefaultValue, overWriteData.DefaultValue);
            }

            if (overWriteData.MinValue != null | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.MinValue, overWriteData.MinValue);
            }

            if (overWriteData.MaxValue != null | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.MaxValue, overWriteData.MaxValue);
            }

            if (overWriteData.StepValue != null | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.StepValue, overWriteData.StepValue);
            }

            if (overWriteData.MaxLength != -1 | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.MaxLength, overWriteData.MaxLength);
            }

            if (overWriteData.ResetToDefault != 0 | fullOverWrite)
            {
                source.SetPropertyValue(PropertyName.ResetToDefault, overWriteData.ResetToDefault);
            }
        }

        private static void OverWriteValueListCPValue(CModelTieringData overWriteData, CModelTieringData source)
        {
            // Entries are replaced key by key whatever fullOverWrite is. Keys that exist only in
            // source are kept.
            if (overWriteData.ValueListCPValue != null && overWriteData.ValueListCPValue.Any())
            {
                foreach (string key in overWriteData.ValueListCPValue.Keys)
                {
                    source.ValueListCPValue[key] = overWriteData.ValueListCPValue[key];
                }
            }
        }

        private static void OverWriteValueList(CModelTieringData overWriteData, bool fullOverWrite, CModelTieringData source)
        {
            if (fullOverWrite)
            {
                // A full overwrite copies every value-list entry. Source entries with other keys
                // are still kept, because nothing is removed.
                foreach (string key in overWriteData.ValueList.Keys)
                {
                    source.ValueList[key] = overWriteData.ValueList[key];
                }
            }
            else if (overWriteData.IsValueListMatched != null && overWriteData.IsValueListMatched.Any())
            {
                // A partial merge copies only the keys listed in IsValueListMatched, and each of
                // these keys must also be in overWriteData.ValueList or the indexer throws
                // KeyNotFoundException.
                foreach (string key in overWriteData.IsValueListMatched.Keys)
                {
                    source.ValueList[key] = overWriteData.ValueList[key];
                }
            }
        }

        private static void OverWriteValueDefaultValuesPerRecords(CModelTieringData overWriteData, CModelTieringData source)
        {
            if (overWriteData.DefaultValuesPerRecords != null && overWriteData.DefaultValuesPerRecords.Any())
            {
                foreach (int recordIndex in overWriteData.DefaultValuesPerRecords.Keys)
                {
                    // Empty inner dictionaries are skipped, so no empty record entry is created in
                    // source.
                    if (overWriteData.DefaultValuesPerRecords[recordIndex] != null && overWriteData.DefaultValuesPerRecords[recordIndex].Any())
                    {
                        OverWriteValueDefaultValuesPerRecordsEnumerate(overWriteData, source, recordIndex);
                    }
                }
            }
        }

        private static void OverWriteValueDefaultValuesPerRecordsEnumerate(CModelTieringData overWriteData, CModelTieringData source, int recordIndex)
        {
            foreach (int defaultValuesindex in overWriteData.DefaultValuesPerRecords[recordIndex].Keys)
            {
                // The check sits inside the loop, so only its first pass can add the record.
                // Example: source {0:{1:"a"}} merged with {0:{2:"b"},3:{0:"c"}} gives
                // {0:{1:"a",2:"b"},3:{0:"c"}}.
                if (!source.DefaultValuesPerRecords.ContainsKey(recordIndex))
                {
                    source.DefaultValuesPerRecords.Add(recordIndex, new Dictionary<int, string>());
                }

                source.DefaultValuesPerRecords[recordIndex][defaultValuesindex] =
                            overWriteData.DefaultValuesPerRecords[recordIndex][defaultValuesindex];
            }
        }

        private static void OverWriteValueRangeSections(CModelTieringData overWriteData, CModelTieringData source)
        {
            if (overWriteData.RangeSections != null && overWriteData.RangeSections.Any())
            {
                foreach (double key in overWriteData.RangeSections.Keys)
                {
                    // Sections with the same key are replaced, and sections with other keys are
                    // kept.
                    source.RangeSections[key] = overWriteData.RangeSections[key];
                }
            }
        }

        private static void OverWriteValueRemovedRangeSections(CModelTieringData overWriteData, CModelTieringData source)
        {
            if (overWriteData.RemovedRangeSections != null && overWriteData.RemovedRangeSections.Any())
            {
                foreach (double key in overWriteData.RemovedRangeSections.Keys)
                {
                    // Only entries flagged true remove a section. An entry flagged false is
                    // ignored and does not restore one.
                    if (overWriteData.RemovedRangeSections[key])
                    {
                        if (source.RangeSections.ContainsKey(key))
                        {
                            source.RangeSections.Remove(key);
                        }
                        else
                        {
                            // Removing a section that source does not hold is an error, and it
                            // stops the rest of the merge for this call.
                            throw new ArgumentOutOfRangeException("overWriteData", FormattableString.Invariant($"The minValue {key} doesn't exist in pre-MTF!"));
                        }
                    }
                }
            }
        }

        private static void OverWriteValuePossibleFPSDefaultValue(CModelTieringData overWriteData, CModelTieringData source)
        {
            if (overWriteData.PossibleFPSDefaultValue != null && overWriteData.PossibleFPSDefaultValue.Any())
            {
                foreach (int key in overWriteData.PossibleFPSDefaultValue.Keys)
                {
                    // Lists are merged as a union in first-seen order. Example: source [x] merged
                    // with [x, y] becomes [x, y].
                    if (!source.PossibleFPSDefaultValue.ContainsKey(key))
                    {
                        source.PossibleFPSDefaultValue.Add(key, new List<string>());
                    }

                    foreach (string item in overWriteData.PossibleFPSDefaultValue[key])
                    {
                        if (!source.PossibleFPSDefaultValue[key].Contains(item))
                        {
                            source.PossibleFPSDefaultValue[key].Add(item);
                        }
                    }
                }
            }
        }

        private static void OverWriteValueConditionType(CModelTieringData overWriteData, CModelTieringData source)
        {
            if (overWriteData.ConditionTypes != null && overWriteData.ConditionTypes.Any())
            {
                foreach (string key in overWriteData.ConditionTypes.Keys)
                {
                    // Keys are replaced per key. The custom engine's visibility callback adds a
                    // "Visibility" entry here when one of its conditions matches.
                    source.ConditionTypes[key] = overWriteData.ConditionTypes[key];
                }
            }
        }

        #endregion
    }
}
