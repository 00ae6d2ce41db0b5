/*
 * Builds the model tiering state for one PAC type and answers questions about it. InitTieringData
 * loads the tiering resources once per PAC into the static TieringDataCache under lockObj, then
 * copies references to the cached objects into the instance fields. When loading is requested, the
 * public constructor validates the recordset, field and PCI definitions, fills the caller's option
 * dictionary with defaults and alias results, and wraps everything in a CModelTieringData. It then
 * precomputes condition types on the shared settings. The query methods scan the cached field
 * definitions or delegate to m_modelTieringData, which stays null unless loading was requested.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Globalization;
using System.IO;
using BL.RFHooksInterfaces;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.ModelTiering;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Utilities.RepositoryManager;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// The ModelTieringEngine is built around the Model Tiering Toolset.
    /// The Model Tiering Toolset handles everything that has to do with togging the UI of CPS 
    /// (fields selectable, tabs enabled/disabled, etc) based on radio profile selected - Version + Host Model
    /// </summary>
    public class CModelTieringEngine : ITornevanModelTieringEngine
    {
        /// <summary>
        /// Static lock shared by every instance; it guards all reads and writes of TieringDataCache
        /// in InitTieringData, GetFPSOptions and CalculateExpressAdditionalProperty.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Per-AliasMap cache of refined alias data: Item1 maps raw alias names to their combined
        /// expressions, Item2 maps upper-cased names to expressions with other aliases substituted
        /// in. The cached dictionaries themselves are handed out, so every caller shares the same
        /// instances.
        /// </summary>
        private static readonly ConcurrentDictionary<AliasMap, Tuple<Dictionary<string, string>, Dictionary<string, string>>> AliasCache = new ConcurrentDictionary<AliasMap, Tuple<Dictionary<string, string>, Dictionary<string, string>>>();
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so the defaults and alias results
        /// added by the constructor are visible to the caller and to CModelTieringData.
        /// </summary>
        protected Dictionary<string, bool> m_AllOptions;
        /// <summary>
        /// Replaced by the cached per-PAC instance in InitTieringData; the initializer only matters
        /// before that call.
        /// </summary>
        public SupportedHOptions ModelTieringHOptions { get; private set; } = new SupportedHOptions();
        public SupportedVersions ModelTieringSupportedVersions { get; private set; } = new SupportedVersions();
        protected CModelTieringData m_modelTieringData;

        public CModelTieringData ModelTieringData
        {
            get { return m_modelTieringData; }
        }

        /// <summary>
        /// Trimmed names of every tiered field, filled by GetFieldsWithTieringData; duplicates
        /// collapse in the set.
        /// </summary>
        public HashSet<string> TieredFields { get; } = new HashSet<string>();


        /// <summary>
        /// Maps each PCI field name to its update criteria, each an array of option, parameter and
        /// value; the FIRMWARE_VERSION criterion is always the last entry of a list.
        /// </summary>
        public Dictionary<string, List<string[]>> PCIFieldsAndUpdateCriteria { get; } = new Dictionary<string, List<string[]>>();


        /// <summary>
        /// After InitTieringData, this and the next fields point at objects shared through
        /// TieringDataCache with every engine of the same PAC, so changes to their settings (such
        /// as ExpressType) are seen by all of them.
        /// </summary>
        protected Fields m_ModelTieringFields = new Fields();
        protected Recordsets m_ModelTieringRecset = new Recordsets();
        public HashSet<string> TieredRecordsets { get; } = new HashSet<string>();
        protected AliasMap m_ModelTieringAliasMap = new AliasMap();
        private XmlDocument m_ModelTieringPCI = new XmlDocument();
        /// <summary>
        /// Upper-cased alias names mapped to fully substituted expressions; this is the AliasCache
        /// dictionary, not a private copy.
        /// </summary>
        protected Dictionary<string, string> _expandedAliasMaps = new Dictionary<string, string>();
        private readonly IRFHandlerFactory _rfHandlerFactory;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="curPac">PAC type</param>
        /// <param name="bolLoadTieringData">Turns loading of tiering data on/off</param>
        /// <param name="dctAllOptions">A dictionary of all available options. This is not optional, it is required.</param>
        /// <param name="version">Firmware version</param>
        public CModelTieringEngine(PACType curPac, bool bolLoadTieringData, Dictionary<string, bool> dctAllOptions, string version, 
            IRFHandlerFactory rfHandlerFactory)
        {
            // Assigned before the try because InitTieringData needs the factory to reach the
            // repository.
            _rfHandlerFactory = rfHandlerFactory;
            try
            {
                // This check sits inside the try, so the ArgumentNullException reaches the caller
                // wrapped in a LegacyCommonException.
                if (dctAllOptions == null)
                {
                    throw new ArgumentNullException("dctAllOptions", "dctAllOptions is null, a null AllOptions is not allowed.");
                }
            
                // Fills the definition fields from the cache; every later step reads them.
                InitTieringData(curPac);
                m_AllOptions = dctAllOptions;

                // With the flag off, only the definition fields are set: TieredFields,
                // TieredRecordsets and PCIFieldsAndUpdateCriteria stay empty and
                // m_modelTieringData stays null.
                if (bolLoadTieringData)
                {
                    // Must run before BuildAliasEvaluations so that every option and model name is
                    // already in the dictionary, with a default of false, when alias expressions
                    // are evaluated.
                    GetAllModelNumbersAndSupportedOptions();
                    GetRecordsetsWithTieringData();
                    GetFieldsWithTieringData();
                    GetPciFieldsWithTieringData();
                    // Refine mode data
                    _expandedAliasMaps = 
                        BuildAliasEvaluations(version, m_ModelTieringAliasMap, m_AllOptions);
                    
                    // Receives the same option dictionary instance, now holding the defaults and
                    // alias results.
                    m_modelTieringData = new CModelTieringData(version, m_AllOptions, m_ModelTieringFields, m_ModelTieringRecset);
                    m_modelTieringData.SetExpandAliasMap(_expandedAliasMaps);
                    m_modelTieringData.SetSupportedOptions(ModelTieringHOptions.HOptions.Select(t => t.name).ToList());
                    m_modelTieringData.SetSupportedModels(GetAllModelNumber());
                    
                    // The first call for a PAC may build a second engine; see GetFPSOptions.
                    m_modelTieringData.SetFPSOptions( GetFPSOptions(curPac,version));

                    // Comes last because it uses m_modelTieringData to classify conditions.
                    CalculateExpressAdditionalProperty(curPac);
                }
            }
            catch (Exception e)
            {
                // The message is written to the console before being wrapped; the original
                // exception is kept as the inner exception.
                Console.Write(e.Message);
                throw new LegacyCommonException(@"Unable to create a CModelTieringEngine object.", e);
            }
        }

        // for GetAvailableOptionForModel function
        private CModelTieringEngine (
            PACType curPac, 
            Dictionary<string, bool> dctAllOptions,
            string version, IRFHandlerFactory rfHandlerFactory
            )
        {
            // Lighter path used by GetFPSOptions: it has no null check on the dictionary and no
            // validation of recordsets, fields or PCI data, and it only builds enough state to
            // evaluate option conditions.
            _rfHandlerFactory = rfHandlerFactory;
            try
            {
                InitTieringData(curPac);
                m_AllOptions = dctAllOptions;

                GetAllModelNumbersAndSupportedOptions();

                // Refine mode data
                _expandedAliasMaps = BuildAliasEvaluations(version, m_ModelTieringAliasMap, m_AllOptions);
                
                // Fields and recordsets are passed as null, so this engine's CModelTieringData can
                // only evaluate options.
                m_modelTieringData = new CModelTieringData(version, m_AllOptions, null, null);
            }
            catch ( Exception e )
            {
                throw new LegacyCommonException(@"Unable to create a CModelTieringEngine object.", e);
            }
        }
        /// <summary>
        /// Returns the FPS option list for a PAC, computing it at most once per PAC. The cached
        /// list reflects the version of the first call for that PAC and is returned unchanged for
        /// any later version.
        /// </summary>
        protected List<string> GetFPSOptions(PACType curPac, string version)
        {
            lock(lockObj)
            {
                // Check and insert happen under the same lock, so concurrent first calls for one
                // PAC compute the list only once.
                if (!TieringDataCache.FPSOptions.ContainsKey(curPac))
                {
                    // Starts the throwaway engine with SUPPORTEDFPSOPTIONS set to true; every
                    // other option and model is then added as false and alias results are
                    // evaluated on top of that.
                    var allOptions = new Dictionary<string, bool> {{"SupportedFPSOptions".ToUpperInvariant(), true}};
                    // The constructor calls InitTieringData, which takes lockObj again. Monitor
                    // locks are reentrant on the same thread, so this does not deadlock.
                    var modeltiengineDef = new CModelTieringEngine(curPac, allOptions, version, _rfHandlerFactory);
                    var res = modeltiengineDef.GetAvailableOptionForModel();
                    TieringDataCache.FPSOptions.Add(curPac, res);
                }
                return TieringDataCache.FPSOptions[curPac];
            }
        }

        /// <summary>
        /// Looks for a field whose name is either the bare field name or "recset.field". For the
        /// first such field with a visibility condition, it checks only that field's first
        /// condition. It returns false when no field matches or none has a condition. As a side
        /// effect, the condition's ExpressType is refreshed on the shared setting.
        /// </summary>
        public bool FieldIsControlledByIgnoredOption(HashSet<string> ignoredOptions, String recsetName, string fieldName)
        {
            foreach (var field in m_ModelTieringFields.Field)
            {
                if (field.name == fieldName || field.name == recsetName+"."+fieldName)
                {
                    if (field.Visibility?.IsVisible != null)
                    {
                        // Empty visibility lists give null here, and the loop moves on to any
                        // further matching field.
                        var fieldCondition = field.Visibility.IsVisible.FirstOrDefault() ;
                        if (null != fieldCondition)
                        {
                            fieldCondition.ExpressType = m_modelTieringData.CalculateConditionTypes(fieldCondition.FullCondition);
                            return m_modelTieringData.IsIgnoredOptionControl(fieldCondition.FullCondition, ignoredOptions);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Retreives all the controling options for the field visibility condition.
        /// </summary>
        /// <param name="recsetName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public ConditionType RetreiveFieldVisiblityConditionType(String recsetName, string fieldName)
        {
            // ORs the condition-type flags of every visibility condition of every matching field.
            // For example, one condition controlled by option and another by version yield both
            // flags. The result is None when nothing matches.
            ConditionType conditionTypes = ConditionType.None;

            foreach (var field in m_ModelTieringFields.Field)
            {
                if (field.name == fieldName || field.name == recsetName + "." + fieldName)
                {
                    if (field.Visibility != null && field.Visibility.IsVisible != null)
                    {
                        foreach (var fieldCondition in field.Visibility.IsVisible)
                        {
                            fieldCondition.ExpressType =
                                m_modelTieringData.CalculateConditionTypes(fieldCondition.FullCondition);
                            conditionTypes |= fieldCondition.ExpressType;
                        }
                    }
                }
            }

            return conditionTypes;
        }

        /**
         * Determine if field visibility is only controlled by combonation of Option/Version. If it is determined to
         * be true it is believed that the associated option is needed in order for the field to be visible.
         */
        public bool FieldIsControlledVerAndOption(String recsetName, string fieldName)
        {
            // Returns true unless some condition's type differs from exactly option plus version.
            // A condition of ControlByOption alone returns false. A field with no match or no
            // conditions returns true.
            foreach (var field in m_ModelTieringFields.Field)
            {
                if (field.name == fieldName || field.name == recsetName + "." + fieldName)
                {
                    if (field.Visibility != null && field.Visibility.IsVisible != null)
                    {
                        foreach (var fieldCondition in field.Visibility.IsVisible)
                        {
                            fieldCondition.ExpressType =
                                m_modelTieringData.CalculateConditionTypes(fieldCondition.FullCondition);

                            // Determine if the field is only controlled by option + version. if not, return false
                            if (fieldCondition.ExpressType != (ConditionType.ControlByOption| ConditionType.ControlByVersion))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if the visibility condition of the field refers to the given option.
        /// </summary>
        /// <param name="recsetName"></param>
        /// <param name="fieldName"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public bool FieldVisibilityIsControlledByPCIOption(String recsetName, string fieldName, string option)
        {
            // Uses a plain substring test on the condition text, not a word match, so an option
            // name that appears inside a longer identifier also counts. ExpressType is not touched
            // here.
            foreach (var field in m_ModelTieringFields.Field)
            {
                if (field.name == fieldName || field.name == recsetName + "." + fieldName)
                {
                    if (field.Visibility?.IsVisible != null)
                    {
                        foreach (var fieldCondition in field.Visibility.IsVisible)
                        {
                            if (fieldCondition.FullCondition.Contains(option))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parses XML from the reader and skips comments. CloseInput stays at its default of false,
        /// so disposing the XmlReader leaves the passed StreamReader open.
        /// </summary>
        private XmlDocument LoadXMLFormStream(StreamReader stream)
        {
            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings
            {
                IgnoreComments = true
            };

            using (XmlReader xmlReader = XmlReader.Create(stream, xmlReaderSettings))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlReader);
                return doc;
            }
        }

        /// <summary>
        /// Loads the ModelTiering data from the repository resources
        /// </summary>
        private void InitTieringData(PACType curPac)
        {
            // The whole load runs under the lock, so only one thread builds the TieringData for a
            // PAC. The prefix is fetched on every call, even when the data is already cached.
            lock (lockObj)
            {
                var prefix = _rfHandlerFactory.GetRepositoryManager(curPac)
                    .RetrieveModelTieringResPrefix();
                if (!TieringDataCache.MTFData.ContainsKey(curPac))
                {
                    // Built fully before it is cached; if any resource fails to load, the
                    // exception leaves no cache entry and the next construction tries again.
                    TieringData tData = new TieringData();

                    // Load the MTF Resource - AliasMap.xml
                    tData.ModelTieringAliasMap =
                        _rfHandlerFactory.GetRepositoryManager(curPac).GetResourceData<AliasMap>($"{prefix}AliasMap.xml");

                    var fieldNames = _rfHandlerFactory.GetRepositoryManager(curPac).GetMTFFieldsResourceNames();
                    // Every field resource name is merged into one Fields object via Add, so the
                    // engine sees a single combined list.
                    tData.ModelTieringFieldes.Init();
                    foreach (string fieldName in fieldNames)
                    {
                        tData.ModelTieringFieldes.Add(_rfHandlerFactory.GetRepositoryManager(curPac).
                            GetResourceData<Fields>(fieldName));
                    }

                    // Load the MTF Resource - PCIFields.xml
                    tData.ModelTieringPCI = 
                        LoadXMLFormStream(_rfHandlerFactory.GetRepositoryManager(curPac).GetResourceStream($"{prefix}PCIFields.xml")); 

                    // Load the MTF Resource - HOptions.xml
                    tData.ModelTieringHOption = _rfHandlerFactory.GetRepositoryManager(curPac).GetResourceData<SupportedHOptions>(
                            $"{prefix}HOptions.xml"); 

                    // Load the MTF Resource - RecordSets.xml
                    tData.ModelTieringRecset = _rfHandlerFactory.GetRepositoryManager(curPac).GetResourceData<Recordsets>(
                            $"{prefix}RecordSets.xml"); 

                    // Load the MTF Resource - SupportedVersion.xml
                    tData.ModelTieringSupportedVersion = SupportedVersionAccessor.GetSupportedVersions(prefix, curPac, _rfHandlerFactory); 

                    // Filtering runs before the NoMVO calculation and before caching, so removed
                    // definitions never reach either.
                    FilterNotSupportedMTFDefinition(curPac, tData);

                    // Only these three PAC types get the NoMVO calculation on fields and
                    // recordsets; every other PAC type is cached without it.
                    switch (curPac)
                    {
                        case PACType.CPS_CommonTiering_PAC:
                        case PACType.CPS_JEDI_PAC:
                        case PACType.CPS_LAS_PAC:
                        {
                            NoMVOCalculator calculator = new NoMVOCalculator();
                            calculator.CalcuateField(tData.ModelTieringFieldes);
                            calculator.CalcuateRecset(tData.ModelTieringRecset);
                            break;
                        }
                    }
                    // Inserted only after every load step and calculation has succeeded.
                    TieringDataCache.MTFData.Add(curPac, tData);
                }
                // These assignments share the cached objects rather than copying them.
                m_ModelTieringFields = TieringDataCache.MTFData[curPac].ModelTieringFieldes;
                m_ModelTieringRecset = TieringDataCache.MTFData[curPac].ModelTieringRecset;
                ModelTieringHOptions = TieringDataCache.MTFData[curPac].ModelTieringHOption;
                m_ModelTieringAliasMap = TieringDataCache.MTFData[curPac].ModelTieringAliasMap;
                ModelTieringSupportedVersions = TieringDataCache.MTFData[curPac].ModelTieringSupportedVersion;
                m_ModelTieringPCI = TieringDataCache.MTFData[curPac].ModelTieringPCI;
            }
        }

        /// <summary>
        /// Removes field and recordset definitions through FilterNotSupportedMTFDefinitionHelper.
        /// The supported versions always come from the CPS_KAIROS_PAC repository, whatever curPac
        /// is, while the alias map comes from the PAC's own data.
        /// </summary>
        private void FilterNotSupportedMTFDefinition(PACType curPac, TieringData tieringData)
        {
            string prefix = _rfHandlerFactory.GetRepositoryManager(PACType.CPS_KAIROS_PAC)
                            .RetrieveModelTieringResPrefix();
            // The alias and version lists are copied into fresh containers, so the helper gets its
            // own list objects; the elements themselves are the same.
            AliasMap supportedAliasMap = new AliasMap()
            {
                Alias = new List<Alias>()
            };
            supportedAliasMap.Alias.AddRange(tieringData.ModelTieringAliasMap.Alias);
            SupportedVersions supportedVersions = new SupportedVersions()
            {
                RadioFamily = new List<RadioFamily>()
            };
            SupportedVersions newSupportedVersions =
                SupportedVersionAccessor.GetSupportedVersions(prefix, PACType.CPS_KAIROS_PAC, _rfHandlerFactory);
            supportedVersions.RadioFamily.AddRange(newSupportedVersions.RadioFamily);
            FilterNotSupportedMTFDefinitionHelper filterHelper = 
                                            new FilterNotSupportedMTFDefinitionHelper(supportedVersions, supportedAliasMap);
            filterHelper.FilterFields(tieringData.ModelTieringFieldes);
            filterHelper.FilterRecset(tieringData.ModelTieringRecset);
        }

        /// <summary>
        /// After the ModelTieringData in InitTieringData we need to figure out
        /// specific ConditionType of "controlled by host model" so that we don't
        /// have to calculate it every time ApplyModelTiering for a generic code profile
        /// load.   this is stored as a property in MTFSetting.
        /// </summary>
        protected void CalculateExpressAdditionalProperty(PACType curPac)
        {
            // Runs once per PAC. The processed flag is set before the work, so later engines for
            // the same PAC skip the whole pass and rely on the ExpressType and IsFPSOptionControl
            // values already stored on the shared settings.
            lock (lockObj)
            {
                if (!TieringDataCache.MTFData.ContainsKey(curPac) ||
                    !TieringDataCache.MTFData[curPac].IsExpressAdditinalPropertyProcessed)
                {
                    TieringDataCache.MTFData[curPac].IsExpressAdditinalPropertyProcessed = true;
                    foreach (Field curField in m_ModelTieringFields.Field)
                    {
                        if (curField.Visibility?.IsVisible != null)
                        {
                            foreach (MTFSetting setting in curField.Visibility.IsVisible)
                            {
                                // Classifies each field visibility condition once, so later
                                // callers can read ExpressType instead of recalculating it.
                                setting.ExpressType = m_modelTieringData.CalculateConditionTypes(setting.FullCondition);
                            }
                        }

                        if (curField.ValueLists?.ValueList != null)
                        {
                            // Value-list visibility conditions get the same classification.
                            foreach (var valueList in curField.ValueLists.ValueList)
                            {
                                foreach (var setting in valueList.ValueListIsVisible)
                                {
                                    setting.ExpressType = 
                                        m_modelTieringData.CalculateConditionTypes(setting.FullCondition);
                                }
                            }
                        }

                        // check FPS option control for DefaultValue
                        if (curField.DefaultValues != null && curField.DefaultValues.DefaultValue != null)
                        {
                            // Default values are only flagged for FPS option control; their
                            // ExpressType is not calculated.
                            foreach (var setting in curField.DefaultValues.DefaultValue)
                            {
                                setting.IsFPSOptionControl = m_modelTieringData.IsFPSControl(setting.FullCondition);
                            }
                        }

                        // Every level of the per-record defaults may be absent, so each is checked
                        // before walking the records and their embedded records.
                        if (curField.DefaultValuePerRecords != null && curField.DefaultValuePerRecords.
                            DefaultValuePerRecord != null && curField.DefaultValuePerRecords.DefaultValuePerRecord.Record
                            != null)
                        {
                            foreach (var item in curField.DefaultValuePerRecords.DefaultValuePerRecord.Record)
                            {
                                if (item.DefaultValueRecord != null)
                                {
                                    foreach (var setting in item.DefaultValueRecord)
                                    {
                                        setting.IsFPSOptionControl = m_modelTieringData.IsFPSControl(setting.FullCondition);
                                    }
                                }

                                if (item.EmbeddedRecord != null)
                                {
                                    foreach (var tmpItem in item.EmbeddedRecord)
                                    {
                                        foreach (MTFSetting setting in tmpItem.DefaultValueEmbeddedRecord)
                                        {
                                            setting.IsFPSOptionControl = m_modelTieringData.IsFPSControl(setting.FullCondition);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Recordset visibility conditions are classified the same way as field
                    // conditions.
                    foreach (Recordset curRecord in m_ModelTieringRecset.Recordset)
                    {
                        if (curRecord.RecordsetVisibility?.RecordsetIsVisible != null)
                        {
                            foreach (MTFSetting setting in curRecord.RecordsetVisibility.RecordsetIsVisible)
                            {
                                setting.ExpressType = m_modelTieringData.CalculateConditionTypes(setting.FullCondition);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the field and recordset resources of the common repository to the given
        /// TieringData. No filtering or NoMVO calculation is applied here.
        /// </summary>
        private void AppendCommonModelTieringData(TieringData tieringData)
        {
            var commonPrefix = _rfHandlerFactory.GetCommonRepositoryManager()
                .RetrieveModelTieringResPrefix();
            var fieldNames = _rfHandlerFactory.GetCommonRepositoryManager().GetMTFFieldsResourceNames();
            foreach (string fieldName in fieldNames)
            {
                tieringData.ModelTieringFieldes.Add(_rfHandlerFactory.GetCommonRepositoryManager().
                    GetResourceData<Fields>(fieldName));
            }

            var recordsets = 
                _rfHandlerFactory.GetCommonRepositoryManager().GetResourceData<Recordsets>($"{commonPrefix}RecordSets.xml");
            tieringData.ModelTieringRecset.Add(recordsets);
        }

        /// <summary>
        /// Returns a string list of model numbers
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllModelNumber()
        {
            // Builds a new list on each call, in identifier order. Models under several
            // identifiers appear more than once, and identifiers named SupportedFPSOptions are
            // left out.
            List<string> modelList = new List<string>();
            foreach (ProductIdentifier productIdentifier in ModelTieringHOptions.ProductIdentifiers)
            {
                // Skip options that are not valid identifiers
                if (productIdentifier.ProductIdentifierNames.Any(x => x.name == "SupportedFPSOptions"))
                {
                    continue;
                }
                foreach (var model in productIdentifier.Models)
                 {
                     modelList.Add(model.name);
                 }
            }
            return modelList;
        }

        /// <summary>
        /// Throws an exception with a message if it has issues retreiving data.
        /// This should only be called when you know the recordset data is available
        /// </summary>
        /// <param name="recordsetName"></param>
        public void GetRecsetTieringData(string recordsetName)
        {
            // The data returned by GetData is not kept; the call only proves the recordset can be
            // read. Any failure is rethrown with the recordset name prefixed, for example "name:
            // message".
            try
            {
                m_modelTieringData.GetData(recordsetName, true);
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(recordsetName + ": " + e.Message, e);
            }
        }

        /// <summary>
        /// Return false if it has issues retreiving data.
        /// This should only be called when you do not know the recordset data is available.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool TryGetRecsetTieringData(string fieldName)
        {
            // The true flag selects recordset data, even though the parameter is named fieldName.
            return m_modelTieringData.TryGetData(fieldName, true);
        }

        public bool TryGetFieldTieringData(string fieldName)
        {
            // Passing false selects field data, unlike the recordset variant above.
            return m_modelTieringData.TryGetData(fieldName, false);
        }

        public bool IsFieldExist(string fieldName)
        {
            return m_ModelTieringFields.Exists(fieldName);
        }

        /// <summary>
        /// Throws an exception when it has issues retreiving data.
        /// This should only be called when you know the data exist.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual void GetFieldTieringData(string fieldName)
        {
            // A failure becomes a LegacyCommonException whose message starts with the field name;
            // the original exception is kept as the inner exception.
            try
            {
                m_modelTieringData.GetData(fieldName, false);
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(fieldName + ": " + e.Message, e);
            }
        }

        /// <summary>
        /// Return false when it has issues retreiving data.
        /// This should only be called when you do not know the data exist.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual bool TryGetFieldTieringData(string fieldName, out string errorMsg)
        {
            // Goes through the virtual GetFieldTieringData, so an override of that method also
            // changes this result.
            try
            {
                // Set before the call so the out parameter is assigned on the success path too.
                errorMsg = string.Empty;
                GetFieldTieringData(fieldName);
            }
            catch (Exception e)
            {
                errorMsg = fieldName + ": " + e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method processes information in a dot net resource file ref HOptions.resx
        /// The model numbers and options are added to allOptions with default values.  
        /// Later when aliases are evaluttions some options may be overridden but the ones that
        /// are not overriden will always exist and will have default values. 
        /// </summary>
        private void GetAllModelNumbersAndSupportedOptions()
        {
            // Adds every option and model name missing from the dictionary with the value false,
            // and keeps values the caller already supplied. For example, a caller passing X as
            // true with options X and Y defined ends up with X true and Y false.
            foreach (var option in ModelTieringHOptions.HOptions)
            {
                if (!m_AllOptions.ContainsKey(option.name))
                {
                    m_AllOptions.Add(option.name, false);
                }
            }

            foreach (string model in GetAllModelNumber())
            {
                if (!m_AllOptions.ContainsKey(model))
                {
                    m_AllOptions.Add(model, false);
                }
            }
        }

        /// <summary>
        /// This method processes tiering data recordsets in a dot net resource file ref RecordSets.resx
        /// </summary>
        private void GetRecordsetsWithTieringData()
        {
            // Throws when the list is empty or any recordset has an empty name.
            List<Recordset> recordsets = m_ModelTieringRecset.Recordset;

            if (!recordsets.Any())
            {
                throw new ArgumentException(@"Recordsets node with no record tags.");
            }

            foreach (var recordset in recordsets)
            {
                try
                {
                    if (string.IsNullOrEmpty(recordset.name))
                    {
                        throw new ArgumentException(@"Recordset name attribute empty.");
                    }

                    TieredRecordsets.Add(recordset.name);
                }
                catch (Exception e)
                {
                    // A NullReferenceException, recognised only by its exact message text, is
                    // reported as a missing name attribute; any other exception is rethrown with
                    // its stack intact.
                    if (e.Message.Equals(@"Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(CommonErrorCode.ProcessingErrorExtraInfo,
                            @"Recordset tag, name attribute not found.", e);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// This method processes tiering data fields in a dot net resource file ref Fields.resx
        /// </summary>
        protected void GetFieldsWithTieringData()
        {
            // Throws when the list is empty or any field has an empty name. Names are stored
            // trimmed, and a null reference is translated the same way as for recordsets.
            List<Field> fields = m_ModelTieringFields.Field;

            if (!fields.Any())
            {
                throw new ArgumentException(@"Fields node with no field tags.");
            }

            foreach (var field in fields)
            {
                try
                {
                    if (string.IsNullOrEmpty(field.name))
                    {
                        throw new ArgumentException(@"Field name attribute empty.");
                    }
                    TieredFields.Add(field.name.Trim());
                }
                catch (Exception e)
                {
                    if (e.Message.Equals(@"Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(CommonErrorCode.ProcessingErrorExtraInfo,
                            @"Field tag, name attribute not found.", e);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// This method processes tiering data pci fields in a xml file PciFields in the Resources folder
        /// </summary>
        private void GetPciFieldsWithTieringData()
        {
            // Each MinHostVersion node groups the PCI fields that share one minimum host version.
            XmlNodeList pciFields = m_ModelTieringPCI.SelectNodes(@"/root/ModelTieringFile/PCIFields/HostVersionPciFields/MinHostVersion");

            // An empty result stops construction; the constructor wraps this exception.
            if (pciFields.Count == 0)
            {
                throw new ArgumentException(@"PCIFields node with no PCIField tags.");
            }

            if (pciFields != null)
                foreach (XmlNode pciField in pciFields)
                {
                    // MinHostVersion nodes without children are skipped entirely.
                    if (pciField.ChildNodes.Count > 0)
                    {
                        string minHostVersion = String.Empty;
                        // A non-blank version attribute is required; its trimmed value becomes the
                        // version part of every FIRMWARE_VERSION criterion in this group.
                        if (pciField.Attributes[@"version"].Value == null ||
                            pciField.Attributes[@"version"].Value.Trim().Length == 0)
                        {
                            throw new ArgumentException(@"Min Host Version not found for pci");
                        }

                        minHostVersion = pciField.Attributes[@"version"].Value.Trim();

                        if (pciField != null)
                            foreach (XmlNode node in pciField)
                            {
                                // Each child is one PCI field. It needs non-blank name and ui_name
                                // attributes, but only name is stored.
                                List<string[]> updateCriteria = new List<string[]>();
                                if (node.Attributes[@"name"].Value == null ||
                                    node.Attributes[@"name"].Value.Trim().Length == 0)
                                {
                                    throw new ArgumentException(@"Alias name attribute empty.");
                                }

                            if (node.Attributes[@"ui_name"].Value == null ||
                                    node.Attributes[@"ui_name"].Value.Trim().Length == 0)
                                {
                                    throw new ArgumentException(@"Alias map attribute empty.");
                                }


                                // Each DefaultValue yields an array of option, parameter and
                                // value. A FIRMWARE_VERSION entry is not added; its value replaces
                                // firmwareValue instead, with the last one winning. The default is
                                // "true".
                                XmlNode defaultValues = node.SelectSingleNode(@"DefaultValues");
                                string firmwareValue = "true";

                                foreach (XmlNode defaultValue in defaultValues)
                                {
                                    string[] updateCriterion = new string[3];

                                    if (defaultValue.Attributes[@"option"].Value == null)
                                    {
                                        throw new ArgumentException(@"DefaultValue attribute option does not exist.");
                                    }

                                    updateCriterion[0] = defaultValue.Attributes[@"option"].Value.Trim();

                                    if (defaultValue.Attributes[@"parameter"].Value == null)
                                    {
                                        throw new ArgumentException(@"DefaultValue attribute parameter does not exist.");
                                    }

                                    updateCriterion[1] = defaultValue.Attributes[@"parameter"].Value.Trim();

                                    if (defaultValue.Attributes[@"value"].Value == null ||
                                        defaultValue.Attributes[@"value"].Value.Trim().Length == 0)
                                    {
                                        throw new ArgumentException(@"DefaultValue attribute value empty.");
                                    }

                                    // FIRMWARE_VERSION does not have option and does not comparison using expression
                                    if (updateCriterion[0] != @"FIRMWARE_VERSION")
                                    {
                                        updateCriterion[2] = defaultValue.Attributes[@"value"].Value.Trim();
                                    }
                                    else
                                    {
                                        firmwareValue = defaultValue.Attributes[@"value"].Value.Trim();
                                    }

                                    if (updateCriterion[0] != @"FIRMWARE_VERSION")
                                    {
                                        updateCriteria.Add(updateCriterion);
                                    }
                                }

                                // Always added last. For example, entries A/P/1 and
                                // FIRMWARE_VERSION/x/false under version V give [[A, P, 1],
                                // [FIRMWARE_VERSION, V, false]].
                                string[] hostCriterion = { @"FIRMWARE_VERSION", minHostVersion, firmwareValue };

                                updateCriteria.Add(hostCriterion);

                                string fieldName = node.Attributes[@"name"].Value.Trim();
                                // Dictionary.Add throws when a name repeats, even under different
                                // MinHostVersion nodes, and the constructor wraps that exception.
                                PCIFieldsAndUpdateCriteria.Add(fieldName, updateCriteria);
                            }
                    }

                    // if no child nodes exist, skip that entire node
                }
        }

        /// <summary>
        /// Returns cached results for an AliasMap already refined. Otherwise it validates each
        /// alias, builds the raw name-to-expression map, then derives the upper-cased map with
        /// aliases substituted in. An empty alias list throws ArgumentNullException even though the
        /// argument itself is not null.
        /// </summary>
        private static void RefineAliasMap(AliasMap aliasMap,
            out Dictionary<string, string> aliasMaps,
            out Dictionary<string, string> expandedAliasMaps)
        {
            Tuple<Dictionary<string, string>, Dictionary<string, string>> maps;
            if (AliasCache.TryGetValue(aliasMap, out maps))
            {
                aliasMaps = maps.Item1;
                expandedAliasMaps = maps.Item2;
                return;
            }

            aliasMaps = new Dictionary<string, string>();
            expandedAliasMaps = new Dictionary<string, string>();
            List<Alias> lstaliases = aliasMap.Alias;

            if (!lstaliases.Any())
            {
                throw new ArgumentNullException("aliasMap", @"No Alias nodes found.");
            }

            foreach (Alias alias in lstaliases)
            {
                try
                {
                    if (string.IsNullOrEmpty(alias.name))
                    {
                        throw new ArgumentNullException("aliasMap", @"Alias name attribute empty.");
                    }

                    // requres either "map" or "maps", can not have both, can not be empty
                    if (string.IsNullOrEmpty(alias.map) &&
                        (alias.maps == null ||
                         !alias.maps.Any())
                    )
                    {
                        throw new ArgumentException(@"Alias map definition error.");
                    }
                    if ((!string.IsNullOrEmpty(alias.map))
                        &&
                        (
                            alias.maps != null &&
                            alias.maps.Any()))
                    {
                        throw new ArgumentException(@"Alias map definition error.");
                    }

                    StringBuilder mapexp = new StringBuilder();
                    if (alias.maps != null && alias.maps.Any())
                    {
                        // put all into the first
                        foreach (var mapItem in alias.maps)
                        {
                            // The maps are joined as an OR. The Remove drops the trailing four
                            // characters " || ", so conditions c1 and c2 give "(c1) || (c2)".
                            mapexp.Append(string.Format(CultureInfo.InvariantCulture,"({0}) || ",mapItem.FullCondition));
                        }
                        mapexp.Remove(mapexp.Length-4,4);
                    }
                    else
                    {
                        mapexp.Append(alias.map);
                    }

                    // Add throws on a repeated alias name. A second key that differs only in case
                    // passes here but fails below, when the upper-cased keys are added.
                    aliasMaps.Add(alias.name, mapexp.ToString());
                }
                catch (Exception e)
                {
                    if (e.Message.Equals(@"Object reference not set to an instance of an object."))
                    {
                        throw new LegacyCommonException(CommonErrorCode.ProcessingErrorExtraInfo,
                            @"Alias tag, name or map attribute not found.", e);
                    }
                    throw;
                }
            }

            foreach (KeyValuePair<string, string> aliasMapPair in aliasMaps)
            {
                expandedAliasMaps.Add(aliasMapPair.Key.ToUpperInvariant(), aliasMapPair.Value);
            }

            foreach (var unexpandedAliasMapEntry in aliasMaps)
            {
                foreach (KeyValuePair<string, string> mapIt in aliasMaps)
                {
                    // The test runs against the raw, case-sensitive expression, so an alias
                    // reached only through substituted text is replaced only if its name also
                    // appears in the raw text. For example, with A = "B && X", B = "C" and C =
                    // "Y", A becomes "(C) && X".
                    if (unexpandedAliasMapEntry.Value.Contains(mapIt.Key))// check if we need to replace
                    {
                        // The word boundaries stop a name like AB from matching inside ABC.
                        var pattern = @"\b" + mapIt.Key + @"\b"; //Regex pattern to search with in a string 
                        // Replace need to handle word boundary for occurrences correctly. 

                        // Acess with round brackets  around each
                        var substitute = "(" + mapIt.Value.Replace("$", "$$") + ")";
          string capitalKey = unexpandedAliasMapEntry.Key.ToUpperInvariant(); // enforce dictionary key value caps
                        expandedAliasMaps[capitalKey] = Regex.Replace(expandedAliasMaps[capitalKey], pattern, substitute, RegexOptions.ExplicitCapture);
                    }
                }

            }
          // If another thread cached the same map first, TryAdd keeps that entry, and this caller
          // still uses the dictionaries it just built.
          AliasCache.TryAdd(aliasMap, new Tuple<Dictionary<string, string>, Dictionary<string, string>>(aliasMaps, expandedAliasMaps));
        }

        /// <summary>
        /// Evaluates every expanded alias expression against the option dictionary and stores each
        /// result under the upper-cased alias name, overwriting any existing value. The dictionary
        /// is changed in place, and the returned map is the shared cached instance.
        /// </summary>
        public static Dictionary<string, string> BuildAliasEvaluations(string version, 
            AliasMap aliasMap, 
            Dictionary<string, bool> allOptions)
        {
            RefineAliasMap(aliasMap, out Dictionary<string, string> aliasMaps, out Dictionary<string, string> expandedAliasMaps);

            foreach (KeyValuePair<string, string> aliasMapPair in expandedAliasMaps)
            {
                bool bval = ExpEvaluator.Evaluate(aliasMapPair.Value, allOptions, version);
                if (allOptions.ContainsKey(aliasMapPair.Key))
                {
                    allOptions[aliasMapPair.Key] = bval;
                }
                else
                {
                    allOptions.Add(aliasMapPair.Key, bval);
                }
            }

            // Returns the expanded map keyed by upper-cased names.
            return expandedAliasMaps;
        }

        /// <summary>
        /// Determine if the model passed in is a valid model
        /// </summary>
        /// <param name="strModelNumber"></param>
        /// <returns></returns>
        public bool IsModelNumberValid(String strModelNumber)
        {
            // Rebuilds the model list on every call; the comparison is exact and case-sensitive.
            return GetAllModelNumber().Contains(strModelNumber);
        }

        /// <summary>
        /// Returns the type of the first model with this name, in identifier order, skipping FPS
        /// identifiers. Unknown models give an empty string.
        /// </summary>
        public String GetModelNumberType(string strModelNumber)
        {
            foreach (ProductIdentifier productIdentifier in ModelTieringHOptions.ProductIdentifiers)
            {
                // Skip options that are not valid identifiers
                if (productIdentifier.ProductIdentifierNames.Any(x => x.name == "SupportedFPSOptions"))
                {
                    continue;
                }
                foreach (var model in productIdentifier.Models)
                {
                    if (model.name == strModelNumber)
                    {
                        return model.type;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Determines if the option is available to use in this model
        /// </summary>
        /// <param name="strOptionName"></param>
        /// <returns></returns>
        public bool IsOptionAvailableForModel(String strOptionName)
        {
            // Re-evaluates every option condition on each call.
            return GetAvailableOptionForModel().Contains(strOptionName);
        }

        /// <summary>
        /// Includes each option name at most once, when its condition holds for the current option
        /// dictionary. Options with an empty condition are never included. In the FPS engine this
        /// produces the options enabled by SUPPORTEDFPSOPTIONS.
        /// </summary>
        public List<string> GetAvailableOptionForModel()
        {
            List<string> supportedOptions = new List<string>();
            foreach (var item in ModelTieringHOptions.HOptions)
            {
                if (!string.IsNullOrEmpty(item.FullCondition) &&
                !supportedOptions.Contains(item.name) &&
                m_modelTieringData.EvaluateOptions(item.FullCondition))
                {
                    supportedOptions.Add(item.name);
                }
            }

            return supportedOptions;
        }

        /// <summary>
        /// Get all of the options that the currently selected firmware supports. If a version condition does not exist
        /// for a option, it is assumed to be available for all firmware versions.
        /// </summary>
        /// <returns></returns>
        public HashSet<string> GetAvailableOptionForSupportedVersion()
        {
            var options = new HashSet<string>();
            // The Where runs lazily, so names added in earlier iterations make later entries with
            // the same name skip evaluation. Options without a version condition are included for
            // every version.
            foreach (var option in ModelTieringHOptions.HOptions.Where(option => !options.Contains(option.name)))
            {
                if (string.IsNullOrEmpty(option.vercondition))
                {
                    options.Add(option.name);
                }
                else if (m_modelTieringData.EvaluateOptions(option.vercondition))
                {
                    options.Add(option.name);
                }
            }
            return options;
        }

    }
}
