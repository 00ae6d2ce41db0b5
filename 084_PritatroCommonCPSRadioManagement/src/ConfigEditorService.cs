/*
 * Bridges the editor's UI tree models (Configuration, SetCategory, Set) to the BL document engine
 * and to the server accessor. A save follows one path: GenerateSaveData pulls pending changes out
 * of the node's BL document and folds option counts into them, a ServerAccessor call applies them,
 * UpdateTimeStamp writes the returned record timestamps back into the document, and ClearSaveData
 * marks the document clean. Most set-category commands are passed on to the category cast to
 * SetCategoryOpBase. Radio and configuration archives are read and written through the decryptor
 * and encryptor fields. Freshly created configurations wait in a static cache until
 * LoadConfigurationByID pops them, and several virtual members only throw NotSupportedException
 * and are left for a derived desktop service to override.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Windows.Data;
using System.Xml;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Constructor.Interface;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.BinarySerializer;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;


namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Every instance shares the static cache below, so a configuration pushed by one instance can
    /// be popped by another.
    /// </summary>
    internal class ConfigEditorService : IConfigEditorService
    {
        /// <summary>
        /// Keyed by the UUID string of the document's first Configs record.
        /// PushConfigurationToCache adds to it and PopConfigurationFromCache removes from it, both
        /// under a lock on the dictionary itself. Because Add is used, pushing a second
        /// configuration with the same UUID throws.
        /// </summary>
        private static readonly Dictionary<string, Configuration> _localConfigCache = new Dictionary<string, Configuration>();

        /// <summary>
        /// Used by the three archive readers to turn a file path, plus an optional password hash,
        /// into a DecryptResult holding the plain bytes, the header version and any xctb metadata.
        /// </summary>
        private readonly IFileDecryptor _fileDecryptor;

        /// <summary>
        /// Used by both archive writers; it supplies the IV and the part encoding for xctb files
        /// and does the final encrypted write for plain archives.
        /// </summary>
        private readonly IFileEncryptor _fileEncryptor;

        /// <summary>
        /// Both collaborators are created here directly, so every instance uses the concrete
        /// FileDecryptor and FileEncryptor.
        /// </summary>
        public ConfigEditorService()
        {
            _fileDecryptor = new FileDecryptor();
            _fileEncryptor = new FileEncryptor();
        }

        /// <summary>
        /// Examples: "backup" becomes "backup.dbn", "backup." becomes "backup.dbn", and
        /// "backup.DBN" stays as it is because the suffix test ignores case. "backup.xml" becomes
        /// "backup.xml.dbn", since only a missing ".dbn" ending is checked. A null path throws
        /// NullReferenceException from EndsWith.
        /// </summary>
        public string AddFileSuffixForExportConfiguration(string filePath)
        {
            //Make sure all export configurations are saved to ".dbn" file
            if (!filePath.EndsWith(".dbn", StringComparison.CurrentCultureIgnoreCase))
            {
                // Adding the dot only when it is missing keeps a path that already ends in a dot
                // from getting two.
                if (!filePath.EndsWith(".", StringComparison.CurrentCulture))
                {
                    filePath += ".";
                }

                filePath += "dbn";
            }

            return filePath;
        }

        /// <summary>
        /// Returns true only for a Configuration, SetCategory or Set node whose changes went to the
        /// server; any other node type gets its save data built and checked but is never sent, and
        /// false comes back. Server failures surface as exceptions, not as false.
        /// </summary>
        public bool SaveChange(ITreeNode uiTreeNode)
        {
            // GenerateSaveData throws rather than returning null, so saveData is always non-null
            // from here on.
            BLEditSaveDataArg saveData = GenerateSaveData(uiTreeNode);

            bool shallSave = false;

            // valid check for UI editable fields
            if (saveData.UpdatedRecords != null)
            {
                // Each updated record must carry a node name. The check runs before any server
                // call, so one unnamed record stops the whole save and nothing is sent.
                foreach (DBUpdate update in saveData.UpdatedRecords)
                {
                    // invalide record name
                    if (string.IsNullOrEmpty(update.node.Name))
                    {
                        throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "update.node.Name");
                    }
                }
            }

            if (uiTreeNode is Configuration || uiTreeNode is SetCategory || uiTreeNode is Set)
            {
                IBLDocument doc = ConfigEditorUtility.GetBLDoc(uiTreeNode);
                // The server applies the changes and returns a summary, including a new timestamp,
                // for each record it changed; the Configs record's summary may be among them.
                IList<RecordSummary> serverUpdateResult = ServerAccessor.GetInstance().ModifyDBRecords(saveData);

                #region Check force Unload Configuration
                // check if need to force unload all configurations when execting save operation on 
                // non top level set category messages
                bool isTopSetCategoryMessage = true;
                // A Configuration node always takes the timestamp-preserving branch below; a
                // SetCategory or Set takes it only when it is not in teleport mode.
                if (uiTreeNode is Configuration)
                {
                    isTopSetCategoryMessage = false;
                }
                else if (uiTreeNode is SetCategory)
                {
                    isTopSetCategoryMessage = (uiTreeNode as SetCategory).TelePortMode;
                }
                else if (uiTreeNode is Set)
                {
                    isTopSetCategoryMessage = (uiTreeNode as Set).TelePortMode;
                }

                if (!isTopSetCategoryMessage)
                {
                    // An empty result means the server changed nothing, so there is no timestamp
                    // to preserve.
                    bool isServerDBChanged = serverUpdateResult.Any();

                    if (isServerDBChanged)
                    {
                        // it means service db is changed and not non-top level set category update, 
                        // we use this logic to exclude case that save first level set a non Config which may cause config time stamp change.
                        // so here to keep configuration time stamp as original and to force unload this Config next time.
                        byte[] originalTimeStamp = (doc.Root.GetNode("Configs") as IRecSet)[0].Timestamp;

                        // Only when BL reports no impact on the configuration and saveData carries
                        // no root-node change is the Configs summary rewritten to hold the old
                        // timestamp, so UpdateTimeStamp puts back the value the document already
                        // had.
                        if (!RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().HasImpactConfiguration(doc) && saveData.ConfigurationRootNodeChanges == null)
                        {
                            // When the server returned no Configs summary there is nothing to
                            // rewrite and the document simply takes the other timestamps.
                            RecordSummary configSummary = serverUpdateResult.FirstOrDefault(x => x.RecordType == "Configs");

                            if (configSummary != null)
                            {
                                configSummary.Timestamp = originalTimeStamp;
                            }
                        }
                    }
                }
                #endregion

                // The timestamps must reach the document before ClearSaveData; otherwise the next
                // save would send stale timestamps for the records just written.
                UpdateTimeStamp(doc, serverUpdateResult, saveData);

                // Marking the document clean after the round trip keeps the next GenerateSaveData
                // from sending the same changes again.
                ClearSaveData(uiTreeNode);

                shallSave = true;
            }

            if (shallSave)
            {
                // The feature-set refresh runs only after a successful server save and receives
                // the same saveData, including the merged option counts.
                RadioInfoHandler.FreshCongurationEditorFeatureSet(uiTreeNode, saveData);
            }

            return shallSave;
        }

        /// <summary>
        /// Builds a server entity from the UI configuration's name, comments and product family and
        /// adds it together with the document's changes in one server call. Apart from exceptions
        /// thrown along the way it always returns true.
        /// </summary>
        public bool SaveNewConfig(Configuration uiConfig)
        {
            BLEditSaveDataArg saveData = GenerateSaveData(uiConfig);

            bool shallSave = false;

            // valid check for UI editable fields
            if (saveData.UpdatedRecords != null)
            {
                foreach (DBUpdate update in saveData.UpdatedRecords)
                {
                    // invalide record name
                    if (string.IsNullOrEmpty(update.node.Name))
                    {
                        throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "update.node.Name");
                    }
                }
            }

            // A fresh entity from the factory; only the properties set below come from the UI
            // model.
            Server.EntityModel.Configuration emConfig = ConfigEditor.ConfigurationFactory.GetInstance();

            // set necessary configuration properties for add operation
            emConfig.Name = uiConfig.Name;
            emConfig.Comment = uiConfig.Comments;
            emConfig.ProductFamily = uiConfig.ProductFamily;

            // The versions listed for the product family feed the ordering below; an empty list
            // leaves OrginalCPVersion null through LastOrDefault.
            IList<string> versions = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).GetAvailableVersions(uiConfig.ProductFamily);

            // The versions are compared by their numbers, so "R10.00.00" sorts above "R9.00.00".
            emConfig.OrginalCPVersion = versions.OrderBy(v => new BLVersion(v)).LastOrDefault();

            // AddConfiguration returns a pair; its Value holds the changed-record summaries that
            // drive the timestamp update, just as ModifyDBRecords does in SaveChange.
            KeyValuePair<Server.EntityModel.Configuration, IList<RecordSummary>> result = ServerAccessor.GetInstance().AddConfiguration(emConfig, saveData);

            IList<RecordSummary> serverUpdateResult = result.Value;

            // The document is read directly from the UI configuration here rather than resolved
            // through ConfigEditorUtility.GetBLDoc.
            UpdateTimeStamp(uiConfig.BLDocument, serverUpdateResult, saveData);

            ClearSaveData(uiConfig);

            shallSave = true;

            RadioInfoHandler.FreshCongurationEditorFeatureSet(uiConfig, saveData);

            return shallSave;
        }

        /// <summary>
        /// A null or empty newConfigurationName makes IsOverride true, so the server overwrites the
        /// current configuration; a name asks it to save the changes under a new configuration.
        /// </summary>
        public SaveResultForPerConfiguration SaveChangeAndApplyConfiguration(Configuration uiConfiguration, string newConfigurationName = null)
        {
            BLEditSaveDataArg saveData = GenerateSaveData(uiConfiguration);

            SaveDataForPerConfiguration args = new SaveDataForPerConfiguration()
            {
                ConfigurationUuid = uiConfiguration.ID.Value,
                RadioUuid = uiConfiguration.Radio.Uuid,
                ConfigurationVersionstamp = uiConfiguration.VersionStamp,
                RadioTimestamp = uiConfiguration.Radio.Timestamp,
                BLLSaveData = saveData,
                NewConfigurationName = newConfigurationName,
                IsOverride = String.IsNullOrEmpty(newConfigurationName),
            };

            SaveResultForPerConfiguration results = ServerAccessor.GetInstance().SaveForPerConfiguration(args);
            // Only when the server kept the original configuration UUID, which is the overwrite
            // case, are the radio timestamp, version stamp and document timestamps brought up to
            // date and the feature set refreshed. When a new configuration was created, local
            // state stays as it was and only the results go back to the caller.
            if (results.NewConfigurationUuid == args.ConfigurationUuid)
            {
                uiConfiguration.Radio.Timestamp = results.RadioSummary.Timestamp;
                // A missing version stamp in the returned summary becomes the type's default
                // value.
                uiConfiguration.VersionStamp = results.configurationViewSummary.VersionStamp.GetValueOrDefault();

                // This goes through the public overload, which resolves the document from the UI
                // node before writing the timestamps.
                UpdateTimeStamp(uiConfiguration, results.ChangedRecords, saveData);

                RadioInfoHandler.FreshCongurationEditorFeatureSet(uiConfiguration, saveData);
            }

            return results;
        }

        /// <summary>
        /// isSubmitToServer is passed straight to BL; SaveNewSetInTelePort makes the same BL call
        /// itself with false instead of coming through here.
        /// </summary>
        public BLEditSaveDataArg GenerateSaveData(ITreeNode uiNode, bool isSubmitToServer = true)
        {
            BLEditSaveDataArg saveData = null;

            IBLDocument doc = ConfigEditorUtility.GetBLDoc(uiNode);

            if (doc != null)
            {
                // CurPacType tells BL which PAC the document belongs to.
                saveData = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetSaveDataFromDoc(
                    ConfigEditorUtility.CurPacType,
                    doc,
                    isSubmitToServer);
            }

            // Both a node without a document and a null reply from BL end here, so callers never
            // receive null.
            if (saveData == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "saveData");
            }

            // Reason why merging count changes to configuration is:
            // 1. for normal set category, these count changes are provided by BL Doc directly, but for telport mode,
            // we need to calculate this information by ourselves 
            // 2. for option expiry date, only BL could provide specified expiry date, RM can't ensure expiry dates for these
            // options. And building expiry date option information from bl doc is rather complex, fortunately, we can just calculate
            // their count changes
            Configuration configuration = ConfigEditorUtility.GetConfiguration(uiNode);

            // GetConfiguration returns null when the node has no owning configuration; option
            // deltas are then dropped in the else branch below.
            if (configuration != null)
            {
                if (saveData.SyncData != null && saveData.SyncData.OptionCountChanges != null)
                {
                    // The dictionary is created on first use, so a configuration that never had
                    // option counts starts from zero.
                    if (configuration.OptionDic == null)
                    {
                        configuration.OptionDic = new ConcurrentDictionary<int, int>();
                    }

                    LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("configuration old count = " + configuration.OptionDic.Count.ToString());

                    IDictionary<int, int> changes = saveData.SyncData.OptionCountChanges;

                    foreach (KeyValuePair<int, int> item in changes)
                    {
                        // Deltas are added to the running totals. Example: OptionDic {5:2} and
                        // changes {5:1, 7:3} give {5:3, 7:3}.
                        configuration.OptionDic.AddOrUpdate(item.Key, item.Value, (k, oldValue) => oldValue + item.Value);
                    }

                    // The deltas in saveData are replaced by a copy of the totals, so the server
                    // receives cumulative counts. Because it is a copy, later edits to OptionDic
                    // do not change this saveData.
                    saveData.SyncData.OptionCountChanges = new Dictionary<int, int>(configuration.OptionDic);

                    LogManager.GetLogger(LoggerName.RMCLoggerName).Debug("configuration old count = " + configuration.OptionDic.Count.ToString());
                }

                // EditingRadioUuid is set only for a configuration opened through a radio;
                // UpdateTimeStamp uses it afterwards to pull that radio's newest data into the
                // document.
                if (configuration.Radio != null && configuration.IsLoadedByRadio)
                {
                    saveData.EditingRadioUuid = configuration.Radio.Uuid;
                }
            }
            else
            {
                // discard option changes for embedded set
                if (saveData.SyncData != null && saveData.SyncData.OptionCountChanges != null)
                {
                    saveData.SyncData.OptionCountChanges = null;
                }
            }

            return saveData;
        }

        /// <summary>
        /// A node with no document is silently ignored.
        /// </summary>
        public void ClearSaveData(ITreeNode uiNode)
        {
            IBLDocument doc = ConfigEditorUtility.GetBLDoc(uiNode);

            if (doc != null)
            {
                doc.SetDocumentClean();
            }
        }

        /// <summary>
        /// Only Comments and Name are applied, each as text on the set's StringField; other keys
        /// are skipped. Both null checks come before any field is touched.
        /// </summary>
        public void EditSetFields(Set set, IList<KeyValuePair<SetFieldType, object>> fieldValues)
        {
            if (set == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "set");
            }

            if (fieldValues == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "fieldValues");
            }

            foreach (KeyValuePair<SetFieldType, object> fieldValue in fieldValues)
            {
                // ToString runs before the switch, so even a skipped key throws
                // NullReferenceException if its value is null.
                string newValue = fieldValue.Value.ToString();

                switch (fieldValue.Key)
                {
                    case SetFieldType.Comments:
                        // The cast assumes the comment field is a StringField; any other field
                        // type throws InvalidCastException.
                        StringField commentsField = (StringField)set.Fields[ConfigEditorConst.SetComment];
                        commentsField.Text = newValue;
                        break;

                    case SetFieldType.Name:
                        StringField nameField = (StringField)set.Fields[ConfigEditorConst.SetName];
                        nameField.Text = newValue;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for a list field that is not a RefFieldBase.
        /// </summary>
        public void SetRefFieldValue(ListField refField, Set set)
        {
            ((RefFieldBase)refField).SelectSet(set);
        }

        public void RemoveSet(SetCategory setCategory, IList<Set> setList)
        {
            // Although removeSet request have invoked the SettingModified event, but this is not enough to notify
            // status bar, because modify flags doesn't change, so the next save action will do nothing.
            // So here we just force modify flag of doc
            IBLDocument doc = ConfigEditorUtility.GetBLDoc(setCategory);
            // The modify flag is raised before the removal, so the document counts as changed
            // whatever the removal itself reports.
            doc.SetModifyFlag();

            // copy for temporary usage, therefore to avoid any impact
            setList = new List<Set>(setList);
            ((SetCategoryOpBase)setCategory).RemoveSet(setList);
        }

        /// <summary>
        /// This and the Can/Move/Add/Copy members below pass straight on to SetCategoryOpBase; a
        /// category of another type makes the cast throw InvalidCastException.
        /// </summary>
        public bool CanRemoveSet(SetCategory setCategory, IList<Set> setList)
        {
            return ((SetCategoryOpBase)setCategory).CanRemoveSet(setList);
        }

        public bool CanForceRemoveSet(SetCategory setCategory, IList<Set> setList)
        {
            return ((SetCategoryOpBase)setCategory).CanForceRemoveSet(setList);
        }

        /// <summary>
        /// Unlike RemoveSet, the caller's list goes through without a copy, so anything the
        /// operation does to it reaches the caller.
        /// </summary>
        public void ForceRemoveSet(SetCategory setCategory, IList<Set> setList)
        {
            IBLDocument doc = ConfigEditorUtility.GetBLDoc(setCategory);
            doc.SetModifyFlag();

            ((SetCategoryOpBase)setCategory).ForceRemoveSet(setList);
        }

        public bool CanMoveSet(SetCategory setCategory, Set set, int offSet)
        {
            return ((SetCategoryOpBase)setCategory).CanMoveSet(set, offSet);
        }

        public void MoveSet(SetCategory setCategory, Set set, int offSet)
        {
            ((SetCategoryOpBase)setCategory).MoveSet(set, offSet);
        }

        /// <summary>
        /// The teleport set is built from the whole document by ConfigModelBuilder; nothing else is
        /// set here.
        /// </summary>
        public Set BuildTelePortSet(IBLDocument doc)
        {
            Set featureSet = ConfigModelBuilder.BuildTelePortSet(doc);

            return featureSet;
        }

        /// <summary>
        /// A reserved configuration is read-only no matter who opened it.
        /// </summary>
        public bool CanEdit(Configuration config)
        {
            return !config.Reserved;
        }

        public bool CanEdit(Set set)
        {
            return !set.Reserved;
        }

        /// <summary>
        /// A configuration is deletable only when it is not reserved and no radio uses it; a
        /// RadioCount of 1 blocks deletion.
        /// </summary>
        public bool CanDelete(Configuration config)
        {
            return !config.Reserved && config.RadioCount == 0;
        }

        public bool CanDelete(Set set)
        {
            // A null ConfigurationCount counts the same as zero, so a set whose count was never
            // filled in can still be deleted when it is not reserved.
            return !set.Reserved && (set.ConfigurationCount == 0 || set.ConfigurationCount == null);
        }

        /// <summary>
        /// A null set or one without a BL record cannot be saved. A set with no ID has never been
        /// stored, so it is savable without asking BL. Otherwise BL decides from the set's
        /// document.
        /// </summary>
        public bool CanSaveSetTeleport(Set set)
        {
            if (set == null || set.BLRecord == null)
            {
                return false;
            }

            if (set.ID.HasValue == false)
            {
                return true;
            }

            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanSaveDoc(ConfigEditorUtility.CurPacType, set.BLRecord.Document);
        }

        /// <summary>
        /// The checks run in order: not editable gives false; teleport mode defers to the active
        /// set; no record set gives false; otherwise BL decides from the record set's document.
        /// </summary>
        public bool CanSaveSetCategory(SetCategory setCategory)
        {
            if (!setCategory.Editable)
            {
                return false;
            }

            if (setCategory.TelePortMode)
            {
                return CanSaveSetTeleport(setCategory.ActiveSet);
            }

            if (setCategory.RecSet == null)
            {
                return false;
            }

            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CanSaveDoc(ConfigEditorUtility.CurPacType, setCategory.RecSet.Document);
        }

        public bool CanSaveConfiguration(Configuration config)
        {
            // The whole configuration is judged by its first normal set category; when there is
            // none the configuration cannot be saved.
            SetCategory firstNormalSetCategory = ConfigEditorUtility.GetFirstNormalSetCategory(config);

            if (firstNormalSetCategory == null)
            {
                return false;
            }

            return CanSaveSetCategory(firstNormalSetCategory);
        }

        /// <summary>
        /// Returns false when the confirmation dialog can be skipped. ConfirmResult is always
        /// filled in, and in the multi-configuration case the current configuration may be taken
        /// out of its impacted list before the dialog shows it.
        /// </summary>
        public bool NeedShowSaveSetConfirmDialog(ITreeNode uiTreeNode, BLEditSaveDataArg saveData, out SaveSetConfirmationContext ConfirmResult)
        {
            bool hasImpact = true;
            ConfirmResult = null;

            // The result is never null; without impacted top sets in saveData it holds an empty
            // list and CanProceedAnyway true.
            ConfirmResult = GenerateSaveConfirmResult(saveData);

            // The view wraps the ObservableCollection built in GenerateSaveConfirmResult, so a
            // removal through this cast changes what the dialog will list.
            ICollection<Configuration> impactedConfigurations = (ICollection<Configuration>)ConfirmResult.ImpactedConfigurations.SourceCollection;

            if (impactedConfigurations.Any())
            {
                // Here we need to exlude the special case:
                // only one impact configuration and the configuration is current save Configuration/SetType.
                bool isTopSetCategoryMessage = false;
                // Unlike SaveChange, the default here is false; a Configuration stays false and
                // the other two node types use their teleport flag.
                if (uiTreeNode is Configuration)
                {
                    isTopSetCategoryMessage = false;
                }
                else if (uiTreeNode is SetCategory)
                {
                    isTopSetCategoryMessage = (uiTreeNode as SetCategory).TelePortMode;
                }
                else if (uiTreeNode is Set)
                {
                    isTopSetCategoryMessage = (uiTreeNode as Set).TelePortMode;
                }

                // For a teleport node, any impacted configuration keeps hasImpact true and the
                // list is left as it is.
                if (!isTopSetCategoryMessage)
                {
                    Configuration curConfig = ConfigEditorUtility.GetConfiguration(uiTreeNode);

                    // A single impacted configuration that is the one being saved needs no
                    // confirmation. A single one that differs leaves hasImpact true, and
                    // CanProceedAnyway is not consulted in that case.
                    if (impactedConfigurations.Count == 1)
                    {
                        Guid? impactID = impactedConfigurations.ToList()[0].ID;
                        Guid? curID = curConfig.ID;

                        if (impactID == curID)
                        {
                            hasImpact = false;
                        }
                    }
                    else if (ConfirmResult.CanProceedAnyway == false)
                    {
                        hasImpact = false;
                    }
                    else if (impactedConfigurations.Count() > 1)
                    {
                        // Two IDs match when both are null or both hold the same Guid. Example: a
                        // configuration that was never saved has a null ID and matches the first
                        // impacted entry whose ID is also null. The match is removed from the list
                        // and hasImpact stays true.
                        Configuration needRemove = impactedConfigurations.Where(rc =>
                        {
                            Guid? impactId = rc.ID;
                            Guid? curConfigId = curConfig.ID;

                            if (impactId.HasValue != curConfigId.HasValue)
                            {
                                return false;
                            }

                            if (impactId == null)
                            {
                                return true;
                            }

                            return impactId.GetValueOrDefault() == curConfigId.GetValueOrDefault();
                        }).FirstOrDefault();

                        if (needRemove != null)
                        {
                            impactedConfigurations.Remove(needRemove);
                        }
                    }
                }
            }
            else
            {
                hasImpact = false;
            }

            return hasImpact;
        }

        /// <summary>
        /// Sends a teleport set's changes with isSubmitToServer false, writes the timestamps back,
        /// then copies the UUID and name that BL now holds into the UI set before marking the
        /// document clean.
        /// </summary>
        public void SaveNewSetInTelePort(Set set)
        {
            IBLDocument doc = set.BLRecord.Document;
            BLEditSaveDataArg saveData = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetSaveDataFromDoc(
                ConfigEditorUtility.CurPacType,
                doc,
                false);

            IList<RecordSummary> serverUpdateResult = ServerAccessor.GetInstance().ModifyDBRecords(saveData);

            UpdateTimeStamp(doc, serverUpdateResult, saveData);

            // The BL record UUID must be in GUID format, or the Guid constructor throws
            // FormatException.
            set.ID = new Guid(set.BLRecord.UUID);
            set.Name = set.BLRecord.Name;

            ClearSaveData(set);
        }

        public bool CanAddOneSet(SetCategory setCategory, AddSetsContext context = null)
        {
            return ((SetCategoryOpBase)setCategory).CanAddOneSet(context);
        }

        /// <summary>
        /// The originating category is stamped onto the returned context, so AddOneSet and later
        /// steps can tell where the add began; a null context comes back unchanged.
        /// </summary>
        public AddSetsContext PreAddOneSet(SetCategory setCategory)
        {
            AddSetsContext context = ((SetCategoryOpBase)setCategory).PreAddOneSet();

            if (context != null)
            {
                context.OriginalSetCategory = setCategory;
            }

            return context;
        }

        /// <summary>
        /// Virtual so a derived service can run its own add logic for the context produced by
        /// PreAddOneSet.
        /// </summary>
        public virtual void AddOneSet(SetCategory setCategory, AddSetsContext context)
        {
            ((SetCategoryOpBase)setCategory).AddOneSet(context);
        }

        public bool CanPreAddMultipleSets(SetCategory setCategory)
        {
            return ((SetCategoryOpBase)setCategory).CanPreAddMultipleSets();
        }

        public AddSetsContext PreAddMultipleSets(SetCategory setCategory)
        {
            return ((SetCategoryOpBase)setCategory).PreAddMultipleSets();
        }

        public bool CanAddMultipleSets(SetCategory setCategory, AddMultipleSetsContext context)
        {
            return ((SetCategoryOpBase)setCategory).CanAddMultipleSets(context);
        }

        /// <summary>
        /// The count comes straight from SetCategoryOpBase.AddMultipleSets.
        /// </summary>
        public int AddMultipleSets(SetCategory setCategory, AddMultipleSetsContext context)
        {
            return ((SetCategoryOpBase)setCategory).AddMultipleSets(context);
        }

        public bool CanPreCopyAndAssginSet(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).CanPreCopyAndAssginSet(set);
        }

        public CopyAndAssignSetContext PreCopyAndAssginSetContext(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).PreCopyAndAssginSetContext(set);
        }

        public bool PreCopyAndAssginSet(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).PreCopyAndAssginSet(set);
        }

        public bool CanCopyAndAssginSet(SetCategory setCategory, CopyAndAssignSetContext context = null)
        {
            return ((SetCategoryOpBase)setCategory).CanCopyAndAssginSet(context);
        }

        public bool CopyAngAssginSet(SetCategory setCategory, CopyAndAssignSetContext context)
        {
            return ((SetCategoryOpBase)setCategory).CopyAndAssginSet(context);
        }

        public bool CanPreAddOneSetCopies(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).CanPreAddOneSetCopies(set);
        }

        public AddSetCopiesContext PreAddOneSetCopiesContext(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).PreAddOneSetCopiesContext(set);
        }

        public bool PreAddOneSetCopies(SetCategory setCategory, Set set)
        {
            return ((SetCategoryOpBase)setCategory).PreAddOneSetCopies(set);
        }

        public bool CanAddOneSetCopies(SetCategory setCategory, AddSetCopiesContext context)
        {
            return ((SetCategoryOpBase)setCategory).CanAddOneSetCopies(context);
        }

        /// <summary>
        /// The count comes straight from SetCategoryOpBase.AddOneSetCopies.
        /// </summary>
        public int AddOneSetCopies(SetCategory setCategory, AddSetCopiesContext context)
        {
            return ((SetCategoryOpBase)setCategory).AddOneSetCopies(context);
        }

        public bool IsAutoSaveAfterAddedOneSetCopies(SetCategory setCategory)
        {
            return ((SetCategoryOpBase)setCategory).IsAutoSaveAfterAddedOneSetCopies();
        }

        /// <summary>
        /// The returned category is a new teleport-top placeholder with only its Name set, taken
        /// from the parent type of the embedded set. It is attached to no configuration; the
        /// select-set code uses its name to browse candidate parent sets.
        /// </summary>
        public SetCategory GetParentSetCategoryByEmbeddedSetInTeleport(string embeddedSetName)
        {
            string parentTypeName = ConfigEditorUtility.GetParentSetTypeName(embeddedSetName);

            SetCategory tpemc = new SetCategoryTelePortTop()
            {
                Name = parentTypeName
            };

            return tpemc;
        }

        public IList<string> GetRefSetTypeList(ListField uiRefField)
        {
            // The field's BL node must be an IRefField; the list it returns is passed on without a
            // copy.
            return ((IRefField)uiRefField.Node).AvaiRefSetTypeLst;
        }

        /// <summary>
        /// A record set with no records has no field to ask, so the reference paths come from BL's
        /// original definition. Otherwise the named field of the first record supplies them. A
        /// missing field, a field that is not an IRefField, or an empty or null BL answer all give
        /// an empty list.
        /// </summary>
        public IList<string> GetRefSetAviTypeList(IRecSet parentRecSet, string refFieldName)
        {
            IList<string> refFieldSetTypeList = new List<string>();

            if (!parentRecSet.Children.Any())
            {
                // if parent recordset doesn't create any record, we can only get path from its parent
                IList<string> originalRefSetPaths = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetRefFieldOriginalRefSetPaths(parentRecSet, refFieldName);

                if ((originalRefSetPaths != null) && (originalRefSetPaths.Any()))
                {
                    refFieldSetTypeList = originalRefSetPaths;
                }
            }
            else if (parentRecSet.Children.Any())
            {
                // if parent recordset has at least one record, we can get path from the first record because 
                // the first record must aways exist
                INode recMayRefSet = parentRecSet.Children[0];

                INode refField = recMayRefSet.Children.Where(rc => rc.Name == refFieldName).FirstOrDefault();

                if (refField is IRefField)
                {
                    refFieldSetTypeList = ((IRefField)refField).AvaiRefSetTypeLst;
                }
            }

            return refFieldSetTypeList;
        }

        /// <summary>
        /// Force-load record types can never take assigned sets. For a single-instance category
        /// that has reached its maximum, the UUID of its one existing record goes to the pool
        /// check, which matches how AssignSets assigns only the first selected set against that
        /// record.
        /// </summary>
        public bool PreCanAssignSet(SetCategory setCategor)
        {
            if (setCategor.RecSet == null)
            {
                return false;
            }

            if (ConfigEditorUtility.IsForceLoadType(setCategor.RecSet.RecSetNatureType))
            {
                return false;
            }

            string owInstanceSetUUId = string.Empty;
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategor))
            {
                owInstanceSetUUId = ((IRecord)setCategor.RecSet.Children[0]).UUID;
            }

            return ConfigEditorUtility.CanAssignCopySetFromServerPool(setCategor.RecSet, null, owInstanceSetUUId);
        }

        /// <summary>
        /// Same as PreCanAssignSet but with the actual selection, and without the force-load type
        /// check.
        /// </summary>
        public bool CanAssignSets(SetCategory setCategor, IList<Set> selectSetList)
        {
            if (setCategor.RecSet == null)
            {
                return false;
            }

            string owInstanceSetUUId = string.Empty;
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategor))
            {
                owInstanceSetUUId = ((IRecord)setCategor.RecSet.Children[0]).UUID;
            }
            
            return ConfigEditorUtility.CanAssignCopySetFromServerPool(setCategor.RecSet, selectSetList, owInstanceSetUUId);
        }

        public IList<Set> AssignSets(SetCategory setCategor, IList<Set> setList)
        {
            // Only sets that BL reports as assigned are returned; a failed assignment returns an
            // empty list.
            List<Set> assignList = new List<Set>();

            try
            {
                // Although required set has been added into doc, but this operation doesn't generate notification
                // so here we just set modification flag manually
                IBLDocument doc = setCategor.RecSet.Document;
                doc.SetModifyFlag();

                if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(setCategor))
                {
                    // In the single-instance case only the first selected set is loaded and
                    // assigned, against the UUID of the record already in the category.
                    DBNode assignSetDbNode = ConfigEditorUtility.LoadSetDbNode(setList[0]);

                    // The option check runs on the loaded node before anything is assigned.
                    CheckNbnodeOptions(setCategor, assignSetDbNode);

                    if (ConfigEditorUtility.AssigneSet(setCategor.RecSet, setList, assignSetDbNode, setCategor.RecSet[0].UUID))
                    {
                        assignList.Add(setList[0]);
                    }
                }
                else
                {
                    // In the normal case all selected sets are loaded into one node and assigned
                    // together.
                    DBNode nbNode = ConfigEditorUtility.LoadSetsDbNode(setList);
                    CheckNbnodeOptions(setCategor, nbNode);

                    if (ConfigEditorUtility.AssigneSet(setCategor.RecSet, setList, nbNode))
                    {
                        assignList.AddRange(setList);
                    }
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                LegacyCommonException exception = new LegacyCommonException(LegacyCommonErrorCode.AssignSetFromServerPoolFailed, "Assign set error", e);
                throw exception;
            }

            // The refresh runs only when no exception occurred, since both catch blocks rethrow.
            setCategor.Refresh(false);

            return assignList;
        }

        public bool PreCanCopySetFrom(SetCategory setCategor)
        {
            return ((SetCategoryOpBase)setCategor).PreCanCopySetFrom();
        }

        public bool CanCopySetFrom(SetCategory setCategor, IList<Set> selectSetList)
        {
            return ((SetCategoryOpBase)setCategor).CanCopySetFrom(selectSetList);
        }

        /// <summary>
        /// Copy set from server pool
        /// </summary>
        public void CopySetFrom(SetCategory setCategor, IList<Set> selectSetList)
        {
            // The server timestamps are fetched before the copy and handed to SetCategoryOpBase
            // together with the selection.
            Dictionary<Guid, byte[]> dicTimeStamps = GetDBRecordsTimeStamp(selectSetList);
            ((SetCategoryOpBase)setCategor).CopySetFrom(setCategor, selectSetList, dicTimeStamps);
        }

        /// <summary>
        /// Each set must have an ID, or ID.Value throws InvalidOperationException. Filling the
        /// result through the indexer means a UUID returned twice keeps its last timestamp instead
        /// of throwing.
        /// </summary>
        private static Dictionary<Guid, byte[]> GetDBRecordsTimeStamp(IList<Set> selectSetList)
        {
            List<Guid> uuids = selectSetList.Select(@set => @set.ID.Value).ToList();

            List<KeyValuePair<Guid, byte[]>> info = ServerAccessor.GetInstance().GetDBRecordsTimeStamp(uuids);

            Dictionary<Guid, byte[]> result = new Dictionary<Guid, byte[]>();

            foreach (KeyValuePair<Guid, byte[]> kv in info)
            {
                result[kv.Key] = kv.Value;
            }

            return result;
        }

        /// <summary>
        /// Builds the document skeleton with the application licenses pushed to BL, turns it into a
        /// cached UI configuration, then names it in both the root set's name field and the model
        /// before announcing it as loaded.
        /// </summary>
        public Configuration CreateDefaultConfigurationStructure(ProductFamily productFamily)
        {
            IBLDocument doc = CreateDefaultConfigurationStructureAndCheck(productFamily);

            Configuration viewSummary = PushConfigurationToCache(doc);

            viewSummary.ProductFamily = productFamily;

            // generate a name for Configuration and push the information into Configuration
            string name = "Config-" + DateTime.Now.ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
            ((IStringEdit)ConfigEditorUtility.GetRootSet(viewSummary).Fields[ConfigEditorConst.SetName]).Text = name;
            viewSummary.Name = name;

            SetEditorUpdateNotifier.OnLoadedConfiguration(viewSummary);

            return viewSummary;
        }

        /// <summary>
        /// Same steps as CreateDefaultConfigurationStructure, but the document comes from
        /// CreateDefaultConfiguration and no licenses are pushed to BL first.
        /// </summary>
        public Configuration CreateDefaultConfiguration(ProductFamily productFamily)
        {
            IBLDocument doc = CreateDefaultConfigurationAndCheck(productFamily);

            Configuration viewSummary = PushConfigurationToCache(doc);

            viewSummary.ProductFamily = productFamily;

            // generate a name for Configuration and push the information into Configuration
            string name = "Config-" + DateTime.Now.ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
            ((IStringEdit)ConfigEditorUtility.GetRootSet(viewSummary).Fields[ConfigEditorConst.SetName]).Text = name;
            viewSummary.Name = name;

            SetEditorUpdateNotifier.OnLoadedConfiguration(viewSummary);

            return viewSummary;
        }

        /// <summary>
        /// Works out the reference set types and the reference field for one of three field kinds,
        /// then chooses what to browse. A plain ListField answers for itself. Both multi-selection
        /// kinds look up the named slave or reference field on the field's record set, and
        /// GetRefFieldField may add a record to that set to get a field instance.
        /// </summary>
        public SelectSetContext GetSelectSetContextForDatamining(SelectSetContext context, FieldBase field, Guid? parentId, List<Guid> filterList)
        {
            BrowseSetViewCache browseSetViewCache = null;
            List<string> refSetTypeList = null;

            RefFieldBase originalField = null;

            if (field is ListField)
            {
                refSetTypeList = GetRefSetTypeList(field as ListField).ToList();
                originalField = field as RefFieldBase;
            }
            else if (field is MultiSelectionList_MasterRefField)
            {
                MultiSelectionList_MasterRefField mrl = (MultiSelectionList_MasterRefField)field;
                string slaveRefFieldName = mrl.SlaveRefFieldName;
                // This call goes through ConfigEditorServiceFactory.Instance instead of this
                // instance, so the registered service's implementation is the one used.
                IList<string> setTypeList_target = ConfigEditorServiceFactory.Instance.GetRefSetAviTypeList((IRecSet)(INode)field.Node, slaveRefFieldName);
                refSetTypeList = setTypeList_target.ToList();
                originalField = GetRefFieldField(mrl.RecSet, slaveRefFieldName);
            }
            else if (field is MultiSelectionList_SingleRefField)
            {
                MultiSelectionList_SingleRefField mrl = (MultiSelectionList_SingleRefField)field;
                string refFieldName = mrl.RefFieldName;
                IList<string> aviRefSetTypeLst_target = ConfigEditorServiceFactory.Instance.GetRefSetAviTypeList((IRecSet)(INode)field.Node, refFieldName);
                refSetTypeList = aviRefSetTypeLst_target.ToList();
                originalField = GetRefFieldField(mrl.RecSet, refFieldName);
            }

            // Only the first reference type decides whether the target is embedded.
            bool isEmbedded = ConfigEditorUtility.IsBLEmbeddedRecord(refSetTypeList?[0]);

            if (isEmbedded)
            {
                // Without a parent ID the user must first pick a parent set, so the list shows
                // sets of the placeholder parent category and IsFurtherSelectionNeeded is set.
                if (!parentId.HasValue)
                {
                    SetCategory tmpSetCategory = null;
                    tmpSetCategory = GetParentSetCategoryByEmbeddedSetInTeleport(refSetTypeList?[0]);

                    browseSetViewCache = new BrowseSetViewCache(new List<string>() { tmpSetCategory.Name }, null, null, null, null);

                    context.RefField = (ListField)originalField;
                    context.IsFurtherSelectionNeeded = true;
                }
                else
                {
                    // With a parent ID the embedded sets under that parent can be listed directly.
                    browseSetViewCache = GetBrowseSetViewCache(refSetTypeList, parentId, filterList);

                    context.RefField = (ListField)originalField;
                    context.IsFurtherSelectionNeeded = false;
                }
            }
            else
            {
                // For non-embedded targets IsFurtherSelectionNeeded is left as the caller's
                // context had it.
                browseSetViewCache = GetBrowseSetViewCache(refSetTypeList.ToList(), parentId, filterList);

                context.RefField = (ListField)originalField;
            }

            context.Sets = browseSetViewCache;

            return context;
        }

        /// <summary>
        /// In teleport mode, a reference to embedded sets needs a parent set before candidates can
        /// be listed. The parent is taken from existing references where possible; otherwise the
        /// context asks for a further selection.
        /// </summary>
        public SelectSetContext GetSelectSetContext(ListField refField)
        {
            SelectSetContext context = new SelectSetContext();

            List<string> refSetTypeList = GetRefSetTypeList(refField).ToList();

            bool isEmbedded = ConfigEditorUtility.IsBLEmbeddedRecordAndSingleParentTopRecord(refSetTypeList[0]);

            // Original GUI uses FileCode to filter out the items in the first RefSet.
            // Now we have to do it in the option layer. For convenent of this task, the parent set should be input to GetAvailableSets here.
            Set selectedTopSet = refField.Parent as Set;
            // The field is assumed to sit in a Set inside a SetCategory; if it does not, the
            // as-casts give null and the next use throws.
            SetCategory parentSetCategory = selectedTopSet.Parent as SetCategory;

            // Only deal with refSets in Telport mode
            if (!(refField is NormalRefField) && isEmbedded && selectedTopSet.TelePortMode)
            {
                //if the selected parent set is an embedded set, the parent id of embedded set shall be user to instead of current set uuid。
                string parentId = string.Empty;

                // A parent is looked up only when the selected set has children and its category
                // is not top level. Example: the selected set refers to embedded set E1 while its
                // siblings refer to E1 and E2, so the parent of E1 is used. If the selected set
                // has no value or several, the first value found in the category decides.
                if (selectedTopSet.ChildrenCount > 0 && !parentSetCategory.IsTopSet)
                {
                    List<string> selectedSetValue = ConfigEditorUtility.GetRefValueList(new List<Set>() { selectedTopSet }, refField.Name);
                    List<string> allSetValue = ConfigEditorUtility.GetRefValueList(parentSetCategory.Sets.ToList(), refField.Name);

                    if (selectedSetValue.Count == 1)
                    {
                        if (allSetValue.Count > 1)
                        {
                            parentId = GetRefParentSetIdBySetId(selectedSetValue[0]);
                        }
                    }
                    else if (allSetValue.Any())
                    {
                        parentId = GetRefParentSetIdBySetId(allSetValue[0]);
                    }
                }

                // A resolved parent limits the candidates to that parent's sets; otherwise the
                // placeholder parent category is browsed and IsFurtherSelectionNeeded asks the
                // user to choose a parent.
                if (!string.IsNullOrEmpty(parentId))
                {
                    context.Sets = ((RefField)refField).GetAvailableSets(new Guid(parentId));

                    context.RefField = refField;
                    context.IsFurtherSelectionNeeded = false;
                }
                else
                {
                    SetCategory tmpSetCategory = null;
                    tmpSetCategory = GetParentSetCategoryByEmbeddedSetInTeleport(refSetTypeList[0]);
                    context.Sets = new BrowseSetViewCache(new List<string>() { tmpSetCategory.Name }, null, null, null, null);
                    context.RefField = refField;
                    context.IsFurtherSelectionNeeded = true;
                }
            }
            else
            {
                // Normal reference fields and non-teleport sets list all available sets with no
                // parent filter.
                context.Sets = ((RefField)refField).GetAvailableSets(null);
                context.IsFurtherSelectionNeeded = false;
                context.RefField = refField;
            }

            return context;
        }

        /// <summary>
        /// Called after the user has picked a parent from the placeholder list: the candidates are
        /// reloaded under that set's ID and no further selection is needed. A null SelectedSet
        /// throws.
        /// </summary>
        public void RefreshSelectSetContext(SelectSetContext context)
        {
            ListField refField = context.RefField;

            Set targetSet = context.SelectedSet;

            context.IsFurtherSelectionNeeded = false;

            context.Sets = ((RefField)refField).GetAvailableSets(targetSet.ID);
        }

        /// <summary>
        /// Walks from the field's record up to the record of a top record set, stacking the records
        /// in between, then pops them top-down and at each step follows the CollectionField named
        /// after the child record set. Example: a field in record C of Cs, under B of Bs, under top
        /// record A, gives [(active, A), (Bs category, B), (Cs category, C)].
        /// </summary>
        public void FindFieldLocation(IField blField, SetCategory activeSetCategory, out IList<KeyValuePair<SetCategory, Set>> location)
        {
            IBLDocument blDoc = blField.Document;

            Stack<IRecord> parentRecStack = new Stack<IRecord>();
            IRecord parentRecord = blField.Parent as IRecord;

            // A field sitting directly in the top record leaves the stack empty, so the location
            // holds only the active category and its active set.
            while (!ConfigEditorUtility.IsBLTopRecSet(parentRecord.RecSet))
            {
                parentRecStack.Push(parentRecord);

                parentRecord = parentRecord.RecSet.Parent as IRecord;
            }

            Set tmpSet = activeSetCategory.ActiveSet;
            SetCategory tmpSetCategory = activeSetCategory;
            // The path starts from the active set, on the assumption that it wraps the top record
            // reached above.
            location = new List<KeyValuePair<SetCategory, Set>>()
                       {
                           new KeyValuePair<SetCategory, Set>(activeSetCategory, activeSetCategory.ActiveSet)
                       };

            while (parentRecStack.Any())
            {
                IRecord rec = parentRecStack.Pop();

                CollectionField tmpCollectionField = tmpSet.Fields[rec.RecSet.Name] as CollectionField;

                tmpSetCategory = tmpCollectionField.SetCategory;

                // First throws when no UI set in the category wraps the record, for instance when
                // that level's UI sets have not been built.
                tmpSet = tmpSetCategory.Sets.Where(rc => rec == rc.BLRecord).First();
                location.Add(new KeyValuePair<SetCategory, Set>(tmpSetCategory, tmpSet));
            }
        }

        /// <summary>
        /// Climbs only through NBRECSET record sets, then stacks the record where the climb
        /// stopped. That last record must belong to a top record set, because the first pop finds
        /// its category among the configuration's top categories.
        /// </summary>
        public void FindFieldLocation(IField blField, Configuration configuration, out IList<KeyValuePair<SetCategory, Set>> location)
        {
            IBLDocument doc = blField.Document;

            Stack<IRecord> recordsStack = new Stack<IRecord>();
            IRecord parentRecord = blField.Parent as IRecord;

            // blField may be a field of a record defined by a Set
            while (parentRecord.RecSet.RecSetType == SetType.NBRECSET)
            {
                recordsStack.Push(parentRecord);
                parentRecord = (IRecord)parentRecord.RecSet.Parent;
            }

            recordsStack.Push(parentRecord);

            location = new List<KeyValuePair<SetCategory, Set>>();

            Set tmpSet = null;

            do
            {
                IRecord rec = recordsStack.Pop();

                SetCategory tmpSetCategory;

                if (ConfigEditorUtility.IsBLTopRecSet(rec.RecSet))
                {
                    // First throws if the configuration has no top category with the record set's
                    // name.
                    tmpSetCategory = configuration.TopSetCategories.Where(rc => rc.Name == rec.RecSet.Name).First();
                }
                else
                {
                    if (tmpSet == null)
                    {
                        // Only reached when the record where the climb stopped does not belong to
                        // a top record set, because only the first pop can find tmpSet still null.
                        throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "the first round shall not come to this place");
                    }

                    CollectionField tmpCollectionField = tmpSet.Fields[rec.RecSet.Name] as CollectionField;
                    tmpSetCategory = tmpCollectionField.SetCategory;
                }

                // The UI set is matched by reference to the BL record, so it must wrap the very
                // same record object.
                tmpSet = tmpSetCategory.Sets.Where(rc => rec == rc.BLRecord).First();
                location.Add(new KeyValuePair<SetCategory, Set>(tmpSetCategory, tmpSet));
            } while (recordsStack.Any());
        }

        public Configuration PushConfigurationToCache(IBLDocument doc)
        {
            // Index 0 assumes the document holds at least one Configs record; its UUID becomes
            // both the cache key and the model ID.
            IRecord configRecord = doc.Root.GetRecSetByAbsOrRelPath("Configs")[0];
            Configuration vs = new Configuration(null);

            try
            {
                ConfigModelBuilder.BuildConfigurationFromStructure(
                    vs,
                    new Guid(configRecord.UUID),
                    doc,
                    null,
                    null);

                // The ID is set and the entry added inside the same lock, so a concurrent pop
                // never sees a cached model without its ID.
                lock (_localConfigCache)
                {
                    vs.ID = new Guid(configRecord.UUID);
                    _localConfigCache.Add(configRecord.UUID, vs);
                }

                return vs;
            }
            catch (Exception)
            {
                // A failed build or a duplicate key disposes the half-made model before
                // rethrowing, so no undisposed model is left behind.
                vs.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Removing on read means each cached configuration is handed out at most once; an unknown
        /// ID gives null.
        /// </summary>
        public Configuration PopConfigurationFromCache(string id)
        {
            lock (_localConfigCache)
            {
                if (_localConfigCache.ContainsKey(id))
                {
                    Configuration result = _localConfigCache[id];

                    _localConfigCache.Remove(id);

                    return result;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Lists BL's set type names for the current PAC, drops those rejected by the
        /// product-family check, and wraps the rest as teleport top categories. Only shareable ones
        /// are kept unless the debugger switch shows all of them.
        /// </summary>
        public ObservableCollection<SetCategory> GetSetTypes()
        {
            ObservableCollection<SetCategory> nodes = new ObservableCollection<SetCategory>();

            IList<string> setsList = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().RetreiveSetsList(ConfigEditorUtility.CurPacType);

            foreach (string setTypeName in setsList)
            {
                if (!CheckSetIfNotSupportedForMKZ(setTypeName))
                {
                    SetCategoryOpBase node = ConfigUIModelFactoryProxy.Instance.CreateTelePortTopSetCategory(setTypeName);
                    if (node.IsShareable || SetDebugger.IsShowAllSetsInSetMode)
                    {
                        nodes.Add(node);
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Returns true only in the RadioCentral runtime for a set whose product families do not
        /// include the family in the method's name; outside RadioCentral nothing is rejected.
        /// </summary>
        private bool CheckSetIfNotSupportedForMKZ(string setName)
        {
            if (RuntimeInfo.RadioCentral)
            {
                return !ConfigEditorUtility.GetProductFamilyForSet(setName).Any(x => x == ProductFamily.MKZ);
            }

            return false;
        }

        /// <summary>
        /// The flat list goes out through the out parameter while the grouped tree is returned,
        /// both built from one GetSetTypes call.
        /// </summary>
        public ObservableCollection<TreeViewNode> GetGroupedSetTypes(out ObservableCollection<SetCategory> setCategoris)
        {
            setCategoris = GetSetTypes();

            return SetTypeGrouper.GroupSetCategory(setCategoris);
        }

        /// <summary>
        /// Keeps summaries of the original set's type whose relationship is top level or shared.
        /// Example: the server returned the original X and a new Y of that type, so Y is chosen
        /// because its UUID differs from the original's ID string. One match is returned even if it
        /// is the original itself; no match gives null.
        /// </summary>
        public Set GetNewlyCreatedTopSet(IList<RecordSummary> recordSummaries, Set originalSet)
        {
            string setType = originalSet.SetType;
            Set result = null;

            if ((recordSummaries != null) && recordSummaries.Any())
            {
                List<RecordSummary> finalRecordSummaries = new List<RecordSummary>();

                foreach (RecordSummary recordSummary in recordSummaries)
                {
                    if (recordSummary.RecordType == setType)
                    {
                        RelationShipType relationType = ConfigEditorUtility.GetSetRelationShipType(recordSummary.RecordType);

                        if ((relationType == RelationShipType.TopLevel) || (relationType == RelationShipType.Shared))
                        {
                            finalRecordSummaries.Add(recordSummary);
                        }
                    }
                }

                if (finalRecordSummaries.Count > 1)
                {
                    // should try to remove it, it may be use case 3
                    RecordSummary recordSummary = finalRecordSummaries.Where(rc => rc.UUID != originalSet.ID.ToString()).FirstOrDefault();

                    result = ConfigEditorUtility.ToUiModel(recordSummary);
                }
                else if (finalRecordSummaries.Count == 1)
                {
                    result = ConfigEditorUtility.ToUiModel(finalRecordSummaries[0]);
                }
            }

            return result;
        }

        public List<string> GetShareableSets(Configuration config)
        {
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetShareableTopSet(config.ProductFamily);
        }

        /// <summary>
        /// Loads every configuration summary (offset 0, up to int.MaxValue) and returns the first
        /// whose name matches exactly, case included; no match gives null.
        /// </summary>
        public Configuration GetConfigurationByName(string configName)
        {
            Configuration configuration = null;
            IList<ConfigurationViewSummary> lstConfig = ServerAccessor.GetInstance().GetConfigurations(0, int.MaxValue);

            foreach (ConfigurationViewSummary cvs in lstConfig)
            {
                if (cvs.Name == configName)
                {
                    configuration = cvs.ToUiModel();
                    break;
                }
            }

            return configuration;
        }

        /// <summary>
        /// A null ID or an unknown configuration gives 0; an ID that is not a GUID throws
        /// FormatException.
        /// </summary>
        public int GetConfigurationRadioCount(string ID)
        {
            int radioCount = 0;

            if (ID != null)
            {
                ConfigurationViewSummary configurationViewSummary = ServerAccessor.GetInstance().GetConfigurationSummaryById(new Guid(ID.ToString()));
                if (configurationViewSummary != null)
                {
                    radioCount = configurationViewSummary.RadioCount;
                }
            }

            return radioCount;
        }

        /// <summary>
        /// Resolves the node's document and then uses the private static overload.
        /// </summary>
        public void UpdateTimeStamp(ITreeNode uiTreeNode, IList<RecordSummary> timestampList, BLEditSaveDataArg saveData)
        {
            IBLDocument blDoc = ConfigEditorUtility.GetBLDoc(uiTreeNode);
            UpdateTimeStamp(blDoc, timestampList, saveData);
        }

        /// <summary>
        /// Undoes the last modification done by the BL doc managed by the <paramref name="uiTreeNode"/>.
        /// </summary>
        /// <param name="uiTreeNode">A UI tree node possessing BL doc.</param>
        public void UndoLastModify(ITreeNode uiTreeNode)
        {
            ConfigEditorUtility.GetBLDoc(uiTreeNode).UndoAllOperations();
        }

        /// <summary>
        /// The threshold comes straight from SetCategoryOpBase.
        /// </summary>
        public int GetPossbileAddMultipleEmbeddedSetsThreshold(SetCategory setCategory)
        {
            return ((SetCategoryOpBase)setCategory).GetPossbileAddMultipleSetsNumThreshold();
        }

        /// <summary>
        /// When the caller passes no password hash, the one found during decryption is returned, so
        /// the caller can reuse it for the next read of a protected archive.
        /// </summary>
        public (Radio radio, byte[] archivePasswordHashBytes) ReadRadioAchivedFile(string filePath, out string keyViewPassword, byte[] archivePasswordHashBytes)
        {
            DecryptResult byteContext = _fileDecryptor.DecryptBinaryFile(filePath, archivePasswordHashBytes);

            if (archivePasswordHashBytes == null)
            {
                archivePasswordHashBytes = byteContext.ArchivePasswordHashByte;
            }

            return (ReadRadioArchivedFileInternal(filePath, out keyViewPassword, byteContext), archivePasswordHashBytes);
        }

        /// <summary>
        /// Decrypts without a password hash and discards the hash the decryption reports.
        /// </summary>
        public Radio ReadRadioAchivedFile(string filePath, out string keyViewPassword)
        {
            DecryptResult byteContext = _fileDecryptor.DecryptBinaryFile(filePath, null);

            return ReadRadioArchivedFileInternal(filePath, out keyViewPassword, byteContext);
        }

        /// <summary>
        /// Deserializes the decrypted bytes as a MatrixRadio and, for xctb files, compares a
        /// SHA-256 of those bytes, Base64-encoded, with the checksum stored in the archive
        /// metadata. Other file kinds have the checksum computed but not compared.
        /// </summary>
        private Radio ReadRadioArchivedFileInternal(string filePath, out string keyViewPassword, DecryptResult byteContext)
        {
            try
            {
                Radio dto = DeserlizedFromByteEx<MatrixRadio>(byteContext.DecryptedBytes);

                SHA256 sha256Encrypt = SHA256.Create();

                byte[] newChecksum = sha256Encrypt.ComputeHash(byteContext.DecryptedBytes);

                string newChecksumString = Convert.ToBase64String(newChecksum);

                if (_fileDecryptor.IsXctbFile(filePath) && (newChecksumString != byteContext.XctbArchiveMetadata.RadioDataChecksum))
                {
                    // A checksum mismatch means the bytes differ from what was written, so the
                    // read stops with CorruptData.
                    throw new LegacyCommonException(LegacyCommonErrorCode.CorruptData, "Data was modified outside the application");
                }

                // Archives without xctb metadata give an empty key-view password.
                keyViewPassword = byteContext.XctbArchiveMetadata?.KeyViewPassword ?? string.Empty;

                return dto;
            }
            catch (Exception e)
            {
                // When the header gave no version, every failure, the checksum mismatch included,
                // is reported as ProfileNotCompatible. Otherwise non-legacy exceptions become
                // CanNotLoad and legacy ones go up as they are.
                if (byteContext.Version == null)
                {
                    // In prism project, the old version check logic is placed in DataContractSerializerVersion.ReadHeader,
                    // But in Transport project, the logic place move to RMCBLL, but some WCF server function's code need to 
                    // read byte buffer. The major goal is minimize times of code refactory.
                    throw new LegacyCommonException(LegacyCommonErrorCode.ProfileNotCompatible, e);
                }
                else if (!(e is LegacyCommonException))
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.CanNotLoad, e);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Decrypts the archive, loads it as XML only to read the root element name, checks that
        /// name against the running PAC, deserializes it, then upgrades or rejects it by data-model
        /// version. Several paths return null instead of throwing.
        /// </summary>
        public Server.EntityModel.Configuration ReadAchivedFile(string filePath)
        {
            Server.EntityModel.Configuration config = null;

            DecryptResult byteContext = _fileDecryptor.DecryptBinaryFile(filePath, null);

            string confType = string.Empty;

            // With XmlResolver set to null the loader resolves no external DTDs or entities while
            // reading the root.
            XmlDocument xd = new XmlDocument { XmlResolver = null };

            using (MemoryStream stream = new MemoryStream(byteContext.DecryptedBytes))
            {
                try
                {
                    xd.Load(stream);
                }
                catch (Exception e)
                {
                    // As in the radio reader, a header without a version turns any parse failure
                    // into ProfileNotCompatible; otherwise it becomes CanNotLoad.
                    if (byteContext.Version == null)
                    {
                        // In prism project, the old version check logic is placed in DataContractSerializerVersion.ReadHeader,
                        // But in Transport project, the logic place move to RMCBLL, but some WCF server function's code need to 
                        // read byte buffer. The major goal is minimize times of code refactory.
                        throw new LegacyCommonException(LegacyCommonErrorCode.ProfileNotCompatible, e);
                    }
                    else
                    {
                        throw new LegacyCommonException(LegacyCommonErrorCode.CanNotLoad, e);
                    }
                }
            }

            XmlNodeList xnlt = xd.ChildNodes;

            // The name is read only when the document has exactly one top-level node; a
            // declaration plus the root counts as two and leaves confType empty, so nothing is
            // deserialized.
            if ((xnlt != null) && (xnlt.Count == 1))
            {
                XmlNode xmlNode = xnlt[0];
                confType = xmlNode.Name;
            }

            // A Matrix file is accepted only when the running PAC is XE, and a TELTERA file only when
            // it is TELTERA. Any other pairing returns null instead of throwing.
            if (confType == typeof(MatrixConfiguration).Name && RuntimeInfo.PACIdentifier != PACIdentifier.XE)
            {
                return config;
            }

            if (confType == typeof(TELTERAConfiguration).Name && RuntimeInfo.PACIdentifier != PACIdentifier.TELTERA)
            {
                return config;
            }

            PACType curType = PACType.PCR;

            if (confType == typeof(MatrixConfiguration).Name)
            {
                curType = PACType.PCR;
                config = DeserlizedFromByte<MatrixConfiguration>(byteContext.DecryptedBytes);
            }

            // then handle upgrade
            if (config != null && byteContext.Version != null)
            {
                DataModelVersionInfo currentVersion = CommonUtility.DataModelVersionUtility.CurrentDataModelVersion;

                if (byteContext.Version < currentVersion)
                {
                    // upgrade
                    try
                    {
                        config = RMCBLL.RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance().UpgradeLegacyConfToLast(curType, config, byteContext.Version);
                    }
                    catch
                    {
                    }
                }
                else if (byteContext.Version > currentVersion)
                {
                    // error
                    throw new LegacyCommonException(LegacyCommonErrorCode.ProfileNotCompatible);
                }
            }

            if (curType == PACType.PCR)
            {
                // we only support to view Matrix and MKZ
                // Any other: do not support
                if (RuntimeInfo.RadioCentral && config != null && config.ProductFamily != ProductFamily.Matrix && (int)config.ProductFamily != (int)ProductFamily.MKZ)
                {
                    return null;
                }
            }

            return config;
        }

        /// <summary>
        /// Writes a V3 binary header followed by the DataContract serialization of the object's
        /// runtime type, then has the encryptor write the combined buffer. Example: a 16-byte
        /// header and a 1000-byte body give a 1016-byte buffer with the body starting at offset 16.
        /// </summary>
        public void WriteArchivedFile(string filePath, object srcObject)
        {
            byte[] headerBytes = new BinaryFileHeaderHandlerV3Factory().Create().GenerateHeader(null, "d");

            if (headerBytes == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "headerBytes");
            }

            byte[] bodyByte;
            // The serializer comes from the object's runtime type, so a null srcObject throws
            // NullReferenceException here.
            DataContractSerializer serializer = DtoSerializers.DataContractSerializer(srcObject.GetType(), null);

            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, srcObject);
                bodyByte = stream.ToArray();
            }

            byte[] finalBytes = new byte[headerBytes.Length + bodyByte.Length];

            // An empty header skips its copy, and the body then starts at offset 0.
            if (headerBytes.Any())
            {
                Buffer.BlockCopy(headerBytes, 0, finalBytes, 0, headerBytes.Length);
            }

            Buffer.BlockCopy(bodyByte, 0, finalBytes, headerBytes.Length, bodyByte.Length);

            _fileEncryptor.EncryptBinaryFile(finalBytes, filePath);
        }

        /// <summary>
        /// A srcObject that is not a MatrixRadio reaches the encryptor as null. Passing
        /// archiveProtectionPass switches on encryption of the key-view part with that pass as
        /// well.
        /// </summary>
        public void WriteArchivedXctbFile(string filePath, object srcObject, string keyViewPassword = "", byte[] archiveProtectionPass = null)
        {
            MatrixRadio dto = srcObject as MatrixRadio;

            bool isEncryptKeyViewWithArchiveProtectionPass = archiveProtectionPass != null;

            // One IV is made and passed both to the part conversion and to the final encryption,
            // so both stages use the same IV.
            byte[] ivBytes = _fileEncryptor.GetAesCngIvBytes();

            (byte[] headerPartBytes, byte[] keyViewEncryptedBytes) = _fileEncryptor.ConvertArchivePartsToBytes(ivBytes, dto, keyViewPassword, isEncryptKeyViewWithArchiveProtectionPass);

            byte[] radioDataBytes = CopyrightHandler.AddCopyRightHeader(headerPartBytes);

            byte[] xctbBuffer = _fileEncryptor.EncryptXctbFile(radioDataBytes, keyViewEncryptedBytes, ivBytes, archiveProtectionPass);

            // Writing goes through WriteByteArrayToFile, which deletes the target on one specific
            // write failure.
            WriteByteArrayToFile(xctbBuffer, filePath);
        }

        /// <summary>
        /// Returns null unless the radio has a product family, a model number and a working
        /// codeplug with no TemplateUuid; only such radios get an info set.
        /// </summary>
        public Set BuildRadioInfoSet(Radio radio)
        {
            if (!radio.ProductFamily.HasValue || string.IsNullOrEmpty(radio.ModelNumber) || radio.WorkingCodeplug == null || radio.WorkingCodeplug.TemplateUuid != null)
            {
                return null;
            }

            return RadioInfoSetBuilder.Instance().BuildRadioInfoSet(radio, radio.WorkingCodeplug);
        }

        /// <summary>
        /// reset all invalid fields to default value
        /// </summary>
        /// <param name="allAvailableResultItems"></param>
        /// <param name="doc"></param>
        /// <param name="needCheckGUIPath">[out] true if the top set type need check guipath</param>
        /// <returns>true if changes are made, otherwise, false</returns>
        public bool BatchResetInvaildFields(IList<InvalidResultItem> allAvailableResultItems, IBLDocument doc, out bool needCheckGUIPath)
        {
            // Fields with a conditional default or marked as key are reset through their own
            // Reset; every other invalid field gets its computed default in one BL batch. Items
            // whose BL node is not a field are skipped. Returns true whenever at least one field
            // was collected.
            bool changesMade = false;

            // flag indicate whether configuration level is not null
            needCheckGUIPath = true;

            List<KeyValuePair<IField, object>> fields = new List<KeyValuePair<IField, object>>();
            List<IField> dframeFields = new List<IField>();

            foreach (InvalidResultItem item in allAvailableResultItems)
            {
                if (item.BLNode is IField)
                {
                    IField field = item.BLNode as IField;

                    if ((field.ConDefaultValue != null) || field.IsKeyField)
                    {
                        dframeFields.Add(field);
                    }
                    else
                    {
                        object newValue = ConfigEditorUtility.GetDefaultValue(field);
                        fields.Add(new KeyValuePair<IField, object>(field, newValue));
                    }
                }
            }

            if (fields.Any() || dframeFields.Any())
            {
                // Set values for these fields in batch, it is not probably necessary to request RMC.
                doc.SetModifyFlag();
                // The batch runs even when only Reset fields were found, and then receives an
                // empty list.
                RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(doc, fields);

                // Resets run after the batch, so they are applied on top of the batched values.
                foreach (IField field in dframeFields)
                {
                    field.Reset();
                }

                changesMade = true;
            }

            return changesMade;
        }

        /// <summary>
        /// reset all invalid fields to default value
        /// </summary>
        /// <param name="allAvailableResultItems"></param>
        /// <param name="curTopSet"></param>
        /// <param name="needCheckGUIPath">[out] true if the top set type need check guipath</param>
        /// <returns>true if changes are made, otherwise, false</returns>
        public bool BatchResetInvaildFields(IList<InvalidResultItem> allAvailableResultItems, Set curTopSet, out bool needCheckGUIPath)
        {
            // Unlike the document overload, needCheckGUIPath starts false and turns true as soon
            // as any field needs a GUI-path check; once true, later fields are not asked again.
            bool changesMade = false;
            needCheckGUIPath = false;

            List<KeyValuePair<IField, object>> fields = new List<KeyValuePair<IField, object>>();
            List<IField> dframeFields = new List<IField>();

            foreach (InvalidResultItem item in allAvailableResultItems)
            {
                if (item.BLNode is IField)
                {
                    IField field = item.BLNode as IField;

                    if ((field.ConDefaultValue != null) || field.IsKeyField)
                    {
                        dframeFields.Add(field);
                    }
                    else
                    {
                        object newValue = ConfigEditorUtility.GetDefaultValue(field);
                        fields.Add(new KeyValuePair<IField, object>(field, newValue));
                    }

                    // if needCheckGUIPath is true, no need check
                    if (!needCheckGUIPath)
                    {
                        needCheckGUIPath = ConfigEditorUtility.IsNeedCheckGUIPath(curTopSet, field);
                    }
                }
            }

            if (fields.Any() || dframeFields.Any())
            {
                // Set values for these fields in batch, it is not probably necessary to request RMC.
                if (curTopSet.BLRecord != null)
                {
                    // Without a BL record on the top set no modify flag is raised here.
                    curTopSet.BLRecord.Document.SetModifyFlag();
                }

                // Without a BL record the batch runs in the fields' own document.
                IBLDocument batchDoc = curTopSet.BLRecord != null ? curTopSet.BLRecord.RecSet.Document : fields.Select(f => f.Key.Document).FirstOrDefault();
                // With no BL record and no batch fields there is no document, so the batch is
                // skipped while the resets below still run.
                if (batchDoc != null)
                {
                    RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(batchDoc, fields);
                }

                foreach (IField field in dframeFields)
                {
                    field.Reset();
                }

                changesMade = true;
            }

            return changesMade;
        }

        /// <summary>
        /// OutOfBound throws a record-format error; only Succeeded gives true, and Failed or any
        /// other result gives false.
        /// </summary>
        public bool ResetFieldByDefaultValue(IField blField, object defaultValue)
        {
            ResetFieldResult ret = RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetFieldValue(blField, defaultValue);

            switch (ret)
            {
                case ResetFieldResult.OutOfBound:
                    LegacyCommonException exception = new LegacyCommonException(LegacyCommonErrorCode.ReadOnlyParam_INFO_BLRecordFormatError);
                    throw exception;
                case ResetFieldResult.Succeeded:
                    break;
                case ResetFieldResult.Failed:
                    break;
                default:
                    break;
            }

            return ret == ResetFieldResult.Succeeded;
        }

        /// <summary>
        /// Uses the same radio guard as BuildRadioInfoSet; a radio that fails it gets no report.
        /// </summary>
        public XmlDocument BuildConfigReportDocument(KeyValuePair<Radio, Configuration> radioDetails)
        {
            Radio radioToLoad = radioDetails.Key;
            if (!radioToLoad.ProductFamily.HasValue || string.IsNullOrEmpty(radioToLoad.ModelNumber) || radioToLoad.WorkingCodeplug == null || radioToLoad.WorkingCodeplug.TemplateUuid != null)
            {
                return null;
            }

            return ConfigReportsBuilder.BuildReportDocument(radioDetails);
        }

        public Server.EntityModel.Configuration ConvertDocument(IBLDocument doc, ConfigurationOriginalRadioInformation configurationOriginalRadioInformation)
        {
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().ConvertDocument(doc, configurationOriginalRadioInformation);
        }

        /// <summary>
        /// A shareable non-top category takes the embedded path, and a non-shareable category takes
        /// the non-shareable path. A shareable top category returns false with both lists empty.
        /// allRefRelationSets belongs to the caller, and the helpers append to it.
        /// </summary>
        public bool NeedShowReferenceConfirmDialog(
            SetCategory setCategory, 
            IList<Set> setList,
            ObservableCollection<RefRelationSet> allRefRelationSets,
            out IList<IRefField> allRefFieldList_UIVisible,
            out IList<IRefField> allRefFieldList_UIInvisible,
            out bool isReferredByOtherConfiguration)
        {
            bool needShowDialog = false;
            isReferredByOtherConfiguration = false;

            allRefFieldList_UIVisible = new List<IRefField>();
            allRefFieldList_UIInvisible = new List<IRefField>();
            
            if (setCategory.IsShareable)
            {
                // The reference of a none-top level shareable set will imply to its parent top-level sets. Thus there are two parts of needed informaiton to get
                // the first part are the names of the reference REFFIELDs of current changed sets. These informations have already been provided by BL doc and up to UI
                // the second part are the RefFieldNames of the parent top-level sets. These informations should be retrieved from server.
                if (!setCategory.IsTopSet)
                {
                    needShowDialog = this.NeedShowReferenceConfirmDialogForShareableEmbeddedSet(setList, allRefRelationSets, out allRefFieldList_UIVisible, out allRefFieldList_UIInvisible, out isReferredByOtherConfiguration);

                    return needShowDialog;
                }
            }
            else
            {
                // Dealing with a non-sharable set
                needShowDialog = this.NeedShowReferenceConfirmDialogForNonShareable(setList, allRefRelationSets, out allRefFieldList_UIVisible, out allRefFieldList_UIInvisible);

                return needShowDialog;
            }
            
            return needShowDialog;
        }

        /// <summary>
        /// Applies values only to fields that are both visible and editable, skipping null values;
        /// dynamic MVO fields get UseMVODefault cleared before the value is set. The recursive call
        /// receives only the remaining pairs, whose filter finds no visible and editable field, so
        /// it returns at once.
        /// </summary>
        public void TryToBatchSetFieldValue(IEnumerable<KeyValuePair<IField, object>> changeDatas)
        {
            // find those can write and can action 
            IList<KeyValuePair<IField, object>> changeableFields = changeDatas
                                                                        .Where(c => c.Key.UIVisible && c.Key.UIEditable)
                                                                        .ToList();

            if (!changeableFields.Any())
            {
                return;
            }

            changeableFields.ForEach(f =>
            {
                if (f.Value != null)
                {
                    if (f.Key.IsMVODynamic)
                    {
                        f.Key.UseMVODefault = false;
                    }

                    f.Key.SetFieldValue(f.Value);
                }
            });

            IEnumerable<KeyValuePair<IField, object>> others = changeDatas.Except(changeableFields);
            // Except uses KeyValuePair equality, so a pair is excluded only when both its field
            // and its value match one already applied.
            TryToBatchSetFieldValue(others);
        }

        /// <summary>
        /// The entity snapshot is taken first, so configEmSummary is set even when validation
        /// fails. A reserved configuration gives an error. A blank field name gives false with no
        /// error. Other field names give true with no values. Applied values are trimmed.
        /// </summary>
        public bool ValidateWhenEditConfigurationColumn(
                                                Configuration oldConfig, 
                                                object newValue, string editedFieldName, 
                                                out IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues, 
                                                out ConfigurationViewSummary configEmSummary,
                                                out CommonException error)
        {
            bool ret = true;
            error = null;
            fieldValues = new List<KeyValuePair<ConfigurationFieldType, object>>();

            // copy all need information from old config, make sure no impact to existing config
            // leverage the EntityWrapper.ToEntity, it may be changed after Configuration.ToEntity revised
            configEmSummary = oldConfig.ToEntity();

            // Editability is checked before the field name, so a reserved configuration always
            // reports ReservedConfigurationNotModifiable.
            bool editable = this.CanEdit(oldConfig);
            if (!editable)
            {
                error = new LegacyCommonException(LegacyCommonErrorCode.ReservedConfigurationNotModifiable);
                return false;
            }

            // to validate editted name
            if (string.IsNullOrEmpty(editedFieldName.Trim()))
            {
                return false;
            }

            switch (editedFieldName)
            {
                case "Name":
                    // Example: renaming "Alpha" to " Alpha " trims to the same name and fails with
                    // ConfigNameWasNotChanged.
                    if (!ValidateName(oldConfig.Name, newValue.ToString(), out error))
                    {
                        return false;
                    }

                    fieldValues.Add(new KeyValuePair<ConfigurationFieldType, object>(ConfigurationFieldType.Name, newValue.ToString().Trim()));
                    break;
                case "Comments":
                    if (!ValidateComments(oldConfig.Comments, newValue.ToString(), out error))
                    {
                        return false;
                    }

                    fieldValues.Add(new KeyValuePair<ConfigurationFieldType, object>(ConfigurationFieldType.Comments, newValue.ToString().Trim()));
                    break;
                default:
                    break;
            }

            if (error != null)
            {
                // any invalid value immediately makes the complete task canceled here
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Only SetName and Comments yield values; SetName fails with a resource message when
        /// empty, and both are stored trimmed.
        /// </summary>
        public bool ValidateWhenEditSetColumn(Set set, object newValue, string editedFieldName, out IList<KeyValuePair<SetFieldType, object>> fieldValues, out SetSummary setSummary, out string error)
        {
            bool ret = true;
            error = string.Empty;
            fieldValues = new List<KeyValuePair<SetFieldType, object>>();

            // copy all need information from old Set, make sure no impact to existing Set
            // leverage the EntityWrapper.ToEntity, it may be changed after Set.ToEntity revised
            setSummary = set.ToEntity() as SetSummary;

            // to validate editted name
            if (string.IsNullOrEmpty(editedFieldName.Trim()))
            {
                return false;
            }

            switch (editedFieldName)
            {
                case "SetName":
                    // Emptiness is checked on the untrimmed value, before the trim applied below.
                    if (string.IsNullOrEmpty(newValue.ToString()))
                    {
                        error = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Action_ConfigNameFormatError;
                        return false;
                    }

                    fieldValues.Add(new KeyValuePair<SetFieldType, object>(SetFieldType.Name, newValue.ToString().Trim()));
                    break;
                case "Comments":
                    fieldValues.Add(new KeyValuePair<SetFieldType, object>(SetFieldType.Comments, newValue.ToString().Trim()));
                    break;
                default:
                    break;
            }
            return ret;
        }

        public IBLDocument OpenConfiguration(Server.EntityModel.Configuration config, bool needAutoCorrect = false)
        {
            // The document is opened from the configuration alone, with no radio data.
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().OpenConfiguration(config, null);
        }

        public IBLDocument OpenConfiguration(Server.EntityModel.Configuration dBNode, RadioWithMismatchOptions radioToLoad, bool needAutoCorrect = false)
        {
            // load app licenses from local file every-time user showing config editor
            // because some one likes to switch licenses file at any time 
            IList<string> appLicenses = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames();

            // Licenses are pushed into BL before the region-specific option names are attached and
            // before the document is built, so BL builds it with the current license set.
            RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetApplicationLicenses(appLicenses);

            // Options are narrowed to the license names for the radio's region and stored on the
            // wrapper that BL receives.
            IList<string> applicableOptionNames = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames(radioToLoad.Radio.RegionName);

            radioToLoad.AppOptions = applicableOptionNames;

            return RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().GetBusinessModelOfConfigurationFromRadio(dBNode, radioToLoad, needAutoCorrect);
        }

        /// <summary>
        /// A configuration still in the local cache is returned directly, without another load
        /// notification, because the Create methods already sent one. Otherwise it is loaded from
        /// the server, its document is opened with fresh licenses, and the UI model is built and
        /// announced.
        /// </summary>
        public virtual Configuration LoadConfigurationByID(string id)
        {
            try
            {
                Configuration configuration = PopConfigurationFromCache(id);

                if (configuration != null)
                {
                    return configuration;
                }

                Server.EntityModel.Configuration node = ServerAccessor.GetInstance().LoadConfiguration(id);

                IList<string> appLicenses = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames();

                // load app licenses from local file every-time user showing config editor
                // because some one likes to switch licenses file at any time 
                RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetApplicationLicenses(appLicenses);

                IBLDocument doc = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().OpenConfiguration(node, null);

                configuration = node.ToUiModel();

                ConfigModelBuilder.BuildConfigurationFromStructure(configuration, configuration.ID.Value, doc, null, null);

                SetEditorUpdateNotifier.OnLoadedConfiguration(configuration);

                return configuration;
            }
            catch (CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ConfigLoadingFromDBError, Pritatro.CommonCPS.ResourceRepository.Resources.Validator_MessageBox_Caption);
            }
        }

        public Configuration LoadConfigurationByRadioID(string radioID)
        {
            // Both radio-based loads pass false, so no default set is loaded.
            return LoadConfigurationByRadioID(radioID, false).Value;
        }

        public virtual KeyValuePair<Radio, Configuration> LoadConfigurationWithDefaultSetByRadioId(string radioId)
        {
            return LoadConfigurationByRadioID(radioId, false);
        }

        /// <summary>
        /// Loads the configuration with radio from cache.
        /// </summary>
        /// <param name="cacheRadioSN">The cache radio serial number.</param>
        /// <param name="configUUID">The configuration UUID.</param>
        /// <returns></returns>
        public Configuration LoadConfigurationWitRadioFromCache(string cacheRadioSN, string configUUID)
        {
            // Looks in the currently selected compare result for a cached radio whose config ID
            // and serial number match, source first and then target; with no match it returns
            // null.
            Configuration result = null;

            CompareResultViewInfoItem compareCacheData = null;

            CompareResultViewInfo activeResult = CompareResultSummariesContext.GetInstance().SelectedItem;
            if (activeResult != null)
            {
                if ((activeResult.Source != null) && (activeResult.Source.Cache != null) && (activeResult.Source.Cache.ConfigID == configUUID) && (activeResult.Source.Cache.TempOrgRadio.SerialNumber == cacheRadioSN))
                {
                    compareCacheData = activeResult.Source;
                }
                else if ((activeResult.Target != null) && (activeResult.Target.Cache != null) && (activeResult.Target.Cache.ConfigID == configUUID) && (activeResult.Target.Cache.TempOrgRadio.SerialNumber == cacheRadioSN))
                {
                    compareCacheData = activeResult.Target;
                }
            }

            if (compareCacheData == null)
            {
                return result;
            }

            Server.EntityModel.Configuration emConfig = ServerAccessor.GetInstance().LoadConfiguration(configUUID);

            Radio emRadio = compareCacheData.Cache.TempOrgRadio;
            // The server configuration is set on both the working and the current codeplug of the
            // cached radio before the server creates the temporary compare radio from it.
            emRadio.WorkingCodeplug.Configuration = emRadio.CurrentCodeplug.Configuration = emConfig;

            Radio emTempRadio = ServerAccessor.GetInstance().CreateTempRadioForCompare(emRadio);

            // Building goes through the service registered in the factory rather than this
            // instance, so its overrides apply.
            KeyValuePair<Radio, Configuration> newEditResult = ConfigEditorServiceFactory.Instance.BuildConfigurationWithRadio(emConfig, emTempRadio, emTempRadio.ToUiModel(true), false);
            result = newEditResult.Value;
            // IsLoadedByRadio false keeps GenerateSaveData from setting EditingRadioUuid, so saves
            // do not pull radio data back into the document.
            result.IsLoadedByRadio = false;

            // fix ID to compare cache ID for post operation
            compareCacheData.Cache.RadioID = result.Radio.Uuid.ToString();

            return result;
        }

        /// <summary>
        /// The builders need the new model's ID and type, so an ID that is not a GUID fails at the
        /// Guid constructor before any server call.
        /// </summary>
        public Set LoadTeleportSet(string id)
        {
            RecordSummary recordEntity = ServerAccessor.GetInstance().GetSetSummary(new Guid(id));

            Set newSetUi = ConfigEditorUtility.ToUiModel(recordEntity);

            ConfigModelBuilder.InitTelePortSetBuilder(newSetUi);
            ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(newSetUi, newSetUi.ID.Value, newSetUi.SetType, null, null);

            return newSetUi;
        }

        /// <summary>
        /// Returns the bare UI model with no fields built.
        /// </summary>
        public Set LoadTeleportSetWithoutFieldsBuilding(string id)
        {
            RecordSummary recordEntity = ServerAccessor.GetInstance().GetSetSummary(new Guid(id));

            Set newSetUi = ConfigEditorUtility.ToUiModel(recordEntity);

            return newSetUi;
        }

        /// <summary>
        /// The cache lists sets of just this category's type, optionally preloading one set by ID.
        /// </summary>
        public ObservableCollectionFast<Set> GetSets(SetCategory setType, Guid? preLoadSetId = null)
        {
            List<string> setTypeList = new List<string>() { setType.Name };

            return new TopSetViewCache(setTypeList, preLoadSetId);
        }

        /// <summary>
        /// isTargetSetType is true for every type except "DMR3Systems" and is passed to each
        /// related-set lookup. For force-load target types the server first finds the sets
        /// referring to this one and then the related sets of each; for other types the related
        /// sets of this set are listed directly.
        /// </summary>
        public ObservableCollection<Set> GetSetsReferingThisSet(Set set)
        {
            bool isTargetSetType = set.SetType != "DMR3Systems";

            ObservableCollection<Set> result = new ObservableCollection<Set>();

            if (ForceLoadSetMap.GetInstance().IsTargetSetType(set.SetType))
            {
                IList<RecordSummary> sets = ServerAccessor.GetInstance().GetReferingSetSummaries((Guid)set.ID, RelationType.ReferenceBy);

                foreach (RecordSummary rs in sets)
                {
                    IList<RecordSummary> relatedRecs = ServerAccessor.GetInstance().ListRelatedSetById(new Guid(rs.UUID), isTargetSetType);

                    foreach (RecordSummary relatedRec in relatedRecs)
                    {
                        result.Add(ConfigEditorUtility.ToUiModel(relatedRec));
                    }
                }
            }
            else
            {
                IList<RecordSummary> sets = ServerAccessor.GetInstance().ListRelatedSetById((Guid)set.ID, isTargetSetType);

                foreach (RecordSummary rs in sets)
                {
                    result.Add(ConfigEditorUtility.ToUiModel(rs));
                }
            }
            return result;
        }

        public ObservableCollection<Set> GetSetSummaries(List<string> setTypeList)
        {
            return GetSetSummaries(null, setTypeList);
        }

        /// <summary>
        /// All pages are requested (offset 0, up to int.MaxValue), and a null parent means no
        /// parent filter.
        /// </summary>
        public ObservableCollection<Set> GetSetSummaries(Guid? parentUuid, List<string> setTypeList)
        {
            IList<RecordSummary> sets = ServerAccessor.GetInstance().GetSetSummaries(parentUuid, setTypeList, 0, int.MaxValue);

            List<Set> result = new List<Set>();

            foreach (RecordSummary rs in sets)
            {
                Set set = ConfigEditorUtility.ToUiModel(rs);
                result.Add(set);
            }

            return new ObservableCollection<Set>(result);
        }

        public RecordSummary GetSetSummary(string setType, string setName)
        {
            RecordSummary result = null;

            result = ServerAccessor.GetInstance().GetSetSummary(setType, setName);

            return result;
        }

        public RecordSummary GetSetSummary(Guid guid)
        {
            RecordSummary result = null;

            result = ServerAccessor.GetInstance().GetSetSummary(guid);

            return result;
        }

        /// <summary>
        /// Without a record set or a weak-type field name there is nothing to filter by, so the
        /// assign list is unfiltered; otherwise sets of unsupported weak types are filtered out.
        /// </summary>
        public ObservableCollectionFast<Set> GetAssignSets(SetCategory setCategor)
        {
            if (setCategor.RecSet == null || string.IsNullOrEmpty(setCategor.RecSet.WeakTypeFieldName))
            {
                return new AssignSetsViewCache(null, setCategor, null);
            }
            {
                return new AssignSetsViewCache(null, setCategor, new FilterNotSupportedWeakTypeSet(setCategor));
            }
        }

        public ObservableCollectionFast<Set> GetCopyFromSets(Configuration targetConfig, SetCategory setCategor)
        {
            // The target configuration's ID goes to the view cache together with the weak-type
            // filter.
            return new AssignSetsViewCache(targetConfig.ID, setCategor, new FilterNotSupportedWeakTypeSet(setCategor));
        }

        public virtual ObservableCollection<Configuration> GetConfigurations()
        {
            ObservableCollection<Configuration> availableConfigurations = new ConfigurationViewCache();

            return availableConfigurations;
        }

        public virtual ObservableCollection<Configuration> GetParentConfigurations(Guid setId)
        {
            return new ParentConfigurationViewCache(setId);
        }

        /// <summary>
        /// The new name is trimmed first: a blank result fails as empty, and a result equal to the
        /// old name fails as unchanged.
        /// </summary>
        public bool ValidateName(string name, string newValue, out CommonException error)
        {
            error = null;
            string trimmedValue = newValue.Trim();

            if (string.IsNullOrEmpty(trimmedValue))
            {
                error = new LegacyCommonException(LegacyCommonErrorCode.ConfigNameIsEmpty);
                return false;
            }

            if (name == trimmedValue)
            {
                error = new LegacyCommonException(LegacyCommonErrorCode.ConfigNameWasNotChanged);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike names, empty comments are allowed; only a trimmed value equal to the old comment
        /// fails.
        /// </summary>
        public bool ValidateComments(string comments, string newValue, out CommonException error)
        {
            error = null;
            string trimmedValue = newValue.Trim();

            if (comments == trimmedValue)
            {
                error = new LegacyCommonException(LegacyCommonErrorCode.ConfigCommentWasNotChanged);
                return false;
            }

            return true;
        }

        public QueryCondition GetQueryCondition(Guid? queryId)
        {
            QueryNode node = null;
            QuerySummary querySummary;
            // The query's type is read from the summary the server returns through the out
            // parameter and decides how the node is converted.
            node = ServerAccessor.GetInstance().GetQueryNode(queryId, out querySummary);
            QueryCondition result = DataMiningModelConverter.ToUiModel(node, querySummary.DataMiningQueryType);

            return result;
        }

        public ObservableCollection<string> GetQueryTypes()
        {
            // The three query types are the enum names of Radio, Configuration and Set.
            ObservableCollection<string> queryTypes = new ObservableCollection<string>()
                                                          {
                                                              DataMiningQueryType.Radio.ToString(),
                                                              DataMiningQueryType.Configuration.ToString(),
                                                              DataMiningQueryType.Set.ToString()
                                                          };
            return queryTypes;
        }

        /// <summary>
        /// Nothing happens when the node is not in radio edit mode or when the radio already has
        /// mismatch flags; only then does the handler check the new options against the radio.
        /// </summary>
        public void CheckOptionImpact(ITreeNode treeNode, IList<OptionsCollection> newOptions)
        {
            KeyValuePair<RadioBase, Configuration> result = RadioInfoHandler.CheckEditMode(treeNode);
            RadioBase radio = result.Key;
            Configuration config = result.Value;

            if (radio == null)
            {
                return;
            }

            if (radio.MismatchFlags)
            {
                return;
            }

            RadioInfoHandler.CheckOptionImpact(radio, config, newOptions);

            return;
        }

        /// <summary>
        /// BL writes the timestamps and names into the document. Then, when the save came from a
        /// radio-loaded configuration, the newest radio and its working codeplug are fetched and
        /// copied into the document; Guid.Empty means no radio was involved.
        /// </summary>
        private static void UpdateTimeStamp(IBLDocument blDoc, IList<RecordSummary> timestampList, BLEditSaveDataArg saveData)
        {
            // update timestamp
            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().UpdateTimeStampAndSetName(
                blDoc,
                timestampList,
                saveData);

            // get the recent copy
            if (saveData != null && saveData.EditingRadioUuid != Guid.Empty)
            {
                Radio newestRadio = ServerAccessor.GetInstance().GetRadio(saveData.EditingRadioUuid, false);
                KeyValuePair<Radio, Codeplug> copyRecord = new KeyValuePair<Radio, Codeplug>(newestRadio, newestRadio.WorkingCodeplug);
                RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CopyRadioDataIntoDocument(blDoc, copyRecord);
            }
        }

        /// <summary>
        /// Resolves the radio by device UUID, takes the configuration UUID from its working
        /// codeplug, builds the UI configuration with the radio and announces it. A codeplug
        /// without a configuration UUID throws there and is wrapped as ConfigLoadingFromDBError.
        /// </summary>
        private KeyValuePair<Radio, Configuration> LoadConfigurationByRadioID(string radioID, bool loadDefaultSet)
        {
            try
            {
                Radio emRadio = ServerAccessor.GetInstance().GetRadioByDeviceUuid(new Guid(radioID), true);
                RadioBase uiRadio = ServerAccessor.GetInstance().GetRadioSummary(emRadio.Uuid).ToUiModel(true, false);
                string configurationUUID = emRadio.WorkingCodeplug.ConfigurationUuid.Value.ToString();
                Server.EntityModel.Configuration configurationViewSummary = ServerAccessor.GetInstance().LoadConfiguration(configurationUUID);

                KeyValuePair<Radio, Configuration> editResult = BuildConfigurationWithRadio(configurationViewSummary, emRadio, uiRadio, loadDefaultSet);
                Configuration configuration = editResult.Value;

                SetEditorUpdateNotifier.OnLoadedConfiguration(configuration);

                return editResult;
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ConfigLoadingFromDBError, Pritatro.CommonCPS.ResourceRepository.Resources.Validator_MessageBox_Caption, e);
            }
        }

        /// <summary>
        /// Building from a radio read from a file, and naming by file, belong to the desktop
        /// program (CpsConfigEditorService); the server-side service has no files.
        /// </summary>
        public virtual Configuration BuildConfigurationFromRadio(Radio emRadio, string filePath, bool needAutoCorrect = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws in this service; a derived service must override it.
        /// </summary>
        public virtual Configuration BuildConfigurationWithRadio(Server.EntityModel.Configuration emConfig, Radio emRadio, string filePath, bool needAutoCorrect = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws in this service; a derived service must override it.
        /// </summary>
        public virtual void RefreshUi(Configuration configuration)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing in this service.
        /// </summary>
        public virtual void UpdateConfigurationName(Configuration configuration, string filePath)
        {
        }

        /// <summary>
        /// A radio without a model number opens only the configuration. Otherwise BL builds from
        /// the radio, with its mismatch options when flagged. loadDefaultSet replaces that document
        /// with the one from SpellCheck. The UI model is then marked as radio-loaded and given the
        /// UI radio's ID, which must not be null.
        /// </summary>
        public virtual KeyValuePair<Radio, Configuration> BuildConfigurationWithRadio(Server.EntityModel.Configuration emConfig, Radio emRadio, RadioBase uiRadio, bool loadDefaultSet, bool needAutoCorrect = false)
        {
            try
            {
                // Initialize the persistent variables for "Import default file to the Customer Programming Software"
                RfGuiPathHandler.Init();
                IBLDocument doc;

                if (string.IsNullOrEmpty(emRadio.ModelNumber))
                {
                    doc = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().OpenConfiguration(emConfig, null);
                }
                else
                {
                    RadioWithMismatchOptions mismatchRadio = new RadioWithMismatchOptions
                    {
                        Radio = emRadio,
                        WorkingCodeplug = emRadio.WorkingCodeplug
                    };

                    // Mismatch options are passed only when the UI radio is flagged, so BL
                    // otherwise treats the radio's options as matching.
                    if (uiRadio.MismatchFlags)
                    {
                        mismatchRadio.MismatchOptions = uiRadio.MismatchOptionList;
                    }

                    doc = OpenConfiguration(emConfig, mismatchRadio, needAutoCorrect);
                }

                if (loadDefaultSet)
                {
                    //Destroy the BL doc and create a totally new one by SpellCheck routines, which originally loads default set for config
                    SpellCheckResult newBlDocResult = ((IConfigOperation)RadioFeatureOperationFactory.GetInstance()).SpellCheck(emConfig, new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug));

                    doc = newBlDocResult.Document;
                }

                Configuration configuration = emConfig.ToUiModel();

                ConfigModelBuilder.BuildConfigurationFromStructure(configuration, configuration.ID.Value, doc, emRadio, uiRadio);

                configuration.IsLoadedByRadio = true;

                configuration.RadioID = uiRadio.ID.Value.ToString();

                return new KeyValuePair<Radio, Configuration>(emRadio, configuration);
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.ConfigLoadingFromDBError, Pritatro.CommonCPS.ResourceRepository.Resources.Validator_MessageBox_Caption, e);
            }
        }

        /// <summary>
        /// The server is asked only when saveData lists impacted top-set UUIDs; otherwise saving
        /// may go ahead and the impacted list stays empty.
        /// </summary>
        private SaveSetConfirmationContext GenerateSaveConfirmResult(BLEditSaveDataArg saveData)
        {
            ObservableCollection<Configuration> impactedConfigurations = new ObservableCollection<Configuration>();

            SaveSetConfirmationContext result = new SaveSetConfirmationContext()
            {
                ImpactedConfigurations = CollectionViewSource.GetDefaultView(impactedConfigurations)
            };

            if (saveData != null && (saveData.AllChangesImpactedTopSetUuids != null && saveData.AllChangesImpactedTopSetUuids.Any()))
            {
                SaveConfirmResult serverResult = ServerAccessor.GetInstance().GetSaveConfirmResult(saveData);

                result.CanProceedAnyway = serverResult.CanToSave;

                foreach (KeyValuePair<ConfigurationViewSummary, ConfigurationStatus> configSummaryResult in serverResult.ImpactedConfigurations)
                {
                    Configuration config = configSummaryResult.Key.ToUiModel();

                    // configuration status uses to provide lock icon.
                    if (configSummaryResult.Value == ConfigurationStatus.InactiveCacheOnly)
                    {
                        config.Reserved = true;
                    }
                    else
                    {
                        config.Reserved = false;
                    }

                    impactedConfigurations.Add(config);
                }

                if (serverResult.CanToSave == false)
                {
                    // The message lists each reserved configuration as its name followed by ";\r",
                    // after a "\r\n\n" prefix. Example: reserved A and B give the prefix, then
                    // "A;\rB;\r".
                    string lockedConfigurationMessage = string.Empty + "\r\n\n";
                    impactedConfigurations.Where(c => c.Reserved).Select(c => c.Name + ";\r").ToList().ForEach(m => lockedConfigurationMessage += m);

                    result.ExceptionMessage = string.Format(CultureInfo.CurrentCulture, "{0}{1}", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_SaveSet_Error_LockedConfiguration, lockedConfigurationMessage);
                }
            }
            else
            {
                // just save local cache if no any selected types
                result.CanProceedAnyway = true;
            }

            return result;
        }

        /// <summary>
        /// Reads the whole buffer with the serializer for T; a result that is not a server
        /// Configuration comes back as null, and parse errors are not wrapped here.
        /// </summary>
        private Server.EntityModel.Configuration DeserlizedFromByte<T>(byte[] byteBuffer)
        {
            Server.EntityModel.Configuration result = null;
            DataContractSerializer ds = DtoSerializers.DataContractSerializer(typeof(T), null);

            using (MemoryStream stream = new MemoryStream(byteBuffer))
            {
                result = ds.ReadObject(stream) as Server.EntityModel.Configuration;
            }

            return result;
        }

        /// <summary>
        /// Any failure, parse errors included, is wrapped as CanNotLoad, so callers see only legacy
        /// exceptions from here.
        /// </summary>
        private Radio DeserlizedFromByteEx<T>(byte[] byteBuffer)
        {
            try
            {
                Radio result = null;
                DataContractSerializer ds = DtoSerializers.DataContractSerializer(typeof(T), null);

                using (MemoryStream stream = new MemoryStream(byteBuffer))
                {
                    result = ds.ReadObject(stream) as Radio;
                }

                return result;
            }
            catch (Exception e)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.CanNotLoad, e);
            }
        }

        private void WriteByteArrayToFile(byte[] xctbBuffer, string filePathName)
        {
            try
            {
                File.WriteAllBytes(filePathName, xctbBuffer);
            }
            catch (Exception e)
            {
                // On that one HResult the file at the path is deleted and a
                // DeserializationException-coded error is thrown; any other failure goes up
                // unchanged.
                if (e.HResult == unchecked((int)0x80070070))
                {
                    File.Delete(filePathName);
                    throw new LegacyCommonException(LegacyCommonErrorCode.DeserializationException);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Pushes the application licenses to BL before the structure is created, then checks the
        /// top record sets. Each element is already typed IRecSet, so the loop rejects only null
        /// entries.
        /// </summary>
        private IBLDocument CreateDefaultConfigurationStructureAndCheck(ProductFamily productFamily)
        {
            IList<string> appLicenses = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames();

            // update app licenses into BL if these available
            RMCBLL.RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetApplicationLicenses(appLicenses);

            IBLDocument doc = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfigurationStructure(productFamily, null);

            IList<IRecSet> topRecSetList = doc.GetTopSetList();

            foreach (INode recSet in topRecSetList)
            {
                IRecSet irecSet = recSet as IRecSet;

                if (irecSet == null)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "rec set is null, document structure error, check with constructor and transport component");
                }
            }

            return doc;
        }

        /// <summary>
        /// Same check as the structure variant, but without pushing licenses first.
        /// </summary>
        private IBLDocument CreateDefaultConfigurationAndCheck(ProductFamily productFamily)
        {
            IBLDocument doc = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfiguration(productFamily, null);

            IList<IRecSet> topRecSetList = doc.GetTopSetList();

            foreach (INode recSet in topRecSetList)
            {
                IRecSet irecSet = recSet as IRecSet;

                if (irecSet == null)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "rec set is null, document structure error, check with constructor and transport component");
                }
            }

            return doc;
        }

        /// <summary>
        /// Collects the UUIDs of the node's top records and force-loaded records, gets their option
        /// collections, and checks them against the category's radio before the sets are assigned.
        /// </summary>
        private void CheckNbnodeOptions(SetCategory setCategor, DBNode dbnode)
        {
            List<Guid> uuidList = ConfigEditorUtility.GetTopRecordUuidAndForceLoadRecordUuidLst(dbnode);

            List<OptionsCollection> optionList = ConfigEditorUtility.GetOptionCollectionByRecordUuids(uuidList);

            CheckOptionImpact(setCategor, optionList);
        }

        /// <summary>
        /// An empty record set gets a new record from BL, which changes the document, so there is a
        /// field instance to wrap. A missing field, or a UI field that is not a RefFieldBase, gives
        /// null.
        /// </summary>
        private RefFieldBase GetRefFieldField(IRecSet recset, string refFieldName)
        {
            RefFieldBase refFieldtmp = null;
            IRecord rec = null;

            if (recset.Children == null || !recset.Children.Any())
            {
                rec = RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AddOneRecord(recset);
            }
            else
            {
                rec = recset[0];
            }

            IField bf = rec.GetChild(refFieldName) as IField;

            if (bf != null)
            {
                refFieldtmp = ConfigUIModelFactoryProxy.Instance.CreateUiField(bf, true, true, null) as RefFieldBase;
            }

            return refFieldtmp;
        }

        private BrowseSetViewCache GetBrowseSetViewCache(List<string> refSetTypeList, Guid? parentId, List<Guid> filterList)
        {
            const char dot = '/';
            List<string> modifiedRefTypes = new List<string>();
            // Only the last segment of a path-like type is kept, for example
            // "Parent/Zones/ZoneItems" becomes "ZoneItems".
            foreach (string refType in refSetTypeList)
            {
                string setType = refType;
                if (refType.Contains(dot))
                {
                    string[] types = refType.Split(dot);
                    setType = types.Last();
                }
                modifiedRefTypes.Add(setType);
            }
            refSetTypeList = modifiedRefTypes;
            BrowseSetViewCache browseSetViewCache = null;
            // The tests run in order, so a list holding several of these types takes the first
            // matching branch. Each branch picks which referenced field names are shown with every
            // candidate set.
            if (refSetTypeList.Contains("ZoneItems"))
            {
                Func<RecordSummary, Set> packToSet =
                    recordSummary => ConfigEditorUtility.BuildAvailableSetInfor(recordSummary, new List<string>() { "ZP_PERSIT" });

                browseSetViewCache = new BrowseSetViewCache(refSetTypeList, packToSet, parentId, filterList);
            }
            else if (refSetTypeList.Contains("CallListItems"))
            {
                Func<RecordSummary, Set> packToSet =
                    recordSummary => ConfigEditorUtility.BuildAvailableSetInfor(recordSummary, new List<string>() { "ContactName" });

                browseSetViewCache = new BrowseSetViewCache(refSetTypeList, packToSet, parentId, filterList);
            }
            else if (refSetTypeList.Contains("ScanListItems"))
            {
                List<string> nextRefFieldNameList = new List<string>()
                                                    {
                                                        "SP_CNVPERCOMP",
                                                        "ZP_PERSIT"
                                                    };

                Func<RecordSummary, Set> packToSet =
                    recordSummary => ConfigEditorUtility.BuildAvailableSetInfor(recordSummary, nextRefFieldNameList);

                browseSetViewCache = new BrowseSetViewCache(refSetTypeList, packToSet, parentId, filterList);
            }
            else if (refSetTypeList.Contains("VoiceAnnouncementListItems"))
            {
                Func<RecordSummary, Set> packToSet =
                    recordSummary => ConfigEditorUtility.BuildAvailableSetInfor(recordSummary, "VAVFNLDLL_VAVFN");

                browseSetViewCache = new BrowseSetViewCache(refSetTypeList, packToSet, parentId, filterList);
            }
            else
            {
                // Other types get the five-argument cache with no extra display fields.
                browseSetViewCache = new BrowseSetViewCache(refSetTypeList, null, parentId, filterList, null);
            }
            return browseSetViewCache;
        }

        private string GetRefParentSetIdBySetId(string embeddedSetId)
        {
            // A null parent summary from the server throws NullReferenceException.
            return ServerAccessor.GetInstance().GetParantSetSummary(new Guid(embeddedSetId)).UUID;
        }

        /// <summary>
        /// Only non-shareable sets are checked: the sets of the configuration's top categories are
        /// searched for references to each one. A reference field hidden itself, or through its
        /// parent or grandparent, goes to the invisible list; visible ones add a GUI path entry.
        /// The result is true when the caller's collection is non-empty, entries it held before
        /// included.
        /// </summary>
        private bool NeedShowReferenceConfirmDialogForNonShareable(IList<Set> sets, ObservableCollection<RefRelationSet> allRefRelationSets, out IList<IRefField> allRefFieldList_UIVisible, out IList<IRefField> allRefFieldList_UIInvisible)
        {
            bool needShowDialog = false;

            allRefFieldList_UIVisible = new List<IRefField>();
            allRefFieldList_UIInvisible = new List<IRefField>();

            foreach (Set set in sets)
            {
                IList<IRefField> refFields = null;
                ObservableCollection<Set> relatedSets = null;

                if (!ConfigEditorUtility.IsShareableSet(set.SetType))
                {
                    Configuration result = ConfigEditorUtility.GetConfiguration(set);

                    IEnumerable<Set> allSets = result.TopSetCategories.Select(sg => sg.Sets).SelectMany(x => x);
                    relatedSets = GetSetsReferingThisSetFromDoc(set, allSets, out refFields);
                }

                // if the set is sharable, relatedSets will be null, and the following code will not be executed
                if (refFields != null && relatedSets != null)
                {
                    foreach (IRefField refField in refFields)
                    {
                        if ((refField.UIVisible == false) || (refField.Parent != null && refField.Parent.UIVisible == false) || (refField.Parent.Parent != null && refField.Parent.Parent.UIVisible == false))
                        {
                            // neither the refField not the parent set node is visible in the GUI, this refField is not suitable for reset
                            allRefFieldList_UIInvisible.Add(refField);
                            continue;
                        }

                        // here a non-null RfGuiPath must be exist. Because a REFFIELD must be a child of a RECORD and a RECORD must be a child of a RECORDSET
                        // so wherever there is a reference branck there MUST be a path to GUI
                        RfGuiPath rfGuiPath = RfGuiPathHandler.GetGuiPath(refField);

                        RefRelationSet refRelationSet = new RefRelationSet(set, rfGuiPath.Path);

                        allRefRelationSets.Add(refRelationSet);

                        allRefFieldList_UIVisible.Add(refField);
                    }
                }
            }

            if (allRefRelationSets.Any())
            {
                needShowDialog = true;
            }

            return needShowDialog;
        }

        /// <summary>
        /// Each set's references are gathered from its configuration, or from its top-level set
        /// when it has none, and compared with the server's full list of referring sets. The first
        /// set also referred to from elsewhere stops the loop and forces the dialog. Unlike the
        /// non-shareable path, a field whose GUI path is not valid counts as invisible.
        /// </summary>
        private bool NeedShowReferenceConfirmDialogForShareableEmbeddedSet(IList<Set> sets, ObservableCollection<RefRelationSet> allRefRelationSets, 
            out IList<IRefField> allRefFieldList_UIVisible, out IList<IRefField> allRefFieldList_UIInvisible, out bool isReferredByOtherConfiguration)
        {
            bool needShowDialog = false;
            isReferredByOtherConfiguration = false;

            allRefFieldList_UIVisible = new List<IRefField>();
            allRefFieldList_UIInvisible = new List<IRefField>();

            foreach (Set set in sets)
            {
                IList<IRefField> refFields;

                Configuration result = ConfigEditorUtility.GetConfiguration(set);

                ObservableCollection<Set> relatedSets;

                if (result != null)
                {
                    IEnumerable<Set> allSets = result.TopSetCategories.Select(sg => sg.Sets).SelectMany(x => x);

                    relatedSets = GetSetsReferingThisSetFromDoc(set, allSets, out refFields);
                }
                else
                {
                    Set topLevelSets = ConfigEditorUtility.GetTopLevelSet(set);
                    ObservableCollection<Set> parent = new ObservableCollection<Set>() { topLevelSets };
                    relatedSets = GetSetsReferingThisSetFromDoc(set, parent, out refFields);
                }
                
                // Now we get all sets are related to currently selected shareable embedded set from server:
                // All other configuration related set 
                // All shareable top level sets related to currently selected shareable embedded sets
                ObservableCollection<Set> relatedSetsFromServer = this.GetSetsReferingThisSet(set);

                // Check if all of the configurations related to the shareable embedded sets are all in current configuration
                // To make it more simple and rough, just check if all the relationship belongs current configuration 
                // If the relatedSetsFromServer larger than relatedSets, that means the shareable embedded set is refered to 
                // sets from other configurations. In this case, we will not offer querying the refField of shareable 
                // embedded set, user can only reset the REFFIELD directly
                isReferredByOtherConfiguration = IsReferredByOtherConfigurationOrShareableSet(relatedSets, relatedSetsFromServer);

                if (isReferredByOtherConfiguration)
                {
                    break;
                }

                if (refFields != null)
                {
                    foreach (IRefField refField in refFields)
                    {
                        if ((refField.UIVisible == false) || (refField.Parent != null && refField.Parent.UIVisible == false) || (refField.Parent.Parent != null && refField.Parent.Parent.UIVisible == false))
                        {
                            // neither the refField not the parent set node is visible in the GUI, this refField is not suitable for reset
                            allRefFieldList_UIInvisible.Add(refField);
                            continue;
                        }

                        // here a non-null RfGuiPath must be exist. Because a REFFIELD must be a child of a RECORD and a RECORD must be a child of a RECORDSET
                        // so wherever there is a reference branck there MUST be a path to GUI
                        RfGuiPath rfGuiPath = RfGuiPathHandler.GetGuiPath(refField);

                        if (!rfGuiPath.IsUIPathValid)
                        {
                            // if the path is not valid (e.g. top-setcategory not visiable, but subcategory is), it is not reasonable to reset
                            // stillaround a messagebox to notify user click this refField
                            allRefFieldList_UIInvisible.Add(refField);
                            continue;
                        }

                        RefRelationSet refRelationSet = new RefRelationSet(set, rfGuiPath.Path);
                        allRefRelationSets.Add(refRelationSet);
                        allRefFieldList_UIVisible.Add(refField);
                    }
                }
            }

            if (isReferredByOtherConfiguration)
            {
                needShowDialog = true;
            }
            else if (allRefRelationSets.Any())
            {
                needShowDialog = true;
            }

            return needShowDialog;
        }

        /// <summary>
        /// This function is used to retreive referring sets from document. It may used not only for fetching reference information from a non-shareable set
        /// but also a shareable set, which is why this function is not shared with GetSetsReferingThisSet
        /// </summary>
        /// <param name="set"></param>
        /// <param name="allSets">
        /// all sets from config editor for current configuration, is used to find top set in above step.
        /// doesnot consider prior, posterior, member, group relationship.
        /// </param>
        private ObservableCollection<Set> GetSetsReferingThisSetFromDoc(Set set, IEnumerable<Set> allSets, out IList<IRefField> RefFieldList)
        {
            // RefFieldList stays null when the record has no referring fields, which is what the
            // callers test for.
            ObservableCollection<Set> sets = new ObservableCollection<Set>();
            RefFieldList = null;

            IRecord blRecord = null;

            if (ForceLoadSetMap.GetInstance().IsTargetSetType(set.SetType))
            {
                // Force-load target types are traced from their host record, not from the set's
                // own BL record.
                blRecord = this.GetRealBLRecord(set);
            }
            else
            {
                blRecord = set.BLRecord;
            }

            if (blRecord != null)
            {
                List<KeyValuePair<IRefField, KeyValuePair<string, string>>> referFields = ConfigEditorUtility.ListAllReferFields(blRecord);

                foreach (KeyValuePair<IRefField, KeyValuePair<string, string>> kv in referFields)
                {
                    IRefField f = kv.Key;

                    if (RefFieldList == null)
                    {
                        RefFieldList = new List<IRefField>();
                    }

                    if (f != null)
                    {
                        RefFieldList.Add(f);
                    }
                    else
                    {
                        // Every entry from ListAllReferFields must carry a field; a null one stops
                        // the whole lookup.
                        throw new LegacyCommonException(LegacyCommonErrorCode.ArgumentNull, "f");
                    }

                    INode parent = f.Parent;
                    INodeInternal parentInternal = parent as INodeInternal;

                    if (parentInternal != null && allSets != null)
                    {
                        // targetSet can be null when no set matches; null is then not added.
                        Set targetSet = allSets.Where(s => s.BLRecord.UUID == parentInternal.TopRecord.UUID).FirstOrDefault();

                        // Each referring field is mapped to the set wrapping its top record,
                        // matched by UUID, and each set is added once.
                        if (targetSet != null && !sets.Contains(targetSet))
                        {
                            sets.Add(targetSet);
                        }
                    }
                }
            }

            return sets;
        }

        /// <summary>
        /// Returns the record holding the host reference field for force-load target types, or the
        /// set's own record otherwise. First throws if no reference field has the host field name.
        /// </summary>
        private IRecord GetRealBLRecord(Set set)
        {
            ForceLoadSetMap fsmap = ForceLoadSetMap.GetInstance();

            if (fsmap.IsTargetSetType(set.SetType))
            {
                ForceLoadSetTypeInfo forceLoadInfo = fsmap.GetHostSetTypeInfo(set.SetType);

                string hostRefFieldName = forceLoadInfo.ReffieldName;

                IList<IRefField> refFields = set.BLRecord.ListAllReferFields();

                IRefField field = refFields.First(a => a.Name == hostRefFieldName);

                return field.Parent as IRecord;
            }

            return set.BLRecord;
        }

        /// <summary>
        /// True when any set the server reports is missing from the document's list, compared by ID
        /// string. Example: document {A, B} and server {A, C} give true; server {A} gives false
        /// even though B is only local.
        /// </summary>
        private bool IsReferredByOtherConfigurationOrShareableSet(ObservableCollection<Set> relatedSetsFromDoc, ObservableCollection<Set> relatedSetsFromServer)
        {
            bool needShowDialog = false;

            List<string> relatedUUIDs = new List<string>();
            foreach (Set set in relatedSetsFromDoc)
            {
                relatedUUIDs.Add(set.ID.ToString());
            }

            foreach (Set serverSet in relatedSetsFromServer)
            {
                if (!relatedUUIDs.Contains(serverSet.ID.ToString()))
                {
                    needShowDialog = true;
                    break;
                }
            }

            return needShowDialog;
        }

        public IRecord GetBLRecordByUUID(IBLDocument doc, string uuid)
        {
            return RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().GetBLRecordByUUID(doc, uuid);
        }

        public ObservableCollectionFast<Set> GetTGSAContactsSets(Configuration targetConfig, SetCategory setCategor)
        {
            // The view cache uses the target configuration's ID and the FilterTgsaContact filter
            // for the category.
            return new AssignSetsViewCache(targetConfig.ID, setCategor, new FilterTgsaContact(setCategor));
        }
    }
}
