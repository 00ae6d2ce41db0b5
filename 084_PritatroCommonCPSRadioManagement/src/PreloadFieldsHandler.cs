/*
 * Caches, per set type, the preload field definitions that the editor service returns for the
 * running PAC type, and serves them as field-name lists and visible-field descriptors. The static
 * constructor fills the dictionaries once, and the public methods only read them afterwards.
 * Virtual field values are computed by the editor service from a flat name-to-string map. That map
 * is built first from the current record or the database record, then extended by following
 * reference chains through each field's Next list. The configuration path reads chain values from
 * in-memory selected records where they exist, while the teleport path fetches missing values from
 * the server by Guid.
 */
using BL.Core.Interface;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public static class PreloadFieldsHandler
    {
        /// <summary>
        /// Shared empty result that the key and alias lookups return for unknown set types. Callers
        /// receive this same instance, so it must stay empty.
        /// </summary>
        private static readonly List<KeyValuePair<string, bool>> emptyfieldList = new List<KeyValuePair<string, bool>>();

        /// <summary>
        /// Maps set name to field name to definition. Only the first definition of a repeated field
        /// name within a set is kept, and repeated set names are merged into one map.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, PreloadField>> _prePreloadFields = new Dictionary<string, Dictionary<string, PreloadField>>();
        /// <summary>
        /// Per set, holds only the fields whose Next list is non-empty. These are the starting
        /// points of the reference chains walked when preparing virtual field inputs.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, PreloadField>> _chainReferFields = new Dictionary<string, Dictionary<string, PreloadField>>();

        /// <summary>
        /// Per set, holds (name, IsReferField) pairs for fields flagged as alias. Unlike
        /// _prePreloadFields, these lists follow source order and are not de-duplicated.
        /// </summary>
        private static readonly Dictionary<string, List<KeyValuePair<string, bool>>> _prePreloadAliasFields = new Dictionary<string, List<KeyValuePair<string, bool>>>();
        /// <summary>
        /// Key-field counterpart of the alias lists, filled in the same loop.
        /// </summary>
        private static readonly Dictionary<string, List<KeyValuePair<string, bool>>> _prePreloadKeyFields = new Dictionary<string, List<KeyValuePair<string, bool>>>();

        /// <summary>
        /// Runs once before first use. For an identifier other than the four listed, setting stays
        /// null, so reading its PreloadSets throws and the catch logs it, leaving the caches empty
        /// so that lookups return empty results. If loading fails part-way, whatever was added
        /// before the failure remains.
        /// </summary>
        static PreloadFieldsHandler()
        {
            try
            {
                PreloadSetting setting = null;
                if (RuntimeInfo.PACIdentifier == PACIdentifier.Capitala) setting = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetPreloadFields(CommonDBConstants.PACType.Capitala);
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.Atria) setting = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetPreloadFields(CommonDBConstants.PACType.Atria);
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.Astro2500) setting = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetPreloadFields(CommonDBConstants.PACType.Astro2500);
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR) setting = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetPreloadFields(CommonDBConstants.PACType.PCR);
                LoadPreloadFields(setting, _prePreloadFields, _prePreloadAliasFields, _prePreloadKeyFields);
                // Runs after the main load, so a failure here leaves the preload caches filled but
                // the chain references partly or wholly empty.
                LoadChainReferFields(setting, _chainReferFields);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex);
            }
        }

        /// <summary>
        /// Builds a fresh list on each call, so callers may modify it. Returns an empty list for a
        /// null, empty or unknown set type; otherwise returns one (name, IsReferField) pair per
        /// distinct field.
        /// </summary>
        public static List<KeyValuePair<string, bool>> GetPreloadFields(string setType)
        {
            var result = new List<KeyValuePair<string, bool>>();
            if (string.IsNullOrEmpty(setType))
                return result;
            Dictionary<string, PreloadField> fields;
            if (_prePreloadFields.TryGetValue(setType, out fields))
            {
                foreach (var fd in fields) { result.Add(new KeyValuePair<string, bool>(fd.Key, fd.Value.IsReferField)); }
            }
            return result;
        }
        /// <summary>
        /// Returns the cached list itself, typed read-only, and the shared empty list for an
        /// unknown set type. setType goes straight to TryGetValue, which throws
        /// ArgumentNullException for null.
        /// </summary>
        public static IReadOnlyList<KeyValuePair<string, bool>> GetPreloadKeyFieldName(string setType)
        {
            List<KeyValuePair<string, bool>> fields;
            if (_prePreloadKeyFields.TryGetValue(setType, out fields))
                return fields;
            return emptyfieldList;
        }
        public static IReadOnlyList<KeyValuePair<string, bool>> GetPreloadAliasFieldName(string setType)
        {
            List<KeyValuePair<string, bool>> fields;
            if (_prePreloadAliasFields.TryGetValue(setType, out fields))
                return fields;
            return emptyfieldList;
        }
        /// <summary>
        /// Lists the visible fields in dictionary enumeration order. A field with GUI path info
        /// takes its resource ID and control type from that info. A virtual field without GUI info
        /// uses its own name as the resource ID and a string editor. Any other visible field
        /// without GUI info is left out.
        /// </summary>
        public static List<PreloadFieldInfo> GetPreloadVisibleFields(string setType)
        {
            var result = new List<PreloadFieldInfo>();
            if (_prePreloadFields.ContainsKey(setType))
            {
                var fields = _prePreloadFields[setType];
                foreach (var fd in fields)
                {
                    if (!fd.Value.IsVisible) continue;
                    GuiFieldInfo guifd = RfGuiPathHandler.GetFieldInfor(setType, fd.Key);
                    if (guifd != null)
                    {
                        PreloadFieldInfo field = new PreloadFieldInfo(fd.Key, guifd.UiResourceID, guifd.ControlType);
                        result.Add(field);
                    }
                    else if (IsVirtual(setType, fd.Key))
                    {
                        PreloadFieldInfo field = new PreloadFieldInfo(fd.Key, fd.Key, "RMStringFieldEditor");
                        result.Add(field);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Delegates to the editor service with the current PAC type. Only Capitala and Atria are
        /// handled; for Astro2500, PCR or any other identifier it throws NotImplementedException,
        /// so virtual values can be computed only for those two.
        /// </summary>
        public static string GetVirtrualFieldValue(string setType, string fieldName, IDictionary<string, string> preparedFields)
        {
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Capitala) return RMCBLLFactory.Get_EditorOperations_SingleInstance().GetVirtualPreloadField(CommonDBConstants.PACType.Capitala, setType, fieldName, preparedFields);
            if (RuntimeInfo.PACIdentifier == PACIdentifier.Atria) return RMCBLLFactory.Get_EditorOperations_SingleInstance().GetVirtualPreloadField(CommonDBConstants.PACType.Atria, setType, fieldName, preparedFields);
            throw new NotImplementedException();
        }
        /// <summary>
        /// Removes virtual and record-number names from fieldNames in place and adds one
        /// PureTextField per virtual field of the set, holding its computed value, to
        /// fieldCollection. It does nothing unless at least one requested name is virtual. Example:
        /// fieldNames [A, V, R], with V virtual and R a record number, becomes [A]. A text field is
        /// then added for every virtual field the set defines, not only for V.
        /// </summary>
        public static void LoadVirtualFieldsForConfigurationIfNeeded(string setType, Set set,
            IRecord record,
            List<KeyValuePair<string, bool>> fieldNames,
            FieldCollection fieldCollection)
        {
            if (string.IsNullOrEmpty(setType))
                return;
            if (!_prePreloadFields.ContainsKey(setType))
                return;
            var preloadInfo = _prePreloadFields[setType];
            var virtualFields = preloadInfo.Where(f => f.Value.IsVirtual).Select(f=>f.Key).ToArray();
            var recordNumberFields = preloadInfo.Where(f => f.Value.IsRecordNumber).Select(f => f.Key).ToArray();
            if (!fieldNames.Any(f => virtualFields.Contains(f.Key)))
                return;
            List<KeyValuePair<string, bool>> previousFieldNames = new List<KeyValuePair<string, bool>>();
            foreach (var fd in fieldNames)
            {
                if (!virtualFields.Contains(fd.Key) && !recordNumberFields.Contains(fd.Key))
                {
                    previousFieldNames.Add(fd);
                }
            }
            // Clear followed by AddRange keeps the caller's list instance, so the trimmed list is
            // visible to the caller.
            fieldNames.Clear();
            fieldNames.AddRange(previousFieldNames);
            var preparedFields = new Dictionary<string, string>();
            // All inputs are gathered from the record before any virtual value is computed,
            // because each computation reads preparedFields.
            PrepareFieldsCollectionForConfiguration(setType, record, preparedFields);
            foreach (var fd in virtualFields)
            {
                var txt = new PureTextField();
                txt.Name = fd;
                txt.Text = GetVirtrualFieldValue(setType, fd, preparedFields);
                txt.Parent = set;
                fieldCollection.Add(txt);
            }
        }

        /// <summary>
        /// Overwrites, in place, the Value of each loaded field that is virtual. Whether any work
        /// is needed is judged from fieldNamesList when it is given, and otherwise from the names
        /// in loadedFields. The values already loaded seed preparedFields, so only the missing
        /// preload fields and the chain targets are fetched from the server.
        /// </summary>
        public static void LoadVirtualFieldsForTeleportIfNeeded(string setType,Guid guid,
            IReadOnlyList<KeyValuePair<string, bool>> fieldNamesList,
            List<Field> loadedFields)
        {
            if (string.IsNullOrEmpty(setType))
                return;
            if (!_prePreloadFields.ContainsKey(setType))
                return;
            var preloadInfo = _prePreloadFields[setType];
            var virtualFields = preloadInfo.Where(f => f.Value.IsVirtual).Select(f => f.Key).ToArray();
            if (fieldNamesList != null)
            {
                if (!fieldNamesList.Any(f => virtualFields.Contains(f.Key)))
                    return;
            }
            else
            {
                if (!loadedFields.Any(f => virtualFields.Contains(f.Name)))
                    return;
            }
            Dictionary<string, string> preparedFields = new Dictionary<string, string>();
            foreach (var fd in loadedFields)
            {
                // Indexer assignment lets a later duplicate name overwrite an earlier one instead
                // of throwing.
                preparedFields[fd.Name] = fd.Value;
            }
            PrepareFieldsCollectionForTeleport(setType, guid, preparedFields);
            foreach (var fd in loadedFields)
            {
                if (virtualFields.Contains(fd.Name))
                    fd.Value = GetVirtrualFieldValue(setType, fd.Name, preparedFields);
            }
        }
        /// <summary>
        /// Fills the field map and the alias and key lists for each set. A repeated field name
        /// keeps its first definition in the map. The alias and key lists, however, are built in a
        /// separate pass over every definition, so a repeated alias or key name appears once per
        /// occurrence.
        /// </summary>
        private static void LoadPreloadFields(PreloadSetting setting, Dictionary<string, Dictionary<string, PreloadField>> dict, Dictionary<string, List<KeyValuePair<string, bool>>> aliasDict, Dictionary<string, List<KeyValuePair<string, bool>>> keyDict)
        {
            foreach (var set in setting.PreloadSets)
            {
                if (!dict.ContainsKey(set.Name))
                {
                    dict.Add(set.Name, new Dictionary<string, PreloadField>());
                }
                var map = dict[set.Name];
                foreach (var fd in set.PreloadFields)
                {
                    if (!map.ContainsKey(fd.Name))  // distinct
                    {
                        map.Add(fd.Name, fd);
                    }
                }

                if (!aliasDict.ContainsKey(set.Name))
                    aliasDict.Add(set.Name, new List<KeyValuePair<string, bool>>());
                if (!keyDict.ContainsKey(set.Name))
                    keyDict.Add(set.Name, new List<KeyValuePair<string, bool>>());
                var aliasList = aliasDict[set.Name];
                var keyList = keyDict[set.Name];
                foreach (var fd in set.PreloadFields)
                {
                    if (fd.IsAlias)
                        aliasList.Add(new KeyValuePair<string, bool>(fd.Name, fd.IsReferField));
                    if (fd.IsKey)
                        keyList.Add(new KeyValuePair<string, bool>(fd.Name, fd.IsReferField));
                }
            }

        }
        /// <summary>
        /// Registers each field that has a non-empty Next list under its set. Dictionary.Add throws
        /// on a field name already registered for that set, and the static constructor's catch then
        /// ends the load.
        /// </summary>
        private static void LoadChainReferFields(PreloadSetting setting, Dictionary<string, Dictionary<string, PreloadField>> dict)
        {
            //Load chain refer fields
            foreach (var set in setting.PreloadSets)
            {
                foreach (var fd in set.PreloadFields)
                {
                    if (fd.Next == null || !fd.Next.Any())
                        continue;
                    if (!dict.ContainsKey(set.Name))
                    {
                        dict.Add(set.Name, new Dictionary<string, PreloadField>());
                    }
                    var chainReferMap = dict[set.Name];
                    chainReferMap.Add(fd.Name, fd);
                }
            }
        }
        /// <summary>
        /// Copies each listed field's string value from the record into preparedFields;
        /// record-number fields get the record number formatted in invariant culture. Names already
        /// present are left untouched, so the first value found wins. Fields the record lacks stay
        /// absent rather than being mapped to null.
        /// </summary>
        private static void PrepareFieldsCollectionFromRecord(IRecord record, 
            IEnumerable<PreloadField> fieldInfos,
            IDictionary<string, string> preparedFields)
        {
            foreach (var fd in fieldInfos)
            {
                if (!preparedFields.ContainsKey(fd.Name))   //使用chainrefer时有可能会把该field已经赋值
                {
                    if (fd.IsRecordNumber)
                    {
                        preparedFields[fd.Name] = record.RecNum.ToString(NumberFormatInfo.InvariantInfo);
                    }
                    else
                    {
                        var field = record.GetField(fd.Name);
                        if (field != null)
                        {
                            preparedFields[fd.Name] = field.StrValue();
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// The first layer must run before the chain step, because the chain step only follows a
        /// reference whose own value is already in preparedFields.
        /// </summary>
        private static void PrepareFieldsCollectionForConfiguration(string setType,
        IRecord record,
        IDictionary<string, string> preparedFields)
        {
            PrepareFieldsCollectionForConfigurationFirstLayer(setType, record, preparedFields);
            PrepareFieldsCollectionForConfigurationAllChainReferences(setType, record, preparedFields);
        }

        private static void PrepareFieldsCollectionForConfigurationFirstLayer(string setType,
            IRecord record,
            IDictionary<string, string> preparedFields)
        {
            if (_prePreloadFields.ContainsKey(setType))
            {
                var fieldInfos = _prePreloadFields[setType];
                PrepareFieldsCollectionFromRecord(record, fieldInfos.Values, preparedFields);
            }
        }
        private static void PrepareFieldsCollectionForConfigurationAllChainReferences(string setType,
            IRecord record,
            IDictionary<string, string> preparedFields)
        {
            if (_chainReferFields.ContainsKey(setType))
            {
                var chainReferFieldInfos = _chainReferFields[setType];
                if (chainReferFieldInfos.Any())
                {
                    foreach (var chainReferFieldInfo in chainReferFieldInfos)
                    {
                        PrepareFieldsCollectionForConfigurationFirstLayerPerField(record, preparedFields, chainReferFieldInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Follows one chain start only if its value was prepared and the record's child is a
        /// reference field whose value is not prepended. A selected record already in memory is
        /// walked directly. Otherwise the stored string is treated as a Guid and the chain is
        /// fetched from the server.
        /// </summary>
        private static void PrepareFieldsCollectionForConfigurationFirstLayerPerField(IRecord record,
            IDictionary<string, string> preparedFields,
            KeyValuePair<string, PreloadField> chainReferField)
        {
                if (preparedFields.ContainsKey(chainReferField.Key))
                {
                    IRefField refField = record.GetChild(chainReferField.Key) as IRefField;
                    if (refField != null && !refField.IsValuePrepend)
                    {
                        if (refField.SelRecord != null)
                        {
                            LoadReferenceChainForConfigruation(chainReferField.Value, refField.SelRecord, preparedFields);
                        }
                        else
                        {
                            LoadReferenceChainForTeleport(chainReferField.Value, preparedFields[chainReferField.Key], preparedFields);
                        }
                    }
                }
        }

        /// <summary>
        /// Adds the Next fields of a reference field from the referenced record, then recurses into
        /// each Next field that is itself a reference. Each recursion chooses in-memory or server
        /// lookup the same way as the per-field step. Every level writes into the same flat map, so
        /// a name used at two levels keeps the first value written; the only exception is that the
        /// server lookup refills entries that are null.
        /// </summary>
        private static void LoadReferenceChainForConfigruation(PreloadField preloadInfo,
            IRecord record, 
            IDictionary<string, string> preparedFields)
        {
            if (preloadInfo.IsReferField && preloadInfo.Next != null && preloadInfo.Next.Any())
            {
                PrepareFieldsCollectionFromRecord(record, preloadInfo.Next, preparedFields);
                foreach (var field in preloadInfo.Next)
                {
                    if (field.IsReferField && preparedFields.ContainsKey(field.Name))
                    {
                        IRefField refField = record.GetChild(field.Name) as IRefField;
                        if (refField != null && !refField.IsValuePrepend)
                        {
                            if (refField.SelRecord != null)
                            {
                                LoadReferenceChainForConfigruation(field, refField.SelRecord, preparedFields);
                            }
                            else
                            {
                                LoadReferenceChainForTeleport(field, preparedFields[field.Name], preparedFields);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Fetches, by the record's Guid, every preload field of the set not already in
        /// preparedFields, then follows each chain start whose value is present. A failed server
        /// call is swallowed, so those fields stay absent and the later steps skip them.
        /// </summary>
        private static void PrepareFieldsCollectionForTeleport(string setType,
        Guid guid,
        IDictionary<string, string> preparedFields)
        {
            if (_prePreloadFields.ContainsKey(setType))
            {
                var preloadFields = _prePreloadFields[setType];
                if (preloadFields.Any())
                {
                    // Load fields with NoChainRefer
                    List<KeyValuePair<string, bool>> noChainReferFields = new List<KeyValuePair<string, bool>>();
                    foreach (var kp in preloadFields)
                    {
                        if (!preparedFields.ContainsKey(kp.Key))
                        {
                            noChainReferFields.Add(new KeyValuePair<string, bool>(kp.Key, kp.Value.IsReferField));
                        }
                    }
                    if (noChainReferFields.Any())
                    {
                        try
                        {
                            var loadPair = ServerAccessor.GetInstance().GetDBRecordFieldsByUuid(guid, noChainReferFields);
                            // Each returned field overwrites any prepared entry with the same
                            // name.
                            foreach (var fd in loadPair.Value)
                                preparedFields[fd.Name] = fd.Value;
                        }
                        catch { }
                    }
                }
            }
            if (_chainReferFields.ContainsKey(setType))
            {
                var chainReferFields = _chainReferFields[setType];
                if (chainReferFields.Any())
                {
                    foreach (var chainReferField in chainReferFields)
                    {
                        if (preparedFields.ContainsKey(chainReferField.Key))
                        {
                            LoadReferenceChainForTeleport(chainReferField.Value, preparedFields[chainReferField.Key], preparedFields);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Continues a chain only when bstr parses as a Guid and the field is a reference with Next
        /// entries; for example, bstr "abc" stops the chain at once. Otherwise, Next fields that
        /// are absent or null are fetched from the referenced record in a single call. The walk
        /// then recurses into each Next reference field that now has a value.
        /// </summary>
        private static void LoadReferenceChainForTeleport(PreloadField preloadInfo, 
            string bstr, 
            IDictionary<string, string> preparedFields)
        {
            Guid selUid;
            if (bstr != null && preloadInfo.IsReferField && preloadInfo.Next != null && preloadInfo.Next.Any() &&
                Guid.TryParse(bstr, out selUid))
            {
                //Check if we need to load from database, created node could have fields already loaded.
                List<KeyValuePair<string, bool>> toLoadFields = new List<KeyValuePair<string, bool>>();
                foreach (var fd in preloadInfo.Next)
                {
                    if (!preparedFields.ContainsKey(fd.Name) || preparedFields[fd.Name] == null)
                    {
                        toLoadFields.Add(new KeyValuePair<string, bool>(fd.Name, fd.IsReferField));
                    }
                }
                if (toLoadFields.Any())
                {
                    try
                    {
                        var loadPair = ServerAccessor.GetInstance().GetDBRecordFieldsByUuid(selUid, toLoadFields);
                        foreach (var fd in loadPair.Value)
                            preparedFields[fd.Name] = fd.Value;
                    }
                    catch { }
                }
                foreach (var field in preloadInfo.Next)
                {
                    if (field.IsReferField && preparedFields.ContainsKey(field.Name))
                    {
                        LoadReferenceChainForTeleport(field, preparedFields[field.Name], preparedFields);
                    }
                }
            }
        }
        /// <summary>
        /// True only for a field that is defined for this set and flagged as virtual; unknown names
        /// give false.
        /// </summary>
        private static bool IsVirtual(string setType, string fieldName)
        {
            var pFd = GetPreloadInfo(setType, fieldName);
            return pFd != null && pFd.IsVirtual;
        }
        /// <summary>
        /// Null or empty arguments return null before the lookup, so neither argument reaches
        /// TryGetValue as null.
        /// </summary>
        private static PreloadField GetPreloadInfo(string setType, string fieldName)
        {
            if (string.IsNullOrEmpty(setType) || string.IsNullOrEmpty(fieldName))
                return null;
            Dictionary<string, PreloadField> fields;
            PreloadField field;
            if (_prePreloadFields.TryGetValue(setType, out fields) && fields.TryGetValue(fieldName, out field))
                return field;
            return null;
        }        
    }
}
