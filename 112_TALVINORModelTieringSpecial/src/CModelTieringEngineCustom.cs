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

    /// <summary>
    /// CModelTieringEngineCustom loads release specific fields config on top of CModelTieringEngine to support Polymer5k
    /// </summary>
    public class CModelTieringEngineCustom : CModelTieringEngine
    {
        #region Variable

        /// <summary>
        /// Suffix of the test fields config file.
        /// </summary>
        private const string Test_Fields = "Fields.Test.xml.rm";

        /// <summary>
        /// The collections to store multi version xml file
        /// </summary>
        private readonly static Dictionary<string, Fields> newFieldsMap = new Dictionary<string, Fields>();

        /// <summary>
        /// Store versions already initialized
        /// </summary>
        private readonly static Dictionary<string, bool> iscalcateExpressType = new Dictionary<string, bool>();

        private readonly static object lockobj = new object();

        private readonly IRFHandlerFactory _rfHandlerFactory;

        /// <summary>
        /// The pac type.
        /// </summary>
        private readonly PACType pacType;

        /// <summary>
        /// The version.
        /// </summary>
        private readonly string _version;

        #endregion

        /// <summary>
        /// Each instance is bound to one release version. Construction loads and prepares the
        /// fields for that release, so a release missing from the new-fields map throws
        /// KeyNotFoundException here.
        /// </summary>
        public CModelTieringEngineCustom(PACType curPac, bool bolLoadTieringData, Dictionary<string, bool> dctAllOptions, string version, string releaseVersion)
            : base(curPac, bolLoadTieringData, dctAllOptions, version, DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>())
        {
            // A second lookup of the same factory that was passed to the base constructor, kept so
            // that GetFields can reach the repository manager.
            _rfHandlerFactory = DependencyInjectionMainContainer.MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
            pacType = curPac;
            _version = version;
            this.ReleaseVersion = releaseVersion;
            // Visibility is evaluated by the custom handler. It must be in place before
            // LoadConfigFields runs so that the tiering data built from the release fields uses
            // it.
            m_modelTieringData.ProcessMTFNodeForVisibility = ProcessMTFNodeForVisibilityCustom;
            this.LoadConfigFields();
        }

        /// <summary>
        /// Gets release version of polymer
        /// </summary>
        public string ReleaseVersion { get; private set; }

        /// <summary>
        /// Get the names of fields config by release version.
        /// </summary>
        /// <returns>List of config file name</returns>
        private List<string> GetFieldsConfig()
        {
            // An unknown release is reported with the release string as the exception message
            // instead of falling back to an empty list.
            if (!Consts.NewFieldsFilesMap.ContainsKey(this.ReleaseVersion))
            {
                throw new KeyNotFoundException(this.ReleaseVersion);
            }

            return Consts.NewFieldsFilesMap[this.ReleaseVersion];
        }

        /// <summary>
        /// Get the binary config file which includes configuration for dynamic controls, and initializes the config.
        /// </summary>
        /// <returns>Fields, including dyanmic control information parsed from the config file</returns>
        private Fields GetFields()
        {
            // newFieldsMap is static and shared by all engines. The lock makes sure each release
            // is built and added exactly once when engines are created in parallel, since
            // Dictionary.Add would throw on a duplicate key.
            lock (lockobj)
            {
                if (!newFieldsMap.ContainsKey(this.ReleaseVersion))
                {
                    List<string> fieldsConfigFilesInVersion = this.GetFieldsConfig();
                    Fields fields = new Fields();
                    fields.Init();
                    foreach (string configFile in fieldsConfigFilesInVersion)
                    {
                        // Files ending in the test suffix, compared case-insensitively, are
                        // included only when CModelTieringEnginePolymer.TestFlag is set. Because
                        // the result is cached per release, the flag value at first load decides
                        // for the lifetime of the process.
                        if (configFile.EndsWith(Test_Fields, StringComparison.OrdinalIgnoreCase)
                                   && !CModelTieringEnginePolymer.TestFlag)
                        {
                            continue;
                        }

                        // Every file in the release is merged into one Fields instance, in the
                        // order the map lists them.
                        fields.Add(this._rfHandlerFactory.GetRepositoryManager(PACType.CPS).GetResourceData<Fields>(configFile));
                    }

                    newFieldsMap.Add(this.ReleaseVersion, fields);
                }

                // The returned Fields object is shared by every engine for the same release, so the
                // per-item values computed later are visible to all of them.
                return newFieldsMap[this.ReleaseVersion];
            }
        }

        /// <summary>
        /// Sets model tiering data by config file
        /// </summary>
        private void LoadConfigFields()
        {
            // The order matters. Fields must be assigned before the tiered field list is rebuilt
            // from them, and the FPS options must be set before the express types and FPS-control
            // flags are computed.
            m_ModelTieringFields = this.GetFields();

            TieredFields.Clear();
            ModelTieringData.ResetFields(m_ModelTieringFields);
            this.GetFieldsWithTieringData();
            m_modelTieringData.SetFPSOptions(this.GetFPSOptions(this.pacType, this._version));
            this.CalculateExpressAdditionalPropertyCustom();
        }

        /// <summary>
        /// Method for testing by overriding all options.
        /// </summary>
        /// <param name="options">The all options to be reset</param>
        public void ResetAllOptionsForTest(Dictionary<string, bool> options)
        {
            // Both the engine's option set and the tiering data's option set are replaced, so
            // later evaluations on either side use the new options.
            m_AllOptions = options;
            m_modelTieringData.ResetAllOptionsForTest(options);
        }

        /// <summary>
        /// Process Visibility node.
        /// </summary>
        /// <param name="node">Visibility node or valuelist visibility's visibilitynode</param>
        /// <returns>Complied result</returns>
        private bool ProcessMTFNodeForVisibilityCustom(Visibility node)
        {
            // The first condition that evaluates true decides visibility. Later entries are never
            // checked once one matches, and if none matches, the node's default is used.
            foreach (MTFSetting setting in node.IsVisible)
            {
                try
                {
                    if (m_modelTieringData.EvaluateOptions(setting.FullCondition))
                    {
                        // Dictionary.Add throws if "Visibility" is already a key in ConditionTypes
                        // from an earlier evaluation on the same data.
                        m_modelTieringData.ConditionTypes.Add("Visibility", setting.ExpressType);
                        m_modelTieringData.IsVisibilityMatched = true;
                        return setting.Value.TryParseEx<bool>();
                    }
                }
                catch (Exception e)
                {
                    // A null dereference caused by a missing XML attribute is detected by its
                    // English runtime message. Any other exception, or the same one under a
                    // different UI culture, is rethrown unchanged.
                    if (e.Message.Equals("Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(
                            CommonErrorCode.XMLElementAttributeNotExist,
                            "Visibility tag, default or option attribute not found.",
                            e);
                    }

                    throw;
                }
            }

            return node.Default;
        }

        /// <summary>
        /// Calculates all attributes added according to fileds defined in release xml config
        /// </summary>
        private void CalculateExpressAdditionalPropertyCustom()
        {
            // With no release version there are no release fields to annotate.
            if (this.ReleaseVersion == null)
            {
                // New xml is not included, no action is required
                return;
            }

            // The computed values are written into the shared cached Fields objects, so they are
            // calculated only once per release, under the same static lock that guards the cache.
            lock (lockobj)
            {
                if (!iscalcateExpressType.ContainsKey(this.ReleaseVersion))
                {
                    this.CalculateExpressAdditionalPropertyCustomEnumerateFields();
                    this.CalculateExpressAdditionalPropertyCustomEnermuateRecordset();
                    iscalcateExpressType.Add(this.ReleaseVersion, true);
                }
            }
        }

        /// <summary>
        /// Calculates all attributes added according to fileds defined in release xml config
        /// </summary>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFields()
        {
            // Visibility and value-list conditions receive an express type, while default-value
            // conditions receive an FPS-control flag instead.
            foreach (Field field in m_ModelTieringFields.Field)
            {
                this.CalculateExpressAdditionalPropertyCustomEnumerateFieldsVisible(field);
                this.CalculateExpressAdditionalPropertyCustomEnumerateFieldsValueList(field);
                this.CalculateExpressAdditionalPropertyCustomEnumerateFieldsDefaultValue(field);

                // default value per record
                if (field.DefaultValuePerRecords != null
                    && field.DefaultValuePerRecords.DefaultValuePerRecord != null
                    && field.DefaultValuePerRecords.DefaultValuePerRecord.Record != null)
                {
                    foreach (Record defaultValuePerRecord in field.DefaultValuePerRecords.DefaultValuePerRecord.Record)
                    {
                        this.CalculateExpressAdditionalPropertyCustomEnumerateFieldsDefaultValueRecord(defaultValuePerRecord);
                        this.CalculateExpressAdditionalPropertyCustomEnumerateFieldsEmbeddedRecord(defaultValuePerRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Calculating attributes for Visible
        /// </summary>
        /// <param name="field">Field</param>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFieldsVisible(Field field)
        {
            if (field.Visibility != null && field.Visibility.IsVisible != null)
            {
                foreach (MTFSetting item in field.Visibility.IsVisible)
                {
                    item.ExpressType = m_modelTieringData.CalculateConditionTypes(item.FullCondition);
                }
            }
        }

        /// <summary>
        /// Calculating attributes for ValueList
        /// </summary>
        /// <param name="field">field</param>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFieldsValueList(Field field)
        {
            if (field.ValueLists != null && field.ValueLists.ValueList != null)
            {
                foreach (ValueList valueList in field.ValueLists.ValueList)
                {
                    // ValueListIsVisible is iterated without a null check, unlike the other
                    // collections in this class.
                    foreach (MTFSetting item in valueList.ValueListIsVisible)
                    {
                        item.ExpressType = m_modelTieringData.CalculateConditionTypes(item.FullCondition);
                    }
                }
            }
        }

        /// <summary>
        /// Calculating attributes for Default Value
        /// </summary>
        /// <param name="field">field</param>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFieldsDefaultValue(Field field)
        {
            if (field.DefaultValues != null && field.DefaultValues.DefaultValue != null)
            {
                foreach (MTFSetting item in field.DefaultValues.DefaultValue)
                {
                    item.IsFPSOptionControl = m_modelTieringData.IsFPSControl(item.FullCondition);
                }
            }
        }

        /// <summary>
        /// Calculating attributes for Default Value Record
        /// </summary>
        /// <param name="defaultValuePerRecord">the default value per record</param>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFieldsDefaultValueRecord(Record defaultValuePerRecord)
        {
            if (defaultValuePerRecord.DefaultValueRecord != null)
            {
                foreach (MTFSetting item in defaultValuePerRecord.DefaultValueRecord)
                {
                    item.IsFPSOptionControl = m_modelTieringData.IsFPSControl(item.FullCondition);
                }
            }
        }

        /// <summary>
        /// Calculating attributes for Embedded Record
        /// </summary>
        /// <param name="defaultValuePerRecord">the default value per record</param>
        private void CalculateExpressAdditionalPropertyCustomEnumerateFieldsEmbeddedRecord(Record defaultValuePerRecord)
        {
            if (defaultValuePerRecord.EmbeddedRecord != null)
            {
                foreach (EmbeddedRecord embeddedRecord in defaultValuePerRecord.EmbeddedRecord)
                {
                    // DefaultValueEmbeddedRecord is iterated without a null check.
                    foreach (MTFSetting item in embeddedRecord.DefaultValueEmbeddedRecord)
                    {
                        item.IsFPSOptionControl = m_modelTieringData.IsFPSControl(item.FullCondition);
                    }
                }
            }
        }

        /// <summary>
        /// Calculating attributes for recordset
        /// </summary>
        private void CalculateExpressAdditionalPropertyCustomEnermuateRecordset()
        {
            // Recordsets come from the base engine's recordset data, not from the release fields
            // file, yet they are still marked as calculated under this release's key.
            foreach (Recordset recordset in m_ModelTieringRecset.Recordset)
            {
                if (recordset.RecordsetVisibility != null && recordset.RecordsetVisibility.RecordsetIsVisible != null)
                {
                    foreach (MTFSetting item in recordset.RecordsetVisibility.RecordsetIsVisible)
                    {
                        item.ExpressType = m_modelTieringData.CalculateConditionTypes(item.FullCondition);
                    }
                }
            }
        }
    }
}
