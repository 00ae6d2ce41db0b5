/*
 * Builds editor-ready UI configurations from radio entity data and adds a post-step when a set is
 * added to a pre-shared key category. The file-path overload picks the configuration base name,
 * then hands off to the overload that opens the business-layer document, optionally replaces it
 * with a spell-check result, writes the base name into the set-name node and builds the UI tree
 * from that document. Both build overloads let Cps2Exception and CommonException pass unchanged
 * and wrap any other exception as a LegacyCommonException with ConfigurationBuilderError.
 * AddOneSet always runs the base add before its own handling, because that handling reads the
 * category's children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using EmConfiguration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    // ReSharper disable once InconsistentNaming
    internal class CpsConfigEditorService : ConfigEditorService
    {
        public CpsConfigEditorService()
        {
        }

        public override Configuration BuildConfigurationFromRadio(Radio emRadio, string filePath,
            bool needAutoCorrect = false)
        {
            // The configuration comes from the radio's working codeplug, and it is read before the
            // callee's try block, so a null radio or codeplug raises its exception here without
            // being wrapped.
            return BuildConfigurationWithRadio(emRadio.WorkingCodeplug.Configuration, emRadio, filePath, needAutoCorrect);
        }

        public override Configuration BuildConfigurationWithRadio(EmConfiguration emConfig, Radio emRadio,
            string filePath, bool needAutoCorrect = false)
        {
            try
            {
                var emRadioSummaryDto = emRadio.ToRadioSummary();
                // A new Guid is made on every build, so two builds from the same radio get
                // different configuration ids.
                emRadioSummaryDto.ConfigurationUuid = Guid.NewGuid();
                var uiRadio = emRadioSummaryDto.ToUiModel();

                // The base name is written onto the entity passed in: "C:\cfg\site.xml" gives
                // "site", while a null or empty path falls back to the radio serial number.
                if (string.IsNullOrEmpty(filePath))
                {
                    emConfig.ConfigurationBaseName = emRadio.SerialNumber;
                }
                else
                {
                    emConfig.ConfigurationBaseName = Path.GetFileNameWithoutExtension(filePath);
                }

                // loadDefaultSet is false here, so no spell-check pass runs; only the
                // configuration half of the returned pair goes back to the caller.
                var configWithRadio = BuildConfigurationWithRadio(emConfig, emRadio, uiRadio, loadDefaultSet: false,
                    needAutoCorrect);

                var config = configWithRadio.Value;
                return config;
            }
            catch (Cps2Exception)
            {
                throw;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // The original exception is passed to the new LegacyCommonException, so the
                // underlying cause stays with the error.
                throw new LegacyCommonException(CommonErrorCode.ConfigurationBuilderError,
                    Resources.Validator_MessageBox_Caption, ex);
            }
        }

        public override void RefreshUi(Configuration configuration)
        {
            SetEditorUpdateNotifier.OnLoadedConfiguration(configuration);
        }

        /// <summary>
        /// Update the configuration name by file name - called when saving
        /// </summary>
        /// <param name="configuration">ui configuration</param>
        /// <param name="filePath">Full file path</param>
        public override void UpdateConfigurationName(Configuration configuration, string filePath)
        {
            if (configuration != null)
            {
                // Update the configuration name
                var configDocFields = new List<KeyValuePair<SetFieldType, object>>
                {
                    new KeyValuePair<SetFieldType, object>(SetFieldType.ConfigurationBaseName, filePath)
                };

                // Children must hold at least one node because index 0 is read unconditionally; if
                // the first child of that category is not a Set, null is handed to EditSetFields.
                // The value written is filePath exactly as received.
                if (configuration.Children[0] is SetCategory configurationSc)
                {
                    // This section assumes that at all times, the config doc model segregates elements into non-set categories and sets into singular set order
                    // This update configuration name about config under configuration/set category/set
                    // But Root Level Category still have one root level set arch
                    EditSetFields(configurationSc.Children[0] as Set, configDocFields);
                }
            }
        }

        public override KeyValuePair<Radio, Configuration> BuildConfigurationWithRadio(EmConfiguration emConfig,
            Radio emRadio, RadioBase uiRadio, bool loadDefaultSet, bool needAutoCorrect = false)
        {
            try
            {
                // This runs before any document is opened on either branch below.
                RfGuiPathHandler.Init();

                IBLDocument bLDocument;
                // A radio with no model number is opened as a plain configuration through the
                // editor-operations singleton. Otherwise the radio and its working codeplug go
                // through the base OpenConfiguration together with the auto-correct flag.
                if (string.IsNullOrEmpty(emRadio.ModelNumber))
                {
                    bLDocument =
                        RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().OpenConfiguration(emConfig);
                }
                else
                {
                    var radioWithMismatchOptions = new RadioWithMismatchOptions
                    {
                        Radio = emRadio, WorkingCodeplug = emRadio.WorkingCodeplug
                    };
                    // Mismatch options are attached only when the UI radio flags a mismatch;
                    // otherwise the options object keeps its default.
                    if (uiRadio.MismatchFlags)
                    {
                        radioWithMismatchOptions.MismatchOptions = uiRadio.MismatchOptionList;
                    }

                    bLDocument = OpenConfiguration(emConfig, radioWithMismatchOptions, needAutoCorrect);
                }

                // When default sets are requested, the document returned by the spell check
                // replaces the one opened above, so every later step reads the spell-checked
                // document.
                if (loadDefaultSet)
                {
                    var spellCheckResult = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).SpellCheck(emConfig,
                        new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug));
                    bLDocument = spellCheckResult.Document;
                }

                var nodes = ConfigEditorUtility.GetConfigModeBLTopNodes(bLDocument);
                // Only the first top-level string field named ConfigEditorConst.SetName is
                // updated; if there is none, the document keeps its own value.
                var firstOrDefault =
                    nodes.Where(rc => rc is IStrField && rc.Name == ConfigEditorConst.SetName).FirstOrDefault() as
                        IStrField;

                if (firstOrDefault != null)
                {
                    firstOrDefault.Value = emConfig.ConfigurationBaseName;
                }

                // The UI tree is filled from the document, so changes made to the document before
                // this point show up in the editor.
                var config = emConfig.ToUiModel();
                ConfigModelBuilder.BuildConfigurationFromStructure(config, config.ID.Value, bLDocument, emRadio,
                    uiRadio);

                // Set it is loaded by radio
                config.IsLoadedByRadio = true;
                // The radio's Uuid is stored in string form so the configuration can be linked
                // back to the radio returned in the pair.
                config.RadioID = emRadio.Uuid.ToString();

                return new KeyValuePair<Radio, Configuration>(emRadio, config);
            }
            catch (Cps2Exception)
            {
                throw;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.ConfigurationBuilderError,
                    Resources.Validator_MessageBox_Caption, ex);
            }
        }

        public override void AddOneSet(SetCategory setCategory, AddSetsContext context)
        {
            // The base add runs first so that the new set already exists when the pre-shared key
            // handling reads it.
            base.AddOneSet(setCategory, context);
            PostAddOneSetHandling(setCategory, context);
        }

        /// <summary>
        /// Post-add one set handling
        /// </summary>
        /// <param name="setCategory">set category</param>
        /// <param name="context">add set context</param>
        private void PostAddOneSetHandling(SetCategory setCategory, AddSetsContext context)
        {
            // Auto set a default value to Preshared key alias if adding one preshared key set
            string preSharedKeyCategoryName = "PreSharedKeys";
            string defaultPreSharedKey = "DEFAULT";
            // Index 0 selects the set child of the category, and index 1 selects the field inside
            // that set that holds the key alias.
            int indexOfTheFirstSetUsingDefaultValue = 0;
            int indexOfTheRefStringField = 1;

            // The comparison is ordinal and case-sensitive, so only a category named exactly
            // "PreSharedKeys" gets this handling.
            if (setCategory.Name.Equals(preSharedKeyCategoryName))
            {
                // Apply for PreSharedKeys
                IPreSharedKeyService service = ServiceContainer.Instance.PreSharedKeyService;
                // Only pre-shared matrix keys whose alias equals "DEFAULT" exactly are kept.
                IEnumerable<MatrixKey> defaultKeys = service.ListMatrixKeys(MatrixKeyType.PreSharedKey)
                    .Where(key => key.Alias.Equals(defaultPreSharedKey))
                    .Select(x => x);
                // The query result is turned into an array once, so Any and FirstOrDefault below
                // do not each run the service query again.
                var defaultKeysArray = defaultKeys as MatrixKey[] ?? defaultKeys.ToArray();
                // An empty Children list throws here; a child that is not a Set ends the handling
                // with nothing changed.
                var newSet = setCategory.Children[indexOfTheFirstSetUsingDefaultValue] as Set;
                if (newSet == null)
                {
                    return;
                }

                // If the field at index 1 is not a StringField, no text is set, although a missing
                // DEFAULT key is still created below.
                var preSharedKeyValue = newSet.Children[indexOfTheRefStringField] as StringField;
                if (defaultKeysArray.Any())
                {
                    if (preSharedKeyValue != null)
                    {
                        preSharedKeyValue.Text = defaultKeysArray.FirstOrDefault()?.Alias;
                    }
                }
                else
                {
                    // The key is made with an empty value and a new Uuid. Because AddMatrixKey
                    // stores it, a later add to this category finds it and takes the first branch
                    // instead of making a second one.
                    var matrixDefaultKey = new MatrixPreSharedKey
                    {
                        Value = string.Empty, Alias = defaultPreSharedKey, Uuid = Guid.NewGuid()
                    };
                    service.AddMatrixKey(matrixDefaultKey);
                    if (preSharedKeyValue != null)
                    {
                        preSharedKeyValue.Text = matrixDefaultKey.Alias;
                    }
                }
            }
        }

        /// <summary>
        /// Load the configuration with default set by radio id
        /// </summary>
        /// <param name="radioId">Radio id</param>
        /// <returns>Configuration and Radio</returns>
        public override KeyValuePair<Radio, Configuration> LoadConfigurationWithDefaultSetByRadioId(string radioId)
        {
            // The configuration is the one open in the editor, loaded with its radio; the radioId
            // argument is not used to choose it.
            var configuration = ServerAccessor.GetInstance()
                .LoadConfiguration();
            KeyValuePair<Radio, Configuration> keyValuePair;

            // Both parts of the pair come from the same load: the radio is the one held by the
            // loaded configuration.
            var radio = configuration.Radio;
            keyValuePair = new KeyValuePair<Radio, Configuration>(radio, configuration);

            return keyValuePair;
        }

        public override ObservableCollection<Configuration> GetConfigurations()
        {
            return null;
        }
    }
}
