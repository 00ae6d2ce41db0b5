/*
 * Keeps the configuration editor's "fake" radio data in step with the document. RadioInfoHandler
 * puts a RadioBase UI model into a DataField on a root fake set and records its mismatch flag on
 * the Configuration as a baseline. It later recomputes feature-set mismatches when configuration
 * options change, and reloads the radio into the document once a mismatch clears.
 * CheckOptionImpact rejects option changes that would leave a feature needing a fix. The remaining
 * classes are a locked single-set category, a set whose state comes from a related record, and a
 * read-only text field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.Common.LegacyCustomException;
using System.Globalization;
using Pritatro.CommonCPS.ResourceRepository;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// RMC do task, load  RadioBase Info and Test Info then add to fake model
    /// </summary>
    internal static class RadioInfoHandler
    {
        /// <summary>
        /// With a null radio, both feature-set fields are still added but flagged false, so readers
        /// always find them. Otherwise the radio itself becomes the field's Data.
        /// </summary>
        public static void AddRadioDataField(RadioBase uiRadio, SetFake rootSet,
                                             IBLDocument doc,
                                             Configuration configuration)
        {
            if (uiRadio == null)
            {
                rootSet.Fields.Add(new DataField(ConfigEditorConst.SetFeatureSets, false));
                rootSet.Fields.Add(new DataField(ConfigEditorConst.ExtendedSetFeatureSets, false));
                return;
            }
            rootSet.Fields.Add(new DataField(ConfigEditorConst.SetFeatureSets, true)
            {
                Data = uiRadio,
            });

            // This is the baseline that FreshCongurationEditorFeatureSet compares against to
            // detect a mismatch that has just cleared.
            configuration.OriginalMismatchFlag = uiRadio.MismatchFlags;

            // In reduced shareable-set mode, switching the active set category recomputes options
            // and mismatches; each call to this method subscribes one more handler to the same
            // configuration.
            if (Global.RuntimeInfo.IsReduceShareableSetMode)
            {
                configuration.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "ActiveSetCategory")
                    {
                        // The lambda captures uiRadio and configuration, so later events update
                        // the same RadioBase object that is stored in the field.
                        uiRadio.ConfigurationOptionList = ServiceContainer.Instance.ConfigurationService.CalculateConfigurationOptions(configuration.BLDocument);
                        RefreshFeatureSets(ref uiRadio, configuration);
                    }
                };

            }

            // The list is null when the field is built, so the extended field is added with a
            // false flag and null Data.
            List<BLFeatureOption> extendedFeatureOptionList = null;

            rootSet.Fields.Add(new DataField(ConfigEditorConst.ExtendedSetFeatureSets, (extendedFeatureOptionList != null && extendedFeatureOptionList.Any()))
            {
                Data = extendedFeatureOptionList
            });

        }

        /// <summary>
        /// This is to handle hMvoSystemConfig changed, since in config editor there is a fake set in Fix Data branch to accumulate hMvoSystemConfig as 
        /// configuration options(which is list of features defined in feature discussion), and will show mismatch based calculation if RadioBase record is loaded into document. 
        /// When under edit mode, the fake hMvoSystemConfig changing will trigger this handler to update uirado(RadioBase UIModel),
        /// so that later fake set feature set can retrieve that fake value. 
        /// </summary>
        /// <param name="uiTreeNode"></param>
        public static void FreshCongurationEditorFeatureSet(ITreeNode uiTreeNode, BLEditSaveDataArg saveData)
        {
            // Key is null when the node has no configuration; in that case nothing is
            // synchronized.
            var config = CheckEditMode(uiTreeNode);
            var uiRado = config.Key;
            var uiConfig = config.Value;
            if (config.Key == null) return; // there is no edit mode configured

            // skip if no relationships changed
            var needsUpdate = (saveData.SyncRecords != null && saveData.SyncRecords.Any(x => x.Value.IsNeedSyncHOptionData)) ||
                                (saveData.RelationshipChanges != null && saveData.RelationshipChanges.Any());

            // A null SyncRecords or RelationshipChanges counts as no change, so the handler
            // returns unless an option sync is flagged or a relationship changed.
            if (!needsUpdate) return;
            // synchronized uirado
            uiRado.ConfigurationOptionList = ServiceContainer.Instance.ConfigurationService.GetConfigurationOptions(uiConfig.BLDocument);
            // This recomputes the mismatch flags on the UI model from the freshly read option list
            // before the flag is checked below.
            RefreshFeatureSets(ref uiRado, uiConfig);
            // Only the change from mismatched to matched reloads the radio. For example, a
            // baseline of true and a new flag of false reloads the working codeplug, then resets
            // the baseline to false so the next save does not reload again.
            if (uiConfig.OriginalMismatchFlag && !uiRado.MismatchFlags)
            {
                var doc = uiConfig.BLDocument;
                var radio = SharedServices.ServerAccessor.GetInstance(true, false).GetRadioByDeviceUuid(uiRado.ID.Value, true);
                RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().LoadRadioIntoDocument(doc, new KeyValuePair<Radio, Codeplug>(radio, radio.WorkingCodeplug), null);
                uiConfig.OriginalMismatchFlag = uiRado.MismatchFlags;
            }
        }

        /// <summary>
        /// The mismatch is computed from the radio's own options against its current configuration
        /// option list, using product family, codeplug version and model number. The result is
        /// written back onto the same RadioBase instance.
        /// </summary>
        private static void RefreshFeatureSets(ref RadioBase uiRadio, Configuration config)
        {
            var featureSets = ServiceContainer.Instance.ConfigurationService
                                            .CaculateMismatch(uiRadio.RadioOptionCollection,
                                                              uiRadio.ConfigurationOptionList,
                                                              (int)uiRadio.ProductFamily.Value,
                                                              uiRadio.CodeplugVersion,
                                                              uiRadio.ModelNumber);

            LocalService.ModelConverter.FeaturesToUiModel(uiRadio, featureSets, ServiceContainer.Instance);
        }

        /// <summary>
        /// The configuration must have at least one top set category holding at least one set, or
        /// the indexing throws. The RadioBase is read from that set's FeatureSets field.
        /// </summary>
        public static KeyValuePair<RadioBase, Configuration> CheckEditMode(ITreeNode treeNode)
        {
            var config = ConfigEditorUtility.GetConfiguration(treeNode);
            if (config == null) return new KeyValuePair<RadioBase, Configuration>(null, null);
            var uiRado = ((config.TopSetCategories[0].Sets[0].Fields["FeatureSets"] as DataField).Data) as RadioBase;
            return new KeyValuePair<RadioBase, Configuration>(uiRado, config);
        }

        /// <summary>
        /// This is true when the root set carries a RadioBase and the document has no Radios set
        /// collection.
        /// </summary>
        public static bool IsOptionMismatch(Set rootSet)
        {
            RadioBase radio = CheckEditMode(rootSet);
            return (radio != null) && !ContainsMvo(rootSet.BLRecord.Document);
        }

        /// <summary>
        /// mvo definition in feature analysis tool,
        /// "fake" object, we use it to accumulate configuration option list to calculate
        /// whether it is matched to be edited BLRecord
        /// </summary>
        public static bool ContainsMvo(IBLDocument doc)
        {
            // Only the presence of the Radios key in the root set collection is checked, not its
            // contents.
            return doc.Root.SetsCollection.ContainsKey(ConfigEditorConst.Radios);
        }

        public static RadioBase CheckEditMode(Set rootSet)
        {
            // A null Data or non-RadioBase Data yields null. A FeatureSets field that is not a
            // DataField makes the property access throw.
            var uiRado = ((rootSet.Fields["FeatureSets"] as DataField).Data) as RadioBase;
            return uiRado;
        }

        /// <summary>
        /// New options are merged into the document's current option list, and the mismatch is
        /// recomputed against the radio. The method throws on the first feature that would need a
        /// fix, and returns normally otherwise.
        /// </summary>
        public static void CheckOptionImpact(RadioBase uiRadio, Configuration config, IList<OptionsCollection> newOptions)
        {
            var optionList = ServiceContainer.Instance.ConfigurationService
                                     .GetConfigurationOptions(config.BLDocument);
            foreach (var options in newOptions)
            {
                // Null option collections in newOptions are skipped.
                if (options == null) continue;
                foreach (var opt in options.OptionsList)
                {
                    // The option is added only if it is absent and its family bits overlap the
                    // configuration's. For example, ProductFamily 0b0101 with option family 0b0100
                    // gives 4, so the option is added; 0b0010 gives 0, so it is skipped.
                    if (!(optionList.Contains(opt.OptionID.OptionInt))
                        && (config.ProductFamily & opt.OptionProductFamily) != 0/*radio/prouct family matched*/)
                    {
                        optionList.Add(opt.OptionID.OptionInt);
                    }
                }
            }

            var featureSets = ServiceContainer.Instance.ConfigurationService
                          .CaculateMismatch(uiRadio.RadioOptionCollection,
                                            optionList,
                                            (int)uiRadio.ProductFamily.Value,
                                            uiRadio.CodeplugVersion,
                                            uiRadio.ModelNumber);

            foreach (var set in featureSets)
            {
                // A feature set that converts to null is ignored; only a converted field flagged
                // IsMismatchNeedFix stops the operation.
                var field = LocalService.ModelConverter.ToUiModel(set);
                if (field != null && field.IsMismatchNeedFix)
                {
                    throw new LegacyCommonException(
                        string.Format(CultureInfo.CurrentCulture, Resources.RMC_Config_Editor_Operation_Cause_Mismatch,
                                      field.FeatureName));
                }
            }
        }
    }


    /// <summary>
    /// This class is used to hold categories which are not persist in BLDoc, like radio feature sets and test info, 
    /// it also serve as common entry node to accurate some property, operations for seprating the fake set from real set logic.
    /// </summary>
    internal class SetCategoryRadioInfo : SetCategoryFake
    {
        /// <summary>
        /// The category is never empty and holds at most one set. Every add, copy and remove check
        /// returns false and the matching actions do nothing, so its contents stay as built.
        /// </summary>
        public SetCategoryRadioInfo(IRecSet recSet)
            : base(recSet)
        {
            TelePortMode = false;
        }
        public override bool IsEmpty => false;
        public override int MaxCapacity => 1;
        /// <summary>
        /// Refresh does nothing, so the sets are not rebuilt from the record set.
        /// </summary>
        public override void Refresh(bool refreshSets = false) { }
        public override bool CanAddOneSet(AddSetsContext context = null) { return false; }
        public override void AddOneSet(AddSetsContext context = null) { }
        public override bool CanPreAddMultipleSets() { return false; }
        public override bool CanRemoveSet(IList<Set> setList) { return false; }
        public override void RemoveSet(IList<Set> setList) { }
        public override bool CanPreCopyAndAssginSet(Set set) { return false; }
        public override bool CanCopyAndAssginSet(CopyAndAssignSetContext context) { return false; }
        public override bool CanPreAddOneSetCopies(Set set) { return false; }
        public override bool CanAddOneSetCopies(AddSetCopiesContext context) { return false; }

    }

    /// <summary>
    /// This class need fake set for forceloading navigation & expanded fields in fix configuration mode
    /// </summary>
    public class SetForceload : SetNormal
    {
        private readonly string relatedBLRefFieldName;
        private readonly List<string> relatedBLExpandedFieldNameList;

        /// <summary>
        /// No record is passed to the base. RelatedBLRecord and the field names drive validity,
        /// visibility, position and extra fields.
        /// </summary>
        public SetForceload(string RelatedBLRefFieldName, List<string> RelatedBLFieldNameList) : base(null)
        {
            relatedBLRefFieldName = RelatedBLRefFieldName;
            relatedBLExpandedFieldNameList = RelatedBLFieldNameList;
        }

        public IRecord RelatedBLRecord { get; set; }

        public override bool IsValid
        {
            get
            {
                // The base rule applies when the own record, the related record or its reference
                // field is missing. Otherwise the record, the related record and the reference
                // field must all be UI-valid.
                if (BLRecord == null || RelatedBLRecord == null || RelatedBLRecord[relatedBLRefFieldName] == null)
                    return base.IsValid;

                // The named field must be an IRefField; any other type gives null here and the
                // next line throws.
                var relatedBLRefField = RelatedBLRecord[relatedBLRefFieldName] as IRefField;
                return BLRecord.UIValid && RelatedBLRecord.UIValid && relatedBLRefField.UIValid;
            }
        }

        public override bool IsVisible
        {
            get
            {
                // Visibility follows the same fallback as IsValid. When the related reference
                // field exists, all three must be UI-visible.
                if (BLRecord == null || RelatedBLRecord == null || RelatedBLRecord[relatedBLRefFieldName] == null)
                    return base.IsVisible;

                var relatedBLRefField = RelatedBLRecord[relatedBLRefFieldName] as IRefField;
                return BLRecord.UIVisible && RelatedBLRecord.UIVisible && relatedBLRefField.UIVisible;
            }
        }

        /// <summary>
        /// Each read appends UI fields for the listed related-record field names that are not
        /// already present. Names that are already present are skipped on repeated reads.
        /// </summary>
        public override FieldCollection Fields
        {
            get
            {
                var result = base.Fields;

                if (relatedBLExpandedFieldNameList != null && relatedBLExpandedFieldNameList.Any())
                {
                    foreach (var @field in relatedBLExpandedFieldNameList)
                    {
                        if (!result.ContainsFieldName(@field))
                        {
                            // Without a related record, the expanded fields are left out and the
                            // base fields are returned unchanged.
                            if (RelatedBLRecord == null) continue;

                            var blField = RelatedBLRecord.GetField(@field);
                            var uiField = ConfigUIModelFactoryProxy.Instance.CreateUiField(
                                blField, TelePortMode, IsEditable, null);
                            // Setting the parent and change handler lets edits in an expanded
                            // field reach the set editor notifier like the set's own fields.
                            uiField.Parent = this;
                            uiField.FieldValueChangedHandler = SetEditorUpdateNotifier.OnChangedOfField;
                            result.Add(uiField);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Ordering follows the related record's number, and falls back to 0 when no related record
        /// is set.
        /// </summary>
        public override int Position => RelatedBLRecord?.RecNum ?? 0;
    }

    /// <summary>
    /// The field is always applicable and valid, never editable or pasteable, and stays visible
    /// until Hide is called. Its Text is used both for comparison and for ToString.
    /// </summary>
    internal class PureTextField : FieldBase, IStringEdit
    {
        private bool isVisible = true;
        public PureTextField()
            : base(null)
        { }
        
        public override bool IsApplicable => true;

        public override bool IsEditable => false;

        public override bool IsValid => true;

        public override bool IsVisible => isVisible;

        public virtual string Text { get; set; }

        /// <summary>
        /// The 1024 limit is only reported through IStringEdit; the Text setter here does not
        /// enforce it.
        /// </summary>
        public int MaxLength => 1024;

        public override string ValueForCompare => Text;

        public override bool IsPasteable => false;

        public override string ToString()
        {
            return Text;
        }

        public void Hide()
        {
            isVisible = false;
        }
    }

}
