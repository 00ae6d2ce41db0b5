/*
 * Builds the editor's UI models (a Configuration's set categories, Sets and their field
 * collections) from BL document structures, and resolves BL records by UUID. Most Set builders do
 * not build fields right away: they assign FieldsBuilder or PreloadFieldsBuilder delegates that
 * open or read the data only when invoked. Teleport-mode builders open a set document through
 * ConfigEditorUtility and RMCBLLFactory. Configuration-mode builders read fields straight from an
 * already loaded IRecord. The only shared state is RecordsCache, which GetRecordByUuidInConfig and
 * its two private helpers fill per document changeset.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Compile.Interface;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using DBNode = Pritatro.CommonCPS.Server.EntityModel.DBNode;
using RecordSummary = Pritatro.CommonCPS.Server.EntityModel.RecordSummary;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Static only; besides RecordsCache, every method works on the objects passed in or on
    /// singletons it fetches.
    /// </summary>
    public static class ConfigModelBuilder
    {
        public static PACType CurPACType => ConfigEditorUtility.CurPacType;

        /// <summary>
        /// Outer key is IBLDocument.Changeset; inner key is the record UUID string. Only successful
        /// lookups are stored, so a UUID that was not found is searched again on every call.
        /// </summary>
        private static readonly ConcurrentDictionary<int, ConcurrentDictionary<string, IRecord>> RecordsCache = new ConcurrentDictionary<int, ConcurrentDictionary<string, IRecord>>();

        /// <summary>
        /// Throws ArgumentNullException for a null config, or for a null docStructure, but only
        /// after config.Validator has already been replaced. Categories are added in a fixed order:
        /// the root category first, then the radio info category if one is built, then one category
        /// per top record set. GroupedTopSetCategories is derived from that same collection.
        /// </summary>
        public static void BuildConfigurationFromStructure(Configuration config, Guid configUUID, IBLDocument docStructure,
            Radio radio = null, RadioBase uiRadio = null)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            config.Validator = new ConfigurationValidator();
            config.BLDocument = docStructure ?? throw new ArgumentNullException("docStructure");
            config.Radio = radio;
            // A read-only configuration is passed to the root category as isLockConfig and ends up
            // in its IsLock flag.
            bool isAttachRadioSpecific = ServerAccessor.GetInstance().IsConfiguationReadOnly(configUUID);
            // A reserved configuration produces non-editable categories, both the root and each
            // normal top set category.
            var isNotReserved = !config.Reserved;
            var topSetCategories = new ObservableCollection<SetCategory>();

            INode[] topNodes = ConfigEditorUtility.GetConfigModeBLTopNodes(docStructure);

            SetCategory rootSetCategory = CreateRootSetCategory(
                docStructure.ProductLine,
                topNodes, isNotReserved,
                    isAttachRadioSpecific, config, docStructure, uiRadio);
            rootSetCategory.Parent = config;
            topSetCategories.Add(rootSetCategory);

            // Radio info configuration and sets create
            SetCategory radioInfoSetsCat = null;
            if (radio != null)
            {
                Set radioInfoSet = null;
                // With no current radio on the document, the radio info set is built from the
                // passed radio and its WorkingCodeplug; otherwise it is built from the document
                // itself.
                if (docStructure.CurRadio == null)
                {
                    radioInfoSet = RadioInfoSetBuilder.Instance().BuildRadioInfoSet(radio, radio.WorkingCodeplug);
                }
                else
                {
                    radioInfoSet = RadioInfoSetBuilder.Instance().BuildRadioInfoSet(docStructure);
                }

                if (radioInfoSet != null)
                {
                    // The category that gets added is the radio info set's parent; if that parent
                    // is not a SetCategory, no radio info category is added.
                    radioInfoSetsCat = radioInfoSet.Parent as SetCategory;
                }
            }

            if (radioInfoSetsCat != null)
            {
                radioInfoSetsCat.Parent = config;
                topSetCategories.Add(radioInfoSetsCat);
            }

            // Normal Sets create
            foreach (INode node in topNodes)
            {
                // Top nodes that are not record sets, such as the name and comment string fields
                // the root category consumes, are skipped here, and so are virtual sets.
                if (!(node is IRecSet blSet) || blSet.IsVirtual)
                {
                    continue;
                }

                // Radio-specific sets are hidden on the BL side but still get a category below.
                if (blSet.IsRadioSpecific)
                {
                    blSet.Visible = false;
                }

                SetCategory uiSetCat = ConfigUIModelFactoryProxy.Instance.CreateNormalTopSetCategory(blSet);
                uiSetCat.Editable = isNotReserved;
                uiSetCat.Parent = config;

                topSetCategories.Add(uiSetCat);

            }

            config.TopSetCategories = topSetCategories;
            config.GroupedTopSetCategories = SetTypeGrouper.GroupSetCategory(topSetCategories);
        }

        /// <summary>
        /// Only assigns the delegate. Each call of FieldsBuilder reloads the DB node, refreshes the
        /// feature license names, reopens the set document and loads its dependent sets before
        /// building fields from its top record. Repeated calls repeat all of this work.
        /// </summary>
        public static void InitTelePortSetBuilder(Set set)
        {
            set.FieldsBuilder = s =>
            {
                var setDBNode = ConfigEditorUtility.LoadSetDbNode(s);

                var appLicenses = ServiceContainer.Instance.AppLicenseService.GetAppLicenseNames();
                // The license list is pushed to the single feature-operations instance before
                // OpenConfigurationSet runs in the same invocation.
                RMCBLLFactory.Get_FeatureOperations_SingleInstance().SetApplicationLicenses(appLicenses);

                IBLDocument setDocStructure = RMCBLLFactory.Get_EditorOperations_SingleInstance()
                    .OpenConfigurationSet(setDBNode, CurPACType);

                ConfigEditorUtility.LoadDependentSet(setDocStructure, setDBNode);
                IRecord topRecord = ConfigEditorUtility.GetTelePortTopRecord(setDocStructure);
                var fields = BuildFieldsForTelePortSet(s, topRecord);
                return fields;
            };
        }

        /// <summary>
        /// A null set is a no-op, and the icon is not set either. The lambda assigns to the
        /// captured parameters, so the first invocation that fetches the field list stores it, and
        /// later invocations reuse it without another server call.
        /// </summary>
        public static void InitTelePortPreloadFieldsBuilder(Set set, Guid displaySetID, string displaySetType,
            List<Field> preloadDBFieldList = null, IReadOnlyList<KeyValuePair<string, bool>> preloadfieldNameList = null)
        {
            if (set == null)
            {
                return;
            }

            set.PreloadFieldsBuilder = x =>
            {
                if (preloadDBFieldList == null)
                {
                    if (preloadfieldNameList == null)
                    {
                        // Names come from the display set type only when the caller supplied
                        // neither a DB field list nor a name list.
                        preloadfieldNameList = PreloadFieldsHandler.GetPreloadFields(displaySetType);
                    }

                    if (preloadfieldNameList != null && preloadfieldNameList.Any())
                    {
                        // A failed fetch is swallowed and leaves preloadDBFieldList null, so that
                        // invocation returns an empty collection and the next invocation tries
                        // again.
                        try
                        {
                            var preloadFields = ServerAccessor.GetInstance().GetDBRecordFieldsByUuid(displaySetID, preloadfieldNameList);
                            preloadDBFieldList = preloadFields.Value;
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }

                if (preloadDBFieldList != null)
                {
                    // Runs before the DB fields are wrapped, and only when a field list exists.
                    PreloadFieldsHandler.LoadVirtualFieldsForTeleportIfNeeded(displaySetType, displaySetID, preloadfieldNameList, preloadDBFieldList);
                }

                var fieldsCol = new FieldCollection();
                if (preloadDBFieldList != null)
                {
                    foreach (Field dbField in preloadDBFieldList)
                    {
                        // Each DB field becomes a pseudo DB-node field added to fieldsCol; it is
                        // forced editable and parented to the set passed to the delegate.
                        FieldBase field = ConfigUIModelFactoryProxy.Instance.AddPeudoDbNodeField(fieldsCol, true, false, dbField);
                        field.IsEditable = true;
                        field.Parent = x;
                    }
                }

                return fieldsCol;
            };
            TypeIconHandler.SetTypeIconInTeleport(set);
        }

        /// <summary>
        /// A null set or record is a no-op. Unlike the teleport variant, nothing is captured
        /// between invocations: the preload names are looked up again by the record set's name on
        /// each call.
        /// </summary>
        public static void InitConfigPreloadFieldsBuilder(Set set, IRecord blRecord, bool isTelePort, bool isSetIcon = true)
        {
            if (set == null || blRecord == null)
            {
                return;
            }
            set.PreloadFieldsBuilder = x =>
            {
                List<KeyValuePair<string, bool>> preloadfieldNameList = PreloadFieldsHandler.GetPreloadFields(blRecord.RecSet.Name);
                var fieldsCol = new FieldCollection();

                if (preloadfieldNameList != null)
                {
                    // Virtual fields go into fieldsCol before the named fields, so they come first
                    // in the collection.
                    PreloadFieldsHandler.LoadVirtualFieldsForConfigurationIfNeeded(blRecord.RecSet.Name, x, blRecord, preloadfieldNameList,
                        fieldsCol);

                    foreach (var fieldSetPair in preloadfieldNameList)
                    {
                        // Names that do not resolve to an IField child of the record are silently
                        // skipped. Only the key of each pair is used here.
                        var bldField = blRecord.GetChild(fieldSetPair.Key) as IField;
                        if (bldField != null)
                        {
                            // Editability follows the set's IsEditable at the moment the delegate
                            // runs, not when the builder was assigned.
                            var fieldUi = ConfigUIModelFactoryProxy.Instance.CreateUiField(bldField, isTelePort, x.IsEditable);
                            fieldsCol.Add(fieldUi);
                            fieldUi.Parent = x;
                        }

                    }
                }
                return fieldsCol;
            };
            if (isSetIcon)
            {
                TypeIconHandler.SetTypeIconInConfig(set, blRecord.RecSet.WeakTypeFieldName);
            }
        }

        /// <summary>
        /// Opens a new BL document each time it is called; nothing is cached.
        /// </summary>
        public static IBLDocument GetTelePortSetDoc(Set set)
        {
            var rs = ConfigEditorUtility.LoadSetDbNode(set);
            IBLDocument setDocStructure = RMCBLLFactory.Get_EditorOperations_SingleInstance().OpenConfigurationSet(rs, CurPACType);
            return setDocStructure;
        }

        /// <summary>
        /// The set starts with a null summary and teleport mode on; BuildTopSet binds it to the
        /// document's top record.
        /// </summary>
        public static Set BuildTelePortSet(IBLDocument doc)
        {
            Set set = new SetNormal(null)
            {
                TelePortMode = true,
            };
            return BuildTopSet(doc, set);
        }

        /// <summary>
        /// This overload also creates the set in teleport mode.
        /// </summary>
        public static Set BuildSet(IRecord blRecord)
        {
            Set set = new SetNormal(null)
            {
                TelePortMode = true,
            };
            return BuildSet(set, blRecord);
        }

        /// <summary>
        /// Properties are copied immediately, but fields are built only when FieldsBuilder is
        /// invoked, always in teleport form for the given record.
        /// </summary>
        public static Set BuildSet(Set set, IRecord blRecord)
        {
            set.FieldsBuilder = s =>
            {
                var fields = BuildFieldsForTelePortSet(s, blRecord);
                return fields;
            };
            CopyRecordPropertyToSet(set, blRecord);
            return set;
        }

        public static Set BuildTopSet(IBLDocument doc, Set set)
        {
            IRecord topRC = ConfigEditorUtility.GetTelePortTopRecord(doc);

            return BuildSet(set, topRC);
        }

        public static void CopyRecordPropertyToSet(Set set, IRecord record)
        {
            // When the UUID is null, set.ID keeps whatever value it had. Guid.Parse throws
            // FormatException for a non-null string that is not a GUID.
            if (record.UUID != null)
            {
                set.ID = Guid.Parse(record.UUID);
            }

            // SetType is taken from the record's parent node, which is its record set.
            set.SetType = record.Parent.Name;
            set.BLRecord = record;
        }

        /// <param name="recSetTypeName">the record set type in trainport</param>
        /// <param name="recordUUID">record uuid</param>
        public static IRecord GetRecordByUUIDInTeleport(string recSetTypeName, string recordUUID)
        {
            IRecord blSourceRecord = null;
            // A malformed UUID returns null before any server call.
            if (!ConfigEditorUtility.IsMatchUUIDFormat(recordUUID))
            {
                return blSourceRecord;
            }
            var relType = ConfigEditorUtility.GetSetRelationShipType(recSetTypeName);
            // An embedded-list record has no set of its own: the server summary of its parent top
            // set is found, that set is loaded and opened, and its embedded record set is scanned
            // for a record whose UUID equals recordUUID. The result stays null when nothing
            // matches.
            if (relType == RelationShipType.EmbeddedListObject)
            {
                var topSetTypeNme = ConfigEditorUtility.GetParentSetTypeName(recSetTypeName);
                var recordSummary = ServerAccessor.GetInstance().GetTopSetSummary(topSetTypeNme, new Guid(recordUUID));
                if (recordSummary != null)
                {
                    var uuid = recordSummary.UUID;
                    var set = ConfigEditorServiceFactory.Instance.LoadTeleportSetWithoutFieldsBuilding(uuid);
                    var setBLDoc = GetTelePortSetDoc(set);
                    var topRecord = ConfigEditorUtility.GetTelePortTopRecord(setBLDoc);
                    var recSet = topRecord.GetRecSetByAbsOrRelPath(recSetTypeName);
                    foreach (var record in recSet.Children.OfType<IRecord>())
                    {
                        if (record.UUID == recordUUID)
                        {
                            blSourceRecord = record;
                            break;
                        }
                    }
                }
            }
            else
            {
                // In every other case the UUID names a top set itself, and the record returned is
                // that set's top record.
                var set = ConfigEditorServiceFactory.Instance.LoadTeleportSetWithoutFieldsBuilding(recordUUID);
                var setBLDoc = GetTelePortSetDoc(set);
                blSourceRecord = ConfigEditorUtility.GetTelePortTopRecord(setBLDoc);
            }

            return blSourceRecord;
        }

        public static IRecord GetRecordByUuidInConfig(IBLDocument doc, string recSetTypeName, string recordUuid)
        {
            IRecord blSourceRecord = null;
            // An identifier that fails this check returns null and leaves the cache untouched.
            if (!recordUuid.IsUnqiueRecordIdentifier())
            {
                return blSourceRecord;
            }
            // The count is of changesets, not of records. Once there are more than 65535 changeset
            // entries, the whole cache is dropped and refilled on demand.
            if (RecordsCache.Count > 65535) // avoid the cache oversize, just clear it now, not check the change
            {
                RecordsCache.Clear();
            }

            // Records cached under one Changeset value are never returned for a document with a
            // different Changeset.
            var key = doc.Changeset;
            if (!RecordsCache.TryGetValue(key, out var recordsInThisCp))
            {
                recordsInThisCp = new ConcurrentDictionary<string, IRecord>();
                RecordsCache.TryAdd(key, recordsInThisCp);
            }

            if (!recordsInThisCp.TryGetValue(recordUuid, out blSourceRecord))
            {
                var relType = ConfigEditorUtility.GetSetRelationShipType(recSetTypeName);
                // Relationship types ordered before EmbeddedListObject are looked up as top-level
                // instances, and EmbeddedListObject uses the embedded search. Any later type
                // returns null without searching.
                if (relType < RelationShipType.EmbeddedListObject)
                {
                    blSourceRecord = GetRecordByIdentifierInConfigForTopLevelInstance(doc, recSetTypeName, recordUuid, recordsInThisCp);
                }
                else if (relType == RelationShipType.EmbeddedListObject)
                {
                    blSourceRecord = GetRecordByIdentifierInConfigForEmbeddedList(doc, recSetTypeName, recordUuid, recordsInThisCp);
                }
            }

            return blSourceRecord;
        }

        /// <summary>
        /// Searches the parent type's top-level record set, record by record, and stops at the
        /// first embedded record set holding the UUID. For example, a top record with FullName "X"
        /// and recSetTypeName "Y" is searched at the path "X/Y". Only a hit is cached.
        /// </summary>
        private static IRecord GetRecordByIdentifierInConfigForEmbeddedList(IBLDocument doc,
            string recSetTypeName, string recordUuid, ConcurrentDictionary<string, IRecord> records)
        {
            IRecord blSourceRecord = null;

            string topSetTypeNme = ConfigEditorUtility.GetParentSetTypeName(recSetTypeName);
            IRecSet topRecSet = doc.Root.GetRecSetOfTopLevel(topSetTypeNme);
            if (topRecSet != null)
            {
                // Force-load and cloned top sets are not searched here, so records under them
                // always come back null from this path.
                if (ConfigEditorUtility.IsForceLoadType(topRecSet.RecSetNatureType) || topRecSet.RecSetNatureType == NatureType.Cloned)
                {
                    return blSourceRecord;
                }

                foreach (IRecord ir in topRecSet.ChildRecords)
                {
                    string embeddedRecSetPath = ir.FullName + "/" + recSetTypeName;
                    IRecSet embeddedRecSet = ir.RecSet.GetRecSetByAbsOrRelPath(embeddedRecSetPath);
                    blSourceRecord = embeddedRecSet.GetRecord(recordUuid);
                    if (blSourceRecord != null)
                    {
                        records.TryAdd(recordUuid, blSourceRecord);
                        break;
                    }
                }
            }

            return blSourceRecord;
        }

        /// <summary>
        /// Works like the embedded search but makes one direct GetRecord call on the named
        /// top-level set, with the same force-load and cloned exclusions.
        /// </summary>
        private static IRecord GetRecordByIdentifierInConfigForTopLevelInstance(IBLDocument doc,
            string recSetTypeName, string recordUuid, ConcurrentDictionary<string, IRecord> records)
        {
            IRecord blSourceRecord = null;
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel(recSetTypeName);
            if (recSet != null)
            {
                if (ConfigEditorUtility.IsForceLoadType(recSet.RecSetNatureType) || recSet.RecSetNatureType == NatureType.Cloned)
                {
                    return blSourceRecord;
                }

                blSourceRecord = recSet.GetRecord(recordUuid);
                if (blSourceRecord != null)
                {
                    records.TryAdd(recordUuid, blSourceRecord);
                }
            }

            return blSourceRecord;
        }

        /// <summary>
        /// Builds the single root set from the string fields found among the top nodes. Each field
        /// is the first match by name, or null when it is absent. The set gets a fresh random UUID
        /// on each build, and the category holds at most one set. The BL record is the parent of
        /// topNodes[0], so an empty array throws.
        /// </summary>
        private static SetCategoryRoot CreateRootSetCategory(ProductFamily productFamily,
            INode[] topNodes, bool isEditable, bool isLockConfig, Configuration configuration,
            IBLDocument blDoc, RadioBase uiRadio = null)
        {
            var commentField = topNodes.Where(rc => rc is IStrField && rc.Name == ConfigEditorConst.SetComment).FirstOrDefault() as IStrField;
            var setNameField = topNodes.Where(rc => rc is IStrField && rc.Name == ConfigEditorConst.SetName).FirstOrDefault() as IStrField;
            var lastModifyDateField = topNodes.Where(rc => rc is IStrField && rc.Name == ConfigEditorConst.SetLastModifiedDate).FirstOrDefault() as IStrField;

            RecordSummary rs = new RecordSummary { SetName = ConfigEditorConst.RootSet, UUID = Guid.NewGuid().ToString() };
            SetFake set = new SetFake(rs)
            {
                SetType = ConfigEditorConst.RootSet,
                IsEditable = isEditable
            };
            var setNameUi = new SetNameField(setNameField)
            {
                IsEditable = isEditable
            };
            var commentFieldUi = new CommentsField(commentField)
            {
                IsEditable = isEditable
            };

            set.Fields.Add(setNameUi);
            set.Fields.Add(commentFieldUi);
            set.Fields.Add(new LastModifiedDateField(lastModifyDateField));
            // The second constructor argument is true only when the runtime PAC identifier is PCR;
            // the region label below uses the same argument.
            set.Fields.Add(new LabelField(ConfigEditorConst.SetProductFamily, RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                Text = productFamily.ToResourceString()
            });

            string productRegionString;
            // The region text is the RS_RGNID list value of the first VirtualRadioModel record. It
            // falls back to an empty string when the set or field is missing or the field is not a
            // list field.
            var virtualRadio = blDoc.CurConfiguration.GetRecSetOfTopLevel("VirtualRadioModel");
            var virRadio = virtualRadio?[0]?.GetField("RS_RGNID");
            productRegionString = virRadio is IListField ? ((IListField)virRadio).Value : string.Empty;
            

            set.Fields.Add(new LabelField(ConfigEditorConst.SoftwareEnablePurchased, RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                Text = productRegionString
            });
            // Radio data fields are added before the wiring loop below, so they also receive the
            // change handler and parent.
            RadioInfoHandler.AddRadioDataField(uiRadio, set, topNodes[0].Document, configuration);

            set.BLRecord = topNodes[0].Parent as IRecord;

            SetCategoryRoot setCat = null;
            setCat = new SetCategoryRoot
            {
                IsTopSet = true,
                TelePortMode = false,
                MaxCapacity = 1,
                Name = ConfigEditorConst.RootSet,
                Editable = isEditable,
                IsLock = isLockConfig
            };
            // Every field in the root set, including the ones constructed inline above, gets the
            // shared change notifier and this set as its parent.
            foreach (var field in set.Fields)
            {
                field.FieldValueChangedHandler = SetEditorUpdateNotifier.OnChangedOfField;
                field.Parent = set;
            }

            setCat.Sets.Add(set);
            set.Parent = setCat;
            return setCat;
        }

        /// <summary>
        /// Rebinds the set to the record, then creates fields using the set's current IsEditable.
        /// For force-load target types, extra name-only fields are appended for each extension
        /// field. All fields are parented to the set before the teleport-loaded notification fires.
        /// </summary>
        private static FieldCollection BuildFieldsForTelePortSet(Set set, IRecord record)
        {
            set.BLRecord = record;
            var fields = ConfigUIModelFactoryProxy.Instance.CreateFieldCollection(set.BLRecord, true, set.IsEditable);
            
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(set.SetType))
            {
                ForceLoadSetTypeInfo targetSetInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(set.SetType);
                if (targetSetInfo != null && targetSetInfo.ExtensionFieldList != null && targetSetInfo.ExtensionFieldList.Any())
                {
                    foreach (var virtualFieldName in targetSetInfo.ExtensionFieldList)
                    {
                        //Only show field name in TP, and not display any field value.
                        var virtualFiled = new DbNodeWrapperField(virtualFieldName);
                        fields.Add(virtualFiled);
                    }
                }
            }
            foreach (var field in fields)
            {
                field.Parent = set;
            }
            
            SetEditorUpdateNotifier.OnLoadedSetTelePort(set);

            return fields;
        }
    }
}
