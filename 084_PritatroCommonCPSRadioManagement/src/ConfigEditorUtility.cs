/*
 * Bridges the editor's UI tree (Configuration, SetCategory, Set, FieldBase) and the business-layer
 * document tree (IBLDocument, IRecSet, IRecord, IField). It works mostly by climbing Parent links
 * and by delegating to the editor-operations singleton and the server accessor. Name helpers
 * resolve a record's shown alias or a chain of reference fields, in memory when a BL record is
 * loaded and through server queries otherwise; CSV import, copying, naming, removing and saving of
 * sets build on them. Refresh helpers raise property changes down the set tree under one shared
 * lock, bracketed by RefreshingCache.Activate and DeActivate. Navigation helpers turn spell-check,
 * compare and validation results into focus requests and check the dirty state of the active top
 * set first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Xml;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;
using BL.Constructor.Interface;
using RMCBLL;
using RMCBLL.Interfaces;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Encapsulate the static generic methods.
    /// </summary>
    public static class ConfigEditorUtility
    {
        /// <summary>
        /// Serializes the public refresh entry points: NotifyWholeSetRefresh,
        /// NotifyAllSetWithPreloadFieldsRefresh, NotifyAllTopSetsRefresh and
        /// NotifyAllTopLevelSetCategorysRefresh all take it, so one refresh pass finishes before
        /// another starts. C# monitors are reentrant, so NotifyAllTopSetsRefresh can call
        /// NotifyWholeSetRefresh on the same thread while already holding it.
        /// </summary>
        private static readonly object LockOfNotifying = new object();

        /// <summary>
        /// Memo for GetSetRelationShipType keyed only by set name. Entries are added on a first
        /// lookup and are never removed by this class.
        /// </summary>
        private static readonly ConcurrentDictionary<string, RelationShipType> _setRelationShipTypeMap
            = new System.Collections.Concurrent.ConcurrentDictionary<string, RelationShipType>();

        /// <summary>
        /// Maps the runtime PAC identifier onto the PACType the editor operations expect; any
        /// identifier other than ASTRO (APX), CP200D, CPProgress or PCR throws.
        /// </summary>
        internal static PACType CurPacType
        {
            get
            {
                if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                {
                    return PACType.APX;
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.CP200D)
                {
                    return PACType.CP200D;
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.CPProgress)
                {
                    return PACType.CPPROGRESS;
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    return PACType.PCR;
                }

                // Any other identifier throws here, so a helper that reads CurPacType outside a
                // try block passes NotImplementedException on. IsShareableSet, GetTopSetTypeName
                // and GetParentSetTypeName catch it and return false or an empty string instead.
                throw new NotImplementedException("shall not come to here");
            }
        }

        /// <summary>
        /// Fetched from the factory on every access rather than held in a field; every BL edit and
        /// metadata query in this class goes through this instance.
        /// </summary>
        private static IEditorOperations EditorOperations
        {
            get { return RMCBLLFactory.Get_EditorOperations_SingleInstance(); }
        }

        /// <summary>
        /// Wraps a server record summary in a SetNormal so that summary-only sets, with no BL
        /// record loaded, can be used as UI sets; GetTargetSet and BuildAvailableSetInfor rely on
        /// it.
        /// </summary>
        public static Set ToUiModel(this RecordSummary item)
        {
            var set = new SetNormal(item);
            return set;
        }

        public static bool CompareBLDocument(Configuration legacyConfig, Configuration newConfig)
        {
            return legacyConfig.BLDocument == newConfig.BLDocument;
        }

        /// <summary>
        /// Asks the server for one default name of the set type, then strips the type's base string
        /// and every hyphen, leaving the sequence part. For example, if the generated name were
        /// "Configuration-12" and GetSetInfo returned "Configuration", the result would be "12".
        /// </summary>
        public static string GetSetSequenceNumber(string setType)
        {
            string retSequenceNumber = string.Empty;

            // Set sequence:
            List<KeyValuePair<string, int>> keyValues = new List<KeyValuePair<string, int>>
                { new KeyValuePair<string, int>(setType, 1) };
            // A request for a count of 1 is expected to come back as one entry holding one name;
            // the [0] indexes below rely on that shape.
            IList<KeyValuePair<string, IList<string>>> defaultSetNameLst = ServerAccessor.GetInstance(true).GenerateDefaultSetName(keyValues);
            string strMinValue = ServerAccessor.GetInstance(true).GetSetInfo(setType);
            // Replace removes every occurrence, not only a leading one, so the base string or a
            // hyphen later in the name is removed too.
            retSequenceNumber = defaultSetNameLst[0].Value[0].Replace(strMinValue, "").Replace("-", "");

            return retSequenceNumber;
        }

        public static string GetConfigurationSequenceNumber()
        {
            string setType = "Configuration";
            return GetSetSequenceNumber(setType);
        }

        /// <summary>
        /// Gets the name of the proper copied.
        /// The generated name should ALWAYS end with suffix.
        /// </summary>
        /// <param name="oldName">Name of the old.</param>
        /// <param name="suffix">The suffix.</param>
        /// <param name="reasonableLength">Length of the reasonable.</param>
        /// <returns>New name</returns>
        public static string GetProperCopiedName(string oldName, string suffix, int reasonableLength)
        {
            // The suffix is always kept whole and only the end of oldName is cut, so an over-long
            // result is exactly reasonableLength characters. Example: oldName "ABCDEFGH" (8),
            // suffix "_copy" (5), limit 10 gives overLength 3, reducedName "ABCDE" and result
            // "ABCDE_copy". Precondition: suffix.Length must not exceed reasonableLength,
            // otherwise the Substring length is negative and it throws
            // ArgumentOutOfRangeException.
            if (oldName.Length + suffix.Length > reasonableLength)
            {
                int overLength = oldName.Length + suffix.Length - reasonableLength;
                string reducedName = oldName.Substring(0, oldName.Length - overLength);
                return reducedName + suffix;
            }

            return oldName + suffix;
        }

        /// <summary>
        /// Windows natural-order string comparison from shlwapi, which compares runs of digits by
        /// numeric value; it sorts server-generated set names so "Set 2" comes before "Set 10".
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        private static class UnsafeNativeMethods
        {
            [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
            public static extern int StrCmpLogicalW(string psz1, string psz2);
        }

        /// <summary>
        /// Collects, from a list of invalid nodes, the reference fields whose error is the
        /// unload-set code, keyed by the referenced value so each target appears once. The first
        /// field seen for a target wins, non-reference nodes and other errors are ignored, and an
        /// empty input gives an empty dictionary.
        /// </summary>
        public static IDictionary<string, IRefField> GetUnloadNodes(IList<INode> invalidNodes)
        {
            IDictionary<string, IRefField> result = new Dictionary<string, IRefField>();
            foreach (INode node in invalidNodes)
            {
                if (node is IRefField)
                {
                    IRefField refField = node as IRefField;
                    if (IsUnloadSet(refField.InvalidError))
                    {
                        string targetName = refField.Value;
                        if (!result.ContainsKey(targetName))
                        {
                            result.Add(targetName, refField);
                        }
                    }
                }
            }

            return result;
        }

        public static bool IsUnloadSet(CPSMessage message)
        {
            return message.MsgCode == CPSErrorCodes.UnLoadSet;
        }

        public static bool IsTieredOutField(CPSMessage message)
        {
            return message.MsgCode == CPSErrorCodes.TieOutInfo || message.MsgCode == CPSErrorCodes.TieOutNoMission;
        }

        /// <summary>
        /// A set counts as normal unless it is the root or sits in a fake category. A non-null
        /// Parent is cast to SetCategory, so any other parent type throws InvalidCastException.
        /// </summary>
        public static bool IsNormalSetType(this Set set)
        {
            if (set.IsRoot)
            {
                return false;
            }

            if (set.Parent != null && ((SetCategory)set.Parent).IsFake)
            {
                return false;
            }

            return true;
        }

        public static bool IsReferPool(IRecSet recSet, string refFieldName)
        {
            return RadioFeatureOperationFactory.
                GetSpecialOperationInstance().IsReferPool(recSet, refFieldName);
        }

        /// <summary>
        /// Accepts every format Guid.TryParse accepts (hyphenated, braced, parenthesized or 32
        /// plain hex digits). Null or empty input returns false rather than throwing, which
        /// GetAliasName relies on when a key field is missing.
        /// </summary>
        public static bool IsMatchUUIDFormat(this string value)
        {
            Guid temp;
            return Guid.TryParse(value, out temp);
        }

        /// <summary>
        /// Root sets return false; any other set is judged by the nature type looked up for its set
        /// type name and the current PAC.
        /// </summary>
        public static bool IsForceLoadType(this Set set)
        {
            if (set.IsRoot)
            {
                return false;
            }

            return GetSetNatureType(set.SetType).IsForceLoadType();
        }

        /// <summary>
        /// Fake categories return false. The nature type carried by the bound rec set is preferred,
        /// and the lookup by category name is used only when no rec set is attached.
        /// </summary>
        public static bool IsForceLoadType(this SetCategory setCategory)
        {
            if (setCategory.IsFake)
            {
                return false;
            }

            if (setCategory.RecSet != null)
            {
                return setCategory.RecSet.RecSetNatureType.IsForceLoadType();
            }

            return GetSetNatureType(setCategory.Name).IsForceLoadType();
        }

        public static bool IsForceLoadType(string setTypeName)
        {
            return GetSetNatureType(setTypeName).IsForceLoadType();
        }

        /// <summary>
        /// Both the strong and the weak force-load nature types count; every other nature type
        /// returns false.
        /// </summary>
        public static bool IsForceLoadType(this NatureType setNatureType)
        {
            return setNatureType == NatureType.ForceLoad || setNatureType == NatureType.ForceLoad_Weak;
        }

        /// <summary>
        /// Uses the field's currently referred set type, or the first available one when none is
        /// selected, then climbs to that type's top set type. GetTopSetTypeName returns an empty
        /// string on any lookup failure, and then the result stays false. AvaiRefSetTypeLst must
        /// hold at least one entry whenever CurReferSetType is empty.
        /// </summary>
        public static bool IsTopSetForceLoadType(IRefField refField)
        {
            bool result = false;
            string actualReferredSetType =
                string.IsNullOrEmpty(refField.CurReferSetType) ? refField.AvaiRefSetTypeLst[0] : refField.CurReferSetType;
            string topSetTypeName = GetTopSetTypeName(actualReferredSetType);
            if (!string.IsNullOrEmpty(topSetTypeName))
            {
                result = ConfigEditorUtility.IsForceLoadType(topSetTypeName);
            }

            return result;
        }

        public static bool IsGlobalRefField(this FieldBase field)
        {
            return field is GlobalPoolRefField;
        }

        /// <summary>
        /// The first array segment of the GUI path is read as "SetType:uuid", and the result is
        /// true only when both parts match the given top set. Example: segment "Zone:1b4e..."
        /// against a top set of type "Zone" with that ID gives true; a different type gives false
        /// without logging. The path must have at least two segments.
        /// </summary>
        public static bool IsActiveTargetSet(RfGuiPath guiPath, Set topset)
        {
            if (topset != null && guiPath?.ArrayFieldPath != null && guiPath.ArrayFieldPath.Length > 1)
            {
                // The split must give exactly two parts; a segment with no colon or with extra
                // colons goes to the logging branch below.
                string[] temp = guiPath.ArrayFieldPath[0].Split(new char[] { ':' });
                if (temp.Length == 2)
                {
                    if (temp[0] == topset.SetType)
                    {
                        // Nullable Guid's ToString gives an empty string when there is no value,
                        // so a top set without an ID never matches a non-empty uuid part.
                        return temp[1] == topset.ID.ToString();
                    }

                    return false;
                }

                LogManager.GetLogger(LoggerName.RMCLoggerName)
                    .Error("IsActiveTargetSet", FormattableString.Invariant($"{guiPath.ArrayFieldPath[0]} is invalid."));
                return false;
            }

            // Reached for a null top set, a null path or array path, or a path with fewer than two
            // segments; the null-conditional operators keep the message itself from throwing when
            // guiPath is null.
            LogManager.GetLogger(LoggerName.RMCLoggerName)
                .Error("IsActiveTargetSet", FormattableString.Invariant($"{"topset"} or {"guiPath"} is null, or ArrayFieldPath has {guiPath?.ArrayFieldPath?.Length} item(s)."));
            return false;
        }

        /// <summary>
        /// Any exception from the editor operations, including the one CurPacType throws for an
        /// unmapped PAC, is caught and reported as not shareable.
        /// </summary>
        public static bool IsShareableSet(string topSetName)
        {
            bool result = false;
            try
            {
                result = EditorOperations.IsShareableSet(CurPacType, topSetName);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// The BL document comes from GetBLDoc; for node types it does not handle, that is null,
        /// and it is passed on unchanged to IsNewDocument.
        /// </summary>
        public static bool IsWorkingOnNewDocument(ITreeNode uiTreeNode)
        {
            IBLDocument blDoc = GetBLDoc(uiTreeNode);
            return EditorOperations.IsNewDocument(blDoc);
        }

        /// <summary>
        /// The answer depends only on the set type and the current PAC, not on the particular set
        /// instance.
        /// </summary>
        public static bool IsNeedSync(Set set)
        {
            return EditorOperations.IsSetTypeNeedSync(set.SetType, CurPacType);
        }

        /// <summary>
        /// A top category names itself; an embedded category is named by the type of its owning top
        /// set, so GetTopLevelSet must find one or the property read throws NullReferenceException.
        /// </summary>
        public static string GetTopLevelSetCategoryName(SetCategory setCategory)
        {
            if (setCategory.IsTopSet)
            {
                return setCategory.Name;
            }

            Set set = GetTopLevelSet(setCategory);
            return set.SetType;
        }

        /// <summary>
        /// Records the path from a top set down to an embedded category as pairs of (collection
        /// field name, record index), so GetEmbeddedSetCategory can replay the same path on a
        /// rebuilt UI tree. The index is the active set's position in the category's rec set, -1
        /// when its record is not found there, and null when the category has no active set.
        /// </summary>
        public static List<KeyValuePair<string, int?>> GetEmbeddedSetLocation(SetCategory embededSetCategory)
        {
            List<KeyValuePair<string, int?>> result = new List<KeyValuePair<string, int?>>();

            Set parent = embededSetCategory.ActiveSet;
            do
            {
                // Starting at -1 keeps "active set present but not found" distinct from "no active
                // set", which is stored as null.
                int? index = parent != null ? -1 : (int?)null;
                if (parent != null)
                {
                    for (int i = 0; i < embededSetCategory.RecSet.TotalNum; i++)
                    {
                        // Records are matched by reference against the active set's BL record, and
                        // the scan stops at the first match.
                        if (embededSetCategory.RecSet[i] == parent.BLRecord)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                // The category's parent is cast to CollectionField; that field's name is the key
                // GetEmbeddedSetCategory later looks up in the parent set's Fields.
                KeyValuePair<string, int?> keyValuePair = new KeyValuePair<string, int?>(((CollectionField)embededSetCategory.Parent).Name, index);
                result.Add(keyValuePair);

                // Moves one level up: the next category is the one holding this category's parent
                // set. The loop ends when there is no parent set or the parent set is top-level,
                // so the top set's own category is never added.
                parent = embededSetCategory.ParentSet;
                if (parent != null)
                {
                    embededSetCategory = parent.Parent as SetCategory;
                }
            } while (parent != null && !parent.IsTopLevel());

            // Example: top set T has collection A holding set a1, and a1 has collection B (the
            // argument) with active set b1. Pass one adds (B, index of b1) and moves to a1 in A;
            // pass two adds (A, index of a1) and stops at T. Reversing gives [(A, i), (B, j)],
            // outermost first.
            result.Reverse();

            return result;
        }

        /// <summary>
        /// Generates the abs path.
        /// Alone the way, if encounter absent index, use default index 0.
        /// </summary>
        /// <param name="blRecord">The record.</param>
        /// <param name="originalBLFullPath">The original abs path.</param>
        /// <returns>The new abs path.</returns>
        public static string GetFieldAbsPathForSetView(IRecord blRecord, string originalBLFullPath)
        {
            // Only the first path segment is changed: when it is the record's rec set name
            // followed by a bracketed index, the index becomes [0]; otherwise the input is
            // returned unchanged. Example: with rec set "Zones", "/Zones[3]/Members[1]" becomes
            // "/Zones[0]/Members[1]", while "/Zones/Members[1]" is returned as is. When rewritten,
            // empty segments are dropped and each kept segment is prefixed with a slash.
            string reBLFullPath = string.Empty;

            string[] paths = originalBLFullPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            bool modifiedTop = false;
            if (paths.Length > 0)
            {
                string topSetEmbed = paths[0].Replace((blRecord.Parent as INode).Name, string.Empty);
                // Replace strips the rec set name wherever it occurs in the first segment; the
                // rewrite happens only when what remains is exactly one bracketed number such as
                // "[3]".
                if (Regex.IsMatch(topSetEmbed, "^\\[\\d+\\]$"))
                {
                    modifiedTop = true;
                    paths[0] = (blRecord.Parent as INode).Name + "[0]";
                }
            }

            if (modifiedTop == true)
            {
                reBLFullPath = string.Empty;
                for (int i = 0; i < paths.Length; i++)
                {
                    reBLFullPath = reBLFullPath + "/" + paths[i];
                }
            }
            else
            {
                reBLFullPath = originalBLFullPath;
            }

            return reBLFullPath;
        }

        /// <summary>
        /// Gets the config view field absolute path.
        /// For example, abs path in config view for field TalkGroupMembershipList[0]/TalkGroup/TalkGroupMembershipList[0]
        /// /TalkGroupMemberItem[0]/ItemMessageReceived[0] may as below
        /// /Configs[0]/TalkGroupMembershipList[0]/TalkGroup/TalkGroupMembershipList[0]/TalkGroupMemberItem[0]/ItemMessageReceived[0].
        /// </summary>
        /// <param name="blRecord">The BL record.</param>
        /// <param name="originalBLFullPath">The original BL full path.</param>
        /// <returns>The new abs path in config view</returns>
        public static string GetFieldAbsPathForConfigView(IRecord blRecord, string originalBLFullPath)
        {
            // Any leading or doubled slashes in the input are dropped by the split, and each
            // remaining segment is appended under "/Configs[0]". An empty input yields just
            // "/Configs[0]".
            string reBLFullPath = string.Empty;
            string[] paths = originalBLFullPath.Split(
                new char[] { '/' },
                StringSplitOptions.RemoveEmptyEntries);
            reBLFullPath = "/Configs[0]";
            for (int i = 0; i < paths.Length; i++)
            {
                if (!string.IsNullOrEmpty(paths[i]))
                {
                    reBLFullPath = reBLFullPath + "/" + paths[i];
                }
            }

            return reBLFullPath;
        }

        /// <summary>
        /// Replays a location built by GetEmbeddedSetLocation from a top set. For each pair it
        /// takes the collection field's category, then descends into the set at the stored index. A
        /// null index or an empty category stops early and returns that category without touching
        /// ActiveSet. After a full walk the final category's ActiveSet is set to the last set
        /// chosen. An empty location returns null.
        /// </summary>
        public static SetCategory GetEmbeddedSetCategory(Set topSet, List<KeyValuePair<string, int?>> location)
        {
            SetCategory result = null;

            Set parent = topSet;
            foreach (var item in location)
            {
                // The key is the collection field name recorded earlier; the field found must be a
                // CollectionField or the cast throws.
                result = ((CollectionField)parent.Fields[item.Key]).SetCategory;
                if (result == null)
                {
                    return null;
                }

                if (!item.Value.HasValue || !result.Sets.Any())
                {
                    return result;
                }

                int index = item.Value.Value;
                // An index that no longer fits, including the -1 "not found" marker, falls back to
                // the last set. Example: stored index 5 with only 3 sets now uses the set at index
                // 2.
                if (index < 0 || index >= result.Sets.Count)
                {
                    parent = result.Sets.Last();
                }
                else
                {
                    parent = result.Sets[index];
                }
            }

            if (result != null)
            {
                result.ActiveSet = parent;
            }

            return result;
        }

        public static IList<KeyValuePair<ProductFamily, int>> GetSetNoMvoMaxNumber(string SetTypeName)
        {
            return EditorOperations.GetRecSetNoMvoMaxNumber(CurPacType, SetTypeName).ToList();
        }

        public static IReadOnlyList<ProductFamily> GetProductFamilyForSet(string setName)
        {
            return EditorOperations.GetSetProductFamily(setName, CurPacType);
        }

        /// <summary>
        /// For a force-load category whose name is registered as a target set type, the host set
        /// type that pulls it in is returned. Any other category, or a target with no map entry,
        /// keeps its own name.
        /// </summary>
        public static string GetSetCategoryNameFromForceLoadTargetSetType(this SetCategory setCategory)
        {
            if (!setCategory.IsForceLoadType())
            {
                return setCategory.Name;
            }

            ForceLoadSetTypeInfo forceLoadSetTypeInfo =
                ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(setCategory.Name);
            if (forceLoadSetTypeInfo == null)
            {
                return setCategory.Name;
            }

            return forceLoadSetTypeInfo.HostSetType;
        }

        /// <summary>
        /// Auto generate the SetName filed for the sets which are newly added.
        /// </summary>
        /// <param name="records">collection of record to be initilize.</param>
        public static void InitAddedSetName(IList<IRecord> records)
        {
            // Gives newly added records server-generated default names. Every record is first
            // handed to ClearAllRecordsSetName; then only records whose rec set shows embedded set
            // names are grouped by parent name, along with their nested embedded records from
            // GetChildRecord. The server is asked for that many names per group, and the names are
            // written back in one batch. Records whose rec set does not show embedded names get no
            // generated name here.
            try
            {
                // Returning here is needed because records[0] is read on the next call.
                if (records == null || !records.Any())
                {
                    return;
                }

                // The document of records[0] is taken as the document for all the given records.
                EditorOperations.ClearAllRecordsSetName(records[0].DocumentInternal, records);

                Dictionary<string, List<IRecord>> recDictionary = new Dictionary<string, List<IRecord>>();

                foreach (IRecord record in records)
                {
                    // The test is made on the record's own rec set name; a qualifying record also
                    // pulls in its nested embedded records below.
                    bool isEmbedded = RfGuiPathHandler.IsShowingEmbeddedSetName(((INode)record.RecSet).Name);
                    if (isEmbedded)
                    {
                        if (!recDictionary.ContainsKey(record.Parent.Name))
                        {
                            recDictionary.Add(record.Parent.Name, new List<IRecord>());
                        }

                        recDictionary[record.Parent.Name].Add(record);
                        GetChildRecord(record, recDictionary);
                    }
                }

                if (!recDictionary.Any())
                {
                    return;
                }

                List<KeyValuePair<string, int>> keyValues = new List<KeyValuePair<string, int>>();
                foreach (KeyValuePair<string, List<IRecord>> item in recDictionary)
                {
                    // Each key asks for as many names as records were collected under it; for
                    // example, three new records of one type request three names for that type.
                    keyValues.Add(new KeyValuePair<string, int>(item.Key, item.Value.Count));
                }

                IList<KeyValuePair<string, IList<string>>> defaultSetNameLst =
                    ServerAccessor.GetInstance(true).GenerateDefaultSetName(keyValues);

                InitAddedSetNameChangedData(records, recDictionary, defaultSetNameLst);
            }
            catch (Exception e)
            {
                // Logged and rethrown with a bare throw, so callers see the original exception and
                // stack trace.
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error(e, "InitAddedSetName");
                throw;
            }
        }

        /// <summary>
        /// Initialize the changed data.
        /// </summary>
        /// <param name="records">collection of record to be initilize.</param>
        /// <param name="recDictionary">Dictonary contains the record type and records</param>
        /// <param name="defNameList">Default name list</param>
        private static void InitAddedSetNameChangedData(
            IList<IRecord> records,
            Dictionary<string, List<IRecord>> recDictionary,
            IList<KeyValuePair<string, IList<string>>> defNameList)
        {
            // Pairs each group's records with the server names in natural order: the names are
            // sorted with StrCmpLogicalW and assigned by position. Example: names {"X 10", "X 2",
            // "X 9"} sort to "X 2", "X 9", "X 10" and go to the group's first, second and third
            // record. Only name lists that are actually string arrays are used, and all
            // assignments go through a single BatchSetFieldsValueInOneOperation call.
            IList<KeyValuePair<IField, object>> setFieldForChanged = new List<KeyValuePair<IField, object>>();
            foreach (KeyValuePair<string, IList<string>> item in defNameList)
            {
                List<IRecord> recordSet = recDictionary[item.Key];

                if (item.Value is string[] resetTmp)
                {
                    var neededIndex = resetTmp.ToList();
                    neededIndex.Sort(new Comparison<string>(ConfigEditorUtility.UnsafeNativeMethods.StrCmpLogicalW));
                    // The server is expected to return at least as many names as the group has
                    // records; neededIndex[i] is read for every record.
                    for (int i = 0; i < recordSet.Count; i++)
                    {
                        setFieldForChanged.Add(new KeyValuePair<IField, object>(recordSet[i][ConfigEditorConst.SetName], neededIndex[i]));
                    }
                }
            }

            if (setFieldForChanged.Any())
            {
                // records[0].RecSet.Document is used for the whole batch, so every record is
                // expected to belong to that document.
                EditorOperations.BatchSetFieldsValueInOneOperation(records[0].RecSet.Document, setFieldForChanged);
            }
        }

        /// <summary>
        /// General Normal Set Type and Embedded Set Type.
        /// </summary>
        /// <param name="record">Set record in one line in CSV file.</param>
        /// <param name="file">CSV file as collection CSV file.</param>
        /// <param name="setCategory">the SetCategory which is targeted to add set.</param>
        /// <returns>return uuid of the added set.</returns>
        public static string AddSetRecord(CsvRecord record, CsvFile file, SetCategory setCategory)
        {
            // Appends one BL record to the category's rec set and fills it from one CSV row: each
            // header is matched by name to a field of the new record and parsed according to the
            // field's kind. Headers without a matching field are skipped. A field of any other
            // kind throws NotImplementedException after the record has already been added. Returns
            // the UUID of the new record.
            EditorOperations.AddOneRecord(setCategory.RecSet);

            // The new record is taken as the last one in the rec set, which relies on AddOneRecord
            // appending at the end.
            IRecord blRecord = setCategory.RecSet.Last();
            foreach (string header in file.Headers)
            {
                IField field = blRecord.GetField(header);
                IIntegerField integerField = field as IIntegerField;
                if (integerField != null)
                {
                    AddSetRecordIntegerField(record, file, header, integerField);
                    continue;
                }

                IStrField stringField = field as IStrField;
                if (stringField != null)
                {
                    AddSetRecordStrField(record, file, header, stringField);
                    continue;
                }

                IBoolField booleanField = field as IBoolField;
                if (booleanField != null)
                {
                    AddSetRecordBoolField(record, file, header, booleanField);
                    continue;
                }

                IListField listField = field as IListField;
                if (listField != null)
                {
                    AddSetRecordListField(record, file, header, listField);
                    continue;
                }

                if (field != null)
                {
                    throw new NotImplementedException("Support for type" + field + " is not implemented yet");
                }
            }

            return blRecord.UUID;
        }

        /// <summary>
        /// Parses the cell as an int. An out-of-range or unparsable value falls back to the field's
        /// Default. Example: Min 0 and Max 15 give Default for "20", 7 for "7" and Default for
        /// "abc". The cell index is the header's position, so the row must have a cell there.
        /// </summary>
        private static void AddSetRecordIntegerField(CsvRecord record, CsvFile file, string header, IIntegerField integerField)
        {
            int headerIndex = file.Headers.IndexOf(header);
            int value;
            if (int.TryParse(record.Fields[headerIndex], out value))
            {
                if ((value >= integerField.Min) && (value <= integerField.Max))
                {
                    integerField.Value = value;
                }
                else
                {
                    integerField.Value = integerField.Default;
                }
            }
            else
            {
                integerField.Value = integerField.Default;
            }
        }

        /// <summary>
        /// A missing cell, when the row is shorter than the header list, or a null cell becomes an
        /// empty string instead of throwing, unlike the other field kinds, which index
        /// record.Fields directly.
        /// </summary>
        private static void AddSetRecordStrField(CsvRecord record, CsvFile file, string header, IStrField stringField)
        {
            int headerIndex = file.Headers.IndexOf(header);
            if (record.Fields.ElementAtOrDefault(headerIndex) != null)
            {
                stringField.Value = record.Fields[headerIndex];
            }
            else
            {
                stringField.Value = string.Empty;
            }
        }

        /// <summary>
        /// Accepts 1 and 0 first, then whatever bool.TryParse accepts ("true" or "false" in any
        /// case); any other integer and any other text fall back to Default. Example: "1" gives
        /// true, "False" gives false, and "2" gives Default.
        /// </summary>
        private static void AddSetRecordBoolField(CsvRecord record, CsvFile file, string header, IBoolField booleanField)
        {
            int headerIndex = file.Headers.IndexOf(header);
            int value;
            if (int.TryParse(record.Fields[headerIndex], out value))
            {
                if (value == 1 || value == 0)
                {
                    booleanField.Value = (value == 1);
                    return;
                }
            }

            bool result;
            if (bool.TryParse(record.Fields[headerIndex], out result))
            {
                booleanField.Value = result;
            }
            else
            {
                booleanField.Value = booleanField.Default;
            }
        }

        /// <summary>
        /// Tries the cell first as a numeric key into ValueChoiceMap and uses that choice's Name.
        /// Otherwise the cell is accepted only if it is literally one of ValidChoices, and failing
        /// both the field takes Default. Example: cell "3" with map entry 3 gives that entry's
        /// name. A numeric cell with no map entry still gets the ValidChoices check.
        /// </summary>
        private static void AddSetRecordListField(CsvRecord record, CsvFile file, string header, IListField listField)
        {
            int choiceKeyValue;
            int headerIndex = file.Headers.IndexOf(header);
            if (int.TryParse(record.Fields[headerIndex], out choiceKeyValue))
            {
                ValueChoiceInfo valueChoiceInfo =
                    listField.ValueChoiceMap.FirstOrDefault(m => m.Key == choiceKeyValue).Value;
                if (valueChoiceInfo != null)
                {
                    listField.Value = valueChoiceInfo.Name;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(record.Fields[headerIndex])
                && listField.ValidChoices.Contains(record.Fields[headerIndex]))
            {
                listField.Value = record.Fields[headerIndex];
                return;
            }

            listField.Value = listField.Default;
        }

        /// <summary>
        /// Groups every given record under its parent's name, without the embedded-name filter
        /// InitAddedSetName applies, and adds the nested embedded records through GetChildRecord.
        /// </summary>
        private static Dictionary<string, List<IRecord>> GetSetTypeToRecordDict(IList<IRecord> records)
        {
            Dictionary<string, List<IRecord>> recDictionary = new Dictionary<string, List<IRecord>>();

            foreach (IRecord record in records)
            {
                if (!recDictionary.ContainsKey(record.Parent.Name))
                {
                    recDictionary.Add(record.Parent.Name, new List<IRecord>());
                }

                recDictionary[record.Parent.Name].Add(record);
                GetChildRecord(record, recDictionary);
            }

            return recDictionary;
        }

        /// <summary>
        /// Determines whether need to check the gui path in the specific field.
        /// </summary>
        /// <param name="curTopSet">The current top set.</param>
        /// <param name="blField">The blField.</param>
        /// <returns>return boolean value</returns>
        public static bool IsNeedCheckGUIPath(Set curTopSet, IField blField)
        {
            // True for the SetName field, or for the single preload alias field when the top set
            // type has exactly one. With two or more alias fields only SetName qualifies, and a
            // null set or field gives false.
            bool isNeed = false;
            if (curTopSet == null || blField == null)
            {
                return false;
            }

            if (blField.Name == ConfigEditorConst.SetName)
            {
                isNeed = true;
            }
            else
            {
                var allowedKeyFields = PreloadFieldsHandler.GetPreloadAliasFieldName(curTopSet.SetType);
                if (allowedKeyFields.Count == 1)
                {
                    if (blField.Name == allowedKeyFields[0].Key)
                    {
                        isNeed = true;
                    }
                }
            }

            return isNeed;
        }

        /// <summary>
        /// Copies the display text of each main field into the same-named preload field, for
        /// preload fields that are DbNodeWrapperField; other preload kinds are skipped. Any
        /// exception, such as the NullReferenceException from a preload name missing in Fields, is
        /// caught and stops the remaining fields from being processed.
        /// </summary>
        public static void SyncTeleportPreloadFieldsFormFields(Set set)
        {
            try
            {
                if (set.Fields == null || set.PreloadFields == null)
                {
                    return;
                }

                foreach (FieldBase preloadField in set.PreloadFields)
                {
                    DbNodeWrapperField dbNodeField = preloadField as DbNodeWrapperField;
                    if (dbNodeField == null)
                    {
                        continue;
                    }

                    dbNodeField.Text = set.Fields[preloadField.Name].ToString();
                }
            }
            catch
            {
            }
        }

        public static void ReloadPreSharedKeySet(this Set set)
        {
            if (set.SetType == "PreSharedKeys")
            {
                set.ReloadField(set);
            }
        }

        /// <summary>
        /// Raises property changes on the set, every field and, recursively, every embedded
        /// category and set, under the shared lock. Passing NeedActivateCache as false lets a
        /// caller that already activated RefreshingCache, such as NotifyAllTopSetsRefresh, skip a
        /// second Activate and DeActivate pair. The finally block runs DeActivate even when the set
        /// is null or a handler throws.
        /// </summary>
        public static void NotifyWholeSetRefresh(this Set set,
            bool NeedActivateCache = true,
            RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            lock (LockOfNotifying)
            {
                try
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.Activate();
                    }

                    if (set == null)
                    {
                        return;
                    }

                    set.RaisePropertyChanged(refreshPropertiesOperations);

                    if (set.Fields == null)
                    {
                        return;
                    }

                    NotifyEmbeddedSetsRefresh(set, refreshPropertiesOperations);
                }
                finally
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.DeActivate();
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk: the set, then each field, then, for collection fields, the embedded
        /// category through RefreshCollecitonField. It takes no lock and is reached only from
        /// NotifyWholeSetRefresh and from itself.
        /// </summary>
        private static void NotifyEmbeddedSetsRefresh(this Set set,
            RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            if (set == null)
            {
                return;
            }

            set.RaisePropertyChanged(refreshPropertiesOperations);

            if (set.Fields == null)
            {
                return;
            }

            foreach (FieldBase field in set.Fields)
            {
                field.RaisePropertyChanged(refreshPropertiesOperations);

                CollectionField collectionField = field as CollectionField;
                if (collectionField == null)
                {
                    continue;
                }

                RefreshCollecitonField(collectionField, refreshPropertiesOperations);
            }
        }

        /// <summary>
        /// Refreshes the category and descends into its sets unless SuppressNotification is true
        /// (null counts as false). The category itself is raised after its sets.
        /// </summary>
        private static void RefreshCollecitonField(
            CollectionField collectionField,
            RefreshPropertiesOperations refreshPropertiesOperations)
        {
            SetCategory setCategory = collectionField.SetCategory;
            if (setCategory == null)
            {
                return;
            }

            setCategory.Refresh(false);

            // Each SetCategory can own child sets
            if (!setCategory.SuppressNotification.GetValueOrDefault())
            {
                foreach (Set embeddedSet in setCategory.Sets)
                {
                    NotifyEmbeddedSetsRefresh(embeddedSet, refreshPropertiesOperations);
                }
            }

            setCategory.RaisePropertyChanged(refreshPropertiesOperations);
        }

        /// <summary>
        /// Refreshes the preload fields of a top level set and copies the text of the
        /// matching main field into a preload field when they differ.
        /// </summary>
        /// <param name="set"></param>
        public static void NotifyPreloadFieldsRefresh(this Set set)
        {
            // Only top-level sets with at least one preload field are processed; embedded sets and
            // sets without preload fields return at once.
            if (!set.IsTopLevel() || set.PreloadFields == null || set.PreloadFields.Any() == false)
            {
                return;
            }

            foreach (FieldBase preloadField in set.PreloadFields)
            {
                preloadField.RaisePropertyChanged();

                // try to update it if field has same name with preload field
                FieldBase foundUIField = set.Fields[preloadField.Name];
                // A preload field with no same-named main field is only raised, not synced.
                if (foundUIField == null)
                {
                    continue;
                }

                foundUIField.RaisePropertyChanged();
                NotifyPreloadFieldsRefreshUpdatePreloadFifeldValue(preloadField, foundUIField);
            }
        }

        /// <summary>
        /// The two fields are compared by display string. When they differ and the preload field is
        /// string-editable, its Text is overwritten with the main field's text; other preload kinds
        /// keep their value.
        /// </summary>
        private static void NotifyPreloadFieldsRefreshUpdatePreloadFifeldValue(
            FieldBase preloadField,
            FieldBase foundUIField)
        {
            if (foundUIField.ToString() != preloadField.ToString())
            {
                IStringEdit field = preloadField as IStringEdit;
                if (field != null)
                {
                    field.Text = foundUIField.ToString();
                }
            }
        }

        /// <summary>
        /// Runs NotifySetWithPreloadFieldsRefresh over each set of the category under the shared
        /// lock. That helper calls back into this method for every embedded category with the
        /// default NeedActivateCache of true, so each nesting level takes the lock again and does
        /// its own Activate and DeActivate.
        /// </summary>
        public static void NotifyAllSetWithPreloadFieldsRefresh(
            SetCategory setCategory,
            bool NeedActivateCache = true)
        {
            lock (LockOfNotifying)
            {
                try
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.Activate();
                    }

                    foreach (Set set in setCategory.Sets)
                    {
                        NotifySetWithPreloadFieldsRefresh(set);
                    }
                }
                finally
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.DeActivate();
                    }
                }
            }
        }

        /// <summary>
        /// Activates the cache once for the whole category and passes false to each per-set call,
        /// so the inner calls neither activate nor deactivate it.
        /// </summary>
        public static void NotifyAllTopSetsRefresh(SetCategory setCategory)
        {
            lock (LockOfNotifying)
            {
                try
                {
                    RefreshingCache.Activate();

                    foreach (Set set in setCategory.Sets)
                    {
                        set.NotifyWholeSetRefresh(false);
                    }
                }
                finally
                {
                    RefreshingCache.DeActivate();
                }
            }
        }

        /// <summary>
        /// Two passes: every top category is raised, with visible force-load ones also refreshed,
        /// and then the active category's sets are notified in the way the runtime flag selects.
        /// </summary>
        public static void NotifyAllTopLevelSetCategorysRefresh(
            Configuration configuration,
            bool NeedActivateCache = true,
            RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            lock (LockOfNotifying)
            {
                try
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.Activate();
                    }

                    NotifyAllTopLevelSetCategorysRefreshEachTopSetCategory(configuration, refreshPropertiesOperations);

                    if (configuration.ActiveSetCategory != null)
                    {
                        NotifyAllTopLevelSetCategorysRefreshActiveSetCategory(configuration, refreshPropertiesOperations);
                    }
                }
                finally
                {
                    if (NeedActivateCache)
                    {
                        RefreshingCache.DeActivate();
                    }
                }
            }
        }

        /// <summary>
        /// Only categories that are both visible and force-load get Refresh(false); all the others
        /// are only raised.
        /// </summary>
        private static void NotifyAllTopLevelSetCategorysRefreshEachTopSetCategory(
            Configuration configuration,
            RefreshPropertiesOperations refreshPropertiesOperations)
        {
            // refresh top level setCategories
            foreach (SetCategory setCategory in configuration.TopSetCategories)
            {
                setCategory.RaisePropertyChanged(refreshPropertiesOperations);

                // only visible force load set categories are refreshed
                if (setCategory.Visible && setCategory.IsForceLoadType())
                {
                    setCategory.Refresh(false);
                }
            }
        }

        /// <summary>
        /// With RuntimeInfo.IsRefreshWholeSetWhenNotifyAllTopLevelSetCategorysRefresh set, every
        /// set of the active category gets a full recursive refresh through the lock-free walker,
        /// since the caller already holds the lock. Otherwise only the active set is raised, or
        /// every set when none is active.
        /// </summary>
        private static void NotifyAllTopLevelSetCategorysRefreshActiveSetCategory(
            Configuration configuration,
            RefreshPropertiesOperations refreshPropertiesOperations)
        {
            if (RuntimeInfo.IsRefreshWholeSetWhenNotifyAllTopLevelSetCategorysRefresh)
            {
                foreach (Set set in configuration.ActiveSetCategory.Sets)
                {
                    set.NotifyWholeSetRefreshWithoutLock();
                }
            }
            else
            {
                // current active set
                if (configuration.ActiveSetCategory.ActiveSet != null)
                {
                    configuration.ActiveSetCategory.ActiveSet.RaisePropertyChanged(refreshPropertiesOperations);
                }
                else
                {
                    // have to notify since sets might not be initialized in lazy mode
                    foreach (Set set in configuration.ActiveSetCategory.Sets)
                    {
                        set.RaisePropertyChanged(refreshPropertiesOperations);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as NotifyEmbeddedSetsRefresh but with the default refresh operation and
        /// without the SuppressNotification check, so sets inside suppressed categories are visited
        /// as well.
        /// </summary>
        private static void NotifyWholeSetRefreshWithoutLock(this Set set)
        {
            set.RaisePropertyChanged();

            if (set.Fields == null)
            {
                return;
            }

            foreach (FieldBase field in set.Fields)
            {
                field.RaisePropertyChanged();

                CollectionField collectionField = field as CollectionField;
                if (collectionField == null)
                {
                    continue;
                }

                SetCategory setCategory = collectionField.SetCategory;
                if (setCategory == null)
                {
                    continue;
                }

                setCategory.Refresh(false);

                foreach (Set embeddedSet in setCategory.Sets)
                {
                    embeddedSet.NotifyWholeSetRefreshWithoutLock();
                }

                setCategory.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Navigates to field in both view        
        /// </summary>
        /// <param name="item">AvailableItem</param>
        /// <returns>Whether navigate succeeds</returns>
        public static bool NavigateToFieldInBothView(SpellCheckResultItem item)
        {
            // Chooses the editor from the active data context: a configuration goes to the config
            // editor and a set category to the set editor. With neither, the answer to a
            // confirmation dialog decides, true meaning the config editor.
            bool retValue = false;

            if (RuntimeInfo.ActiveDataContext is Configuration)
            {
                retValue = NavigateToFieldInConfigEditor(item);
            }
            else if (RuntimeInfo.ActiveDataContext is SetCategory)
            {
                retValue = NavigateToFieldInSetEditor(item);
            }
            else
            {
                bool isConfigEditorView = InteractionFactory.GetInstance().ShowConfirmationDialog(Resources.RMC_SpellCheck_NavigateToFieldConfirmation, Resources.RMC_Confirmation);
                if (isConfigEditorView)
                {
                    retValue = NavigateToFieldInConfigEditor(item);
                }
                else
                {
                    retValue = NavigateToFieldInSetEditor(item);
                }
            }

            return retValue;
        }

        /// <summary>
        /// If the current top set has unsaved changes, it switches to the radio module and set view
        /// first. It focuses only when the set view is active and the set is no longer dirty, and
        /// returns false when it is still dirty. Otherwise it opens the set view and focuses
        /// directly. Every other path returns true, including when the set view did not become the
        /// active module.
        /// </summary>
        public static bool NavigateToFieldInSetEditor(SpellCheckResultItem item)
        {
            SetCategory sc = RuntimeInfo.ActiveDataContext as SetCategory;

            Set topset = GetTopLevelSet(sc);
            if (topset == null && sc != null)
            {
                topset = sc.ActiveSet;
            }

            if (topset != null && topset.IsDirty)
            {
                // Both the module switch and ShowSetView run before the module check, so the view
                // changes even when focusing is later refused.
                InteractionFactory.GetInstance().Go("Radio");
                InteractionFactory.GetInstance().ShowSetView();
                if (RuntimeInfo.ActiveMainModule == "Set")
                {
                    // IsDirty is read again after the view switch; if it is still set, the field
                    // is not focused and false is returned.
                    if (topset.IsDirty)
                    {
                        return false;
                    }

                    InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
                }
            }
            else
            {
                GoToSetEditor(item);
            }

            return true;
        }

        /// <summary>
        /// Runs the server view-access check for the item's configuration before opening the
        /// editor. Focus moves only when the config editor is active afterwards and its active set,
        /// if any, has no unsaved changes.
        /// </summary>
        private static void GoToConfigEditor(SpellCheckResultItem item)
        {
            var serviceAccessor = ServerAccessor.GetInstance(true);
            serviceAccessor.CheckAccessForConfigurationResource(item.ConfigUuid, "view");
            InteractionFactory.GetInstance().ShowConfigurationEditor(item.Radio);
            if (RuntimeInfo.ActiveMainModule == "ConfigurationEditor")
            {
                Configuration config = RuntimeInfo.ActiveDataContext as Configuration;
                if (config.ActiveSetCategory == null
                    || config.ActiveSetCategory.ActiveSet == null
                    || !config.ActiveSetCategory.ActiveSet.IsDirty)
                {
                    InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
                }
            }
        }

        private static void GoToSetEditor(SpellCheckResultItem item)
        {
            InteractionFactory.GetInstance().ShowSetView();
            if (RuntimeInfo.ActiveMainModule == "Set")
            {
                InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
            }
        }

        /// <summary>
        /// Judge if navigated one is outOfData
        /// </summary>
        /// <param name="item">SpellCheckResultItem</param>
        /// <returns>True Or False</returns>
        public static bool IsOutOfData(SpellCheckResultItem item)
        {
            // Compares the item's configuration UUID with the radio's current working
            // configuration on the server; true when the radio has none or the two differ. The
            // right side uses Guid's default lowercase hyphenated text, so ConfigUuid must be in
            // that form to match.
            string workConfigUUID = item.ConfigUuid;
            Guid? curConfigUUID = ServerAccessor.GetInstance(true).GetWorkingConfigurationId(new Guid(item.Radio.ID.ToString()));
            if (curConfigUUID == null)
            {
                return true;
            }

            return workConfigUUID != curConfigUUID.ToString();
        }

        /// <summary>
        /// Navigates to field in config editor.        
        /// </summary>
        /// <param name="config">Configuration</param>
        /// <param name="path">AbsPath</param>
        public static bool NavigateToFieldInConfigEditor(Configuration config, CompareResultViewInfoItem path)
        {
            // All three public compare-result overloads funnel into
            // NavigateToFieldInConfigEditorWithReOpen, whose data argument decides how the editor
            // is opened when it is not already showing the item's configuration.
            return NavigateToFieldInConfigEditorWithReOpen(config, path);
        }

        /// <summary>
        /// Navigates to field in config editor.        
        /// </summary>
        /// <param name="radio">Radio</param>
        /// <param name="path">AbsPath</param>
        public static bool NavigateToFieldInConfigEditor(RadioBase radio, CompareResultViewInfoItem path)
        {
            return NavigateToFieldInConfigEditorWithReOpen(radio, path);
        }

        /// <summary>
        /// Navigates to field in config editor.        
        /// </summary>
        /// <param name="item">CompareResultViewInfoItem</param>
        public static bool NavigateToFieldInConfigEditor(CompareResultViewInfoItem item)
        {
            // The compare item is passed both as the data the editor is opened from and as the
            // focus target.
            return NavigateToFieldInConfigEditorWithReOpen(item, item);
        }

        /// <summary>
        /// When the open configuration is the item's configuration and was loaded for the item's
        /// radio, it focuses in place, and the result then depends on the dirty-set check.
        /// Otherwise it switches to the configuration module, returning false if that fails, and
        /// reopens through GoToConfigEditor, returning true without checking whether focus
        /// succeeded.
        /// </summary>
        public static bool NavigateToFieldInConfigEditor(SpellCheckResultItem item)
        {
            Configuration curConfig = RuntimeInfo.ActiveDataContext as Configuration;
            if (curConfig != null)
            {
                if (curConfig.ID.ToString() == item.ConfigUuid)
                {
                    if (curConfig.RadioID == item.Radio.ID.Value.ToString() && curConfig.IsLoadedByRadio)
                    {
                        // Focus is requested first; the check after it decides only the return
                        // value.
                        InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
                        if (!NavigateToFieldInConfigEditorCheckIfTargetSameWithCurrent(item, curConfig))
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }

            if (!InteractionFactory.GetInstance().Go("Configuration"))
            {
                return false;
            }

            GoToConfigEditor(item);
            return true;
        }

        /// <summary>
        /// Returns false only when the active set is dirty and the item's first array path segment,
        /// read as "SetType:uuid", names a different top set UUID. A missing segment or one of any
        /// other shape returns true.
        /// </summary>
        private static bool NavigateToFieldInConfigEditorCheckIfTargetSameWithCurrent(SpellCheckResultItem item, Configuration curConfig)
        {
            if (curConfig.ActiveSetCategory != null
                && curConfig.ActiveSetCategory.ActiveSet != null
                && curConfig.ActiveSetCategory.ActiveSet.IsDirty
                && item.ArrayFieldPath.Any()
                && !string.IsNullOrEmpty(item.ArrayFieldPath[0]))
            {
                string arrayFieldPath = item.ArrayFieldPath[0];
                string[] temp = arrayFieldPath.Split(new char[] { ':' });
                if (temp.Count() == 2 && !string.IsNullOrEmpty(temp[1]))
                {
                    string uuid = temp[1];
                    Set topSet = GetTopLevelSet(curConfig.ActiveSetCategory.ActiveSet);
                    if (topSet.ID.Value.ToString() != uuid && curConfig.ActiveSetCategory.ActiveSet.IsDirty)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // Reopen the same one to locate fields
        private static bool NavigateToFieldInConfigEditorWithReOpen(object data, CompareResultViewInfoItem item)
        {
            // If the active configuration already matches the item's cached configuration and
            // radio IDs, only focus is needed. Otherwise it switches module, checks view access
            // and opens the editor from whichever of Configuration, RadioBase or
            // CompareResultViewInfoItem the data argument is, then focuses. Any other data type,
            // or a failed module switch, returns false.
            bool ret = false;

            // Matching uses the item's cached IDs, not the data argument, so the same
            // configuration open for a different radio is reopened.
            if (RuntimeInfo.ActiveDataContext is Configuration
                    && (RuntimeInfo.ActiveDataContext as Configuration).ID.ToString() == item.Cache.ConfigID
                    && (RuntimeInfo.ActiveDataContext as Configuration).RadioID == item.Cache.RadioID)
            {
                ret = InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
            }
            else
            {
                if (!InteractionFactory.GetInstance().Go("Configuration"))
                {
                    return false;
                }

                if (data is Configuration)
                {
                    Configuration config = data as Configuration;
                    ServerAccessor.GetInstance(true).CheckAccessForConfigurationResource(config.ID.ToString(), "view");
                    InteractionFactory.GetInstance().ShowConfigurationEditor(config);
                }
                else if (data is RadioBase)
                {
                    RadioBase radio = data as RadioBase;
                    ServerAccessor.GetInstance(true).CheckAccessForConfigurationResource(radio.WorkingConfigurationUuid.ToString(), "view");
                    InteractionFactory.GetInstance().ShowConfigurationEditor(radio);
                }
                else if (data is CompareResultViewInfoItem)
                {
                    CompareResultViewInfoItem compareResultItem = data as CompareResultViewInfoItem;
                    ServerAccessor.GetInstance(true).CheckAccessForConfigurationResource(compareResultItem.Cache.ConfigID.ToString(), "view");
                    InteractionFactory.GetInstance().ShowConfigurationEditor(compareResultItem);
                }
                else
                {
                    return false;
                }

                // ret is passed by ref and stays false when the editor did not become active or
                // its active set is dirty.
                NavigateToFieldInConfigEditorWithReOpenCheckIfOpen(item, ref ret);
            }

            return ret;
        }

        // If is open the same configuration already, still need to focus after tabview selected, or it will has not field focus.
        private static void NavigateToFieldInConfigEditorWithReOpenCheckIfOpen(CompareResultViewInfoItem item, ref bool ret)
        {
            // Either condition is enough to try; a dirty active set still blocks focusing and
            // leaves ret false.
            if (RuntimeInfo.ActiveMainModule == "ConfigurationEditor" ||
                    RuntimeInfo.ActiveDataContext is Configuration)
            {
                Configuration curConfig = RuntimeInfo.ActiveDataContext as Configuration;
                if (curConfig.ActiveSetCategory == null
                    || curConfig.ActiveSetCategory.ActiveSet == null
                    || !curConfig.ActiveSetCategory.ActiveSet.IsDirty)
                {
                    ret = InteractionFactory.GetInstance().FocusOnRadioFeautreField(item);
                }
            }
        }

        /// <summary>
        /// Dispatches on the active data context; any context other than a set category or
        /// configuration returns null without navigating. The result is the set the focus ended in,
        /// or null when focusing failed.
        /// </summary>
        public static Set GoToInvaildField(InvalidResultItem item)
        {
            Set topset = null;
            if (RuntimeInfo.ActiveDataContext is SetCategory)
            {
                topset = GoToInvaildFieldInSet(item);
            }
            else if (RuntimeInfo.ActiveDataContext is Configuration)
            {
                topset = GoToInvaildFieldInConfiguration(item);
            }

            return topset;
        }

        /// <summary>
        /// Focus is requested first, and only on success is the top set resolved, falling back to
        /// the category's active set when GetTopLevelSet finds none.
        /// </summary>
        private static Set GoToInvaildFieldInSet(InvalidResultItem item)
        {
            if (!InteractionFactory.GetInstance().FocusOnRadioFeautreField(item))
            {
                return null;
            }

            Set topset;
            SetCategory sc = RuntimeInfo.ActiveDataContext as SetCategory;
            topset = GetTopLevelSet(sc);
            if (topset == null && sc != null)
            {
                topset = sc.ActiveSet;
            }

            return topset;
        }

        /// <summary>
        /// When the target lies outside the current top set and that set is dirty, and
        /// reduce-shareable mode is off, focus first moves to the configuration root path, and a
        /// refusal there returns null. Then the item itself is focused, and the active set after
        /// that focus is returned.
        /// </summary>
        private static Set GoToInvaildFieldInConfiguration(InvalidResultItem item)
        {
            Set currTopSet;
            Configuration config = RuntimeInfo.ActiveDataContext as Configuration;
            Set curentSet = config.ActiveSetCategory.ActiveSet;
            currTopSet = GetTopLevelSet(curentSet);
            // item is passed as the RfGuiPath here, so its first array segment decides whether the
            // target is inside the current top set.
            bool IsIndexInSameset = IsActiveTargetSet(item, currTopSet);
            if (!RuntimeInfo.IsReduceShareableSetMode && !IsIndexInSameset && currTopSet != null && currTopSet.IsDirty)
            {
                RfGuiPath path = ConfigGuiPathHandler.GenerateRFGuiRootPath();
                if (!InteractionFactory.GetInstance().FocusOnRadioFeautreField(path))
                {
                    return null;
                }
            }

            if (InteractionFactory.GetInstance().FocusOnRadioFeautreField(item))
            {
                if (config.ActiveSetCategory != null && config.ActiveSetCategory.ActiveSet != null)
                {
                    // The returned set is whatever set is active after focusing, without climbing
                    // to its top set again.
                    currTopSet = config.ActiveSetCategory.ActiveSet;
                }
            }
            else
            {
                return null;
            }

            return currTopSet;
        }

        /// <summary>
        /// Determines whether reset invaild fields.
        /// </summary>
        /// <param name="invalidItems">The invalid items.</param>
        /// <returns>True if can, otherwise false.</returns>
        public static bool CanResetInvaildFields(IList<InvalidResultItem> invalidItems)
        {
            // True as soon as one item passes CanResetOneInvaildField; an empty list gives false.
            foreach (InvalidResultItem item in invalidItems)
            {
                if (ConfigEditorUtility.CanResetOneInvaildField(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A value can be reset only for a BL field node that allows resetting, has a non-empty
        /// path and is not radio-specific; the first failed condition returns false.
        /// </summary>
        public static bool CanResetOneInvaildField(InvalidResultItem resultItem)
        {
            if (resultItem.BLNode == null || !(resultItem.BLNode is IField))
            {
                return false;
            }

            if (!resultItem.CanResetValue)
            {
                return false;
            }

            if (String.IsNullOrEmpty(resultItem.Path))
            {
                return false;
            }

            if (resultItem.IsRadioSpecific)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Single-top-level types always count as single instance. Multiple-top-level types count
        /// only when the loaded rec set's original maximum is 1. Every other relationship type, and
        /// a non-single type without a rec set, gives false.
        /// </summary>
        public static bool IsSetCategorySingleInstance(SetCategory setCategory)
        {
            RelationShipType type = ConfigEditorUtility.GetSetRelationShipType(setCategory.Name);
            if (type == RelationShipType.SingleTopLevel)
            {
                return true;
            }

            return setCategory.RecSet != null && type == RelationShipType.MultipleTopLevel && setCategory.RecSet.MaxNumOriginal == 1;
        }

        /// <summary>
        /// Same rule as IsSetCategorySingleInstance, read from the set's BL record, which must be
        /// loaded.
        /// </summary>
        public static bool IsSetSingleInstance(Set set)
        {
            RelationShipType type = ConfigEditorUtility.GetSetRelationShipType(set.BLRecord.RecSet.Name);
            if (type == RelationShipType.SingleTopLevel)
            {
                return true;
            }

            return type == RelationShipType.MultipleTopLevel && set.BLRecord.RecSet.MaxNumOriginal == 1;
        }

        /// <summary>
        /// Only top categories outside teleport mode qualify; true when the type allows one
        /// instance and that instance already exists, that is MaxNumOriginal 1 and TotalNum 1.
        /// </summary>
        public static bool IsSetCategorySingleInstanceAndReachedMaxNum(this SetCategory setCategory)
        {
            if (!setCategory.IsTopSet || setCategory.TelePortMode)
            {
                return false;
            }

            return setCategory.RecSet != null && setCategory.RecSet.MaxNumOriginal == 1 && setCategory.RecSet.TotalNum == 1;
        }

        /// <summary>
        /// In teleport mode the answer comes from the set type and PAC. Otherwise a set is
        /// weak-typed when its rec set names a weak-type field, and a set with neither teleport
        /// mode nor a loaded rec set gives false.
        /// </summary>
        public static bool IsWeakType(Set set)
        {
            bool result = false;
            if (set.TelePortMode)
            {
                result = EditorOperations.IsWeakTypeSetForTopSetInSetMode(set.SetType, CurPacType);
            }
            else if (set.BLRecord != null && set.BLRecord.RecSet != null)
            {
                result = !string.IsNullOrEmpty(set.BLRecord.RecSet.WeakTypeFieldName);
            }

            return result;
        }

        /// <summary>
        /// Determines whether this instance [can] copy set from server pool.
        /// </summary>
        /// <param name="recset">The recset.</param>
        /// <param name="selectSetList">The set list with typeName.</param>
        /// <param name="delRecordUUID">The del record UUID.</param>
        /// <returns>
        /// <c>true</c> if this instance can copy set from server pool; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "ReviewedByTeam")]
        public static bool CanAssignCopySetFromServerPool(IRecSet recset, IList<Set> selectSetList, string delRecordUUID)
        {
            // Counts the selected sets per weak type, or under the rec set name for non-weak
            // types, and lets the editor operations decide whether they fit. No selection passes
            // an empty dictionary.
            Dictionary<string, int> weakTypeAndRecordsCount = new Dictionary<string, int>();
            if (selectSetList != null && selectSetList.Any())
            {
                weakTypeAndRecordsCount = GetWeakTypeAndRecordsCount(recset, selectSetList);
            }

            return EditorOperations.CanAssignCopySetFromServerPool(recset, weakTypeAndRecordsCount, delRecordUUID);
        }

        /// <summary>
        /// Assignes the set from server pool.
        /// </summary>
        /// <param name="recSet">The record set.</param>
        /// <param name="setList">The set list.</param>
        /// <param name="dbNode">The db node.</param>
        /// <param name="delUUID">The del UUID.</param>
        /// <returns>True or False</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "ReviewedByTeam")]
        public static bool AssigneSet(IRecSet recSet, IList<Set> setList, DBNode dbNode, string delUUID = null)
        {
            // The capacity check runs first, and records are assigned from the DB node only when
            // it passes. The optional deleted UUID goes both to the check and, as a one-item list,
            // to the assignment. A failed check returns false without changing anything.
            if (CanAssignCopySetFromServerPool(recSet, setList, delUUID))
            {
                List<string> deletedUUIDs = new List<string>();
                if (!string.IsNullOrEmpty(delUUID))
                {
                    deletedUUIDs.Add(delUUID);
                }

                EditorOperations.AssignRecordsFromServerPool(recSet, dbNode, deletedUUIDs);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the weak typs of set.
        /// </summary>
        /// <param name="orgRecSet">The org record set.</param>
        /// <param name="set">The set.</param>
        /// <returns>KeyValuePair</returns>
        public static KeyValuePair<string, IList<string>> GetWeakTypsOfSet(IRecSet orgRecSet, Set set)
        {
            // Without a BL rec set, as for sets in set mode, the types come from the set type and
            // PAC; otherwise they come from the rec set itself.
            KeyValuePair<string, IList<string>> setTypelst;
            if (orgRecSet == null)
            {
                setTypelst = EditorOperations.GetTypesOfTopSetInSetMode(set.SetType, CurPacType);
            }
            else
            {
                setTypelst = EditorOperations.GetTypesOfSet(orgRecSet);
            }

            return setTypelst;
        }

        /// <summary> 
        /// When add one Set type need Synced, it will be added to root set's corresponding fields.
        /// </summary>
        /// <param name="uiConfig">Gui configuration object.</param>
        public static void SyncRootSetToConfiguration(Configuration uiConfig)
        {
            // Copies the root set's SetName and SetComment texts onto the configuration's Name and
            // Comments. The root category's first child must be a Set, and a missing field leaves
            // the value null.
            SetCategory rootSetCategory = GetRootSetCategory(uiConfig);
            FieldCollection fieldCollection = ((Set)rootSetCategory.Children[0]).Fields;
            uiConfig.Name = fieldCollection
                                    .Where(rc => rc.Name == ConfigEditorConst.SetName)
                                    .Select(rc => (rc as StringField).Text)
                                    .FirstOrDefault();

            uiConfig.Comments = fieldCollection
                                    .Where(rc => rc.Name == ConfigEditorConst.SetComment)
                                    .Select(rc => (rc as StringField).Text)
                                    .FirstOrDefault();
        }

        public static bool IsBLTopRecSet(IRecSet recset) => recset.RecSetType == SetType.TopLevel;

        public static bool IsBLTopRecord(IRecord record) => record.RecSet.RecSetType == SetType.TopLevel;

        public static bool IsBLEmbeddedRecSet(IRecSet recset) => recset.RecSetType == SetType.EmbeddedLevel;

        /// <summary>
        /// Takes a set type name, not a record, and answers from the memoized relationship type.
        /// </summary>
        public static bool IsBLEmbeddedRecord(string recordType)
        {
            RelationShipType setType = ConfigEditorUtility.GetSetRelationShipType(recordType);

            if (setType != RelationShipType.Embedded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only for an embedded type whose parent set type is single-top-level; the parent
        /// name comes from GetParentSetTypeName, which yields an empty string when its lookup
        /// fails.
        /// </summary>
        public static bool IsBLEmbeddedRecordAndSingleParentTopRecord(string recordType)
        {
            if (!ConfigEditorUtility.IsBLEmbeddedRecord(recordType))
            {
                return false;
            }

            RelationShipType setType = ConfigEditorUtility.GetParentSetTypeByEmbeddedSetName(recordType);

            return setType == RelationShipType.SingleTopLevel;
        }

        /// <summary>
        /// Climbs to the outermost rec set: each rec set first asks its parent and keeps itself
        /// only when nothing above it is a rec set. Records pass the question to their rec set, and
        /// fields jump straight to their record's rec set. Any other node type, or null, ends the
        /// climb with null.
        /// </summary>
        public static IRecSet GetBLRootRecSet(INode blNode)
        {
            IRecSet matchRecSet = null;
            if (blNode is IRecSet)
            {
                matchRecSet = GetBLRootRecSet(blNode.Parent);
                if (matchRecSet == null)
                {
                    matchRecSet = blNode as IRecSet;
                }
            }
            else if (blNode is IRecord)
            {
                matchRecSet = GetBLRootRecSet(blNode.Parent);
            }
            else if (blNode is IField)
            {
                matchRecSet = GetBLRootRecSet(blNode.Parent.Parent);
            }

            return matchRecSet;
        }

        /// <summary>
        /// False when any rec set or record on the way up has UIVisible false. Fields defer to
        /// their parent, and any other node type, or null, ends the climb as visible. The parent
        /// chain is evaluated before the node's own flag, so the whole chain is walked even when
        /// this node is hidden.
        /// </summary>
        public static bool IsVisibleBLSet(INode blNode)
        {
            bool matchRecSet = true;
            if (blNode is IRecSet || blNode is IRecord)
            {
                matchRecSet = IsVisibleBLSet(blNode.Parent);
                if (!blNode.UIVisible)
                {
                    return blNode.UIVisible;
                }
            }
            else if (blNode is IField)
            {
                matchRecSet = IsVisibleBLSet(blNode.Parent);
            }

            return matchRecSet;
        }

        public static IRecSet GetBLTopRecSet(INode blNode)
        {
            return EditorOperations.GetTopRecSet(blNode);
        }

        public static IRecord GetBLTopRecord(INode blNode)
        {
            return EditorOperations.GetTopRecord(blNode);
        }

        /// <summary>
        /// Starts from the BL top record. If that record's type is a force-load target, it looks
        /// through the record's refer fields for one whose record type is a registered host using
        /// that field to load this target, and returns the top record above that host instead. The
        /// first matching field wins.
        /// </summary>
        public static IRecord GetUITopRecord(INode blNode)
        {
            if (blNode == null)
            {
                return null;
            }

            IRecord blTopRecord = GetBLTopRecord(blNode);
            if (blTopRecord == null)
            {
                return null;
            }

            string recSetName = blTopRecord.RecSet.Name;
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(recSetName))
            {
                foreach (IRefField refField in blTopRecord.ListAllReferFields())
                {
                    string hostSetType = refField.Parent.Parent.Name;
                    if (ForceLoadSetMap.GetInstance().IsHostSetType(hostSetType, true))
                    {
                        ForceLoadSetTypeInfo forceLoadSetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(hostSetType);
                        if (forceLoadSetTypeInfo.TargtSetType == recSetName
                         && forceLoadSetTypeInfo.ReffieldName == refField.Name)
                        {
                            IRecord tempRecord = refField.Parent as IRecord;
                            blTopRecord = GetBLTopRecord(tempRecord);
                            break;
                        }
                    }
                }
            }

            return blTopRecord;
        }

        /// <summary>
        /// Memoized per set name: a miss asks the editor operations for the current PAC and stores
        /// the answer. If two threads miss at once, both query, and TryAdd keeps the first stored
        /// value.
        /// </summary>
        public static RelationShipType GetSetRelationShipType(string setName)
        {
            RelationShipType rst;
            if (!_setRelationShipTypeMap.TryGetValue(setName, out rst))
            {
                rst = EditorOperations.GetSetTypeByRecsetSetName(CurPacType, setName);
                _setRelationShipTypeMap.TryAdd(setName, rst);
            }

            return rst;
        }

        /// <summary>
        /// Depth-first search collecting every rec set with the given name under a BL node. A
        /// matching rec set is added without searching inside it, and nodes that are not rec sets,
        /// records or fields, including null, contribute nothing.
        /// </summary>
        public static List<IRecSet> GetBLRecSet(INode blNode, string recsetName)
        {
            List<IRecSet> matchRecSet = new List<IRecSet>();
            if (blNode is IRecSet || blNode is IRecord || blNode is IField)
            {
                if ((blNode is IRecSet) && blNode.Name == recsetName)
                {
                    matchRecSet.Add(blNode as IRecSet);
                }
                else
                {
                    foreach (INode node in blNode.Children)
                    {
                        List<IRecSet> childRecSets = GetBLRecSet(node, recsetName);
                        matchRecSet.AddRange(childRecSets);
                    }
                }
            }

            return matchRecSet;
        }

        /// <summary>
        /// A category without a rec set falls back to its active set's record document, which must
        /// then exist. A set without a BL record, or any other node type, gives null.
        /// </summary>
        public static IBLDocument GetBLDoc(ITreeNode uiTreeNode)
        {
            IBLDocument doc = null;
            if (uiTreeNode is Configuration)
            {
                Configuration config = uiTreeNode as Configuration;
                doc = config.BLDocument;
            }
            else if (uiTreeNode is SetCategory)
            {
                SetCategory setCategory = uiTreeNode as SetCategory;
                if (setCategory.RecSet != null)
                {
                    doc = setCategory.RecSet.Document;
                }
                else
                {
                    doc = setCategory.ActiveSet.BLRecord.Document;
                }
            }
            else if (uiTreeNode is Set)
            {
                Set set = uiTreeNode as Set;
                if (set.BLRecord != null)
                {
                    doc = set.BLRecord.Document;
                }
            }

            return doc;
        }

        /// <summary>
        /// Reads the public property named Default on the field's runtime type by reflection. A
        /// field type without it, or a null default value, throws ArgumentNullException.
        /// </summary>
        public static object GetDefaultValue(IField blField)
        {
            PropertyInfo prop = blField.GetType().GetProperty("Default");
            if (prop == null)
            {
                throw new System.ArgumentNullException("blField", "cannot found property: Default");
            }

            object defaultValue = prop.GetValue(blField, null);
            if (defaultValue == null)
            {
                throw new System.ArgumentNullException("blField", "value == null");
            }

            return defaultValue;
        }

        /// <summary>
        /// Lists every record a reference field could point to. The editor operations give the
        /// field's original referred set paths. A top-level path is resolved from the document root
        /// and its records are taken directly. An embedded path collects that embedded set's
        /// records under every record of its top set. An embedded path with no top part uses only
        /// the first same-named embedded rec set found under the root rec set.
        /// </summary>
        public static IList<IRecord> GetRefSetAviRecordList(IRecSet parentRecSet, string refFieldName)
        {
            IList<IRecord> refRecordList = new List<IRecord>();
            IList<string> refSetPath = EditorOperations.GetRefFieldOriginalRefSetPaths(parentRecSet, refFieldName);
            if (refSetPath.Any())
            {
                foreach (string path in refSetPath)
                {
                    bool isEmbedded = false;
                    string[] items = path.Split(
                        new char[] { '/' },
                        StringSplitOptions.RemoveEmptyEntries);

                    if (items.Length != 0)
                    {
                        string recordSetName = items[items.Length - 1];
                        isEmbedded = ConfigEditorUtility.IsBLEmbeddedRecord(recordSetName);
                    }

                    if (isEmbedded)
                    {
                        string embeddedSetName = items[items.Length - 1];
                        // For embedded set, there's no root node in the path. After removing the embedded set node name, it becomes empty
                        string topSetPath = path.Replace(embeddedSetName, "").TrimEnd('/');
                        // Example: "Zones/Members" leaves topSetPath "Zones", while "Members"
                        // alone leaves an empty string after TrimEnd.
                        if (string.IsNullOrEmpty(topSetPath))
                        {
                            IRecSet rootRecSet = ConfigEditorUtility.GetBLRootRecSet(parentRecSet);
                            List<IRecSet> lstRecSetEmbedded = ConfigEditorUtility.GetBLRecSet(rootRecSet, embeddedSetName);
                            if (lstRecSetEmbedded.Any())
                            {
                                foreach (IRecord tmpRecord in lstRecSetEmbedded[0].Children.OfType<IRecord>())
                                {
                                    refRecordList.Add(tmpRecord);
                                }
                            }
                        }
                        else
                        {
                            IRecSet recSet = parentRecSet.Document.Root.GetRecSetByAbsOrRelPath(topSetPath);
                            foreach (IRecord tmpParentRecord in recSet.Children.OfType<IRecord>())
                            {
                                IRecSet embeddedRecSet = tmpParentRecord.GetRecSetByAbsOrRelPath(embeddedSetName);
                                foreach (IRecord tmpRecord in embeddedRecSet.Children.OfType<IRecord>())
                                {
                                    refRecordList.Add(tmpRecord);
                                }
                            }
                        }
                    }
                    else
                    {
                        IRecSet recSet = parentRecSet.Document.Root.GetRecSetByAbsOrRelPath(path);
                        if (recSet != null)
                        {
                            foreach (INode rd in recSet.Children)
                            {
                                if (rd is IRecord)
                                {
                                    refRecordList.Add(rd as IRecord);
                                }
                            }
                        }
                    }
                }
            }

            return refRecordList;
        }

        /// <summary>
        /// Collects the raw value of the named reference field from each set, keeping only
        /// GUID-shaped values, so unset or textual references are dropped. Each set must have a
        /// field of that name, because First throws otherwise.
        /// </summary>
        public static List<string> GetRefValueList(List<Set> sets, string refFieldName)
        {
            List<string> ret = new List<string>();
            foreach (Set set in sets)
            {
                string refValue = GetRefFieldValue(set, refFieldName);
                if (IsMatchUUIDFormat(refValue))
                {
                    ret.Add(refValue);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the reference fields of the top level records whose referenced value is unavailable.
        /// </summary>
        /// <param name="records">Records</param>
        /// <returns>Unavailable reference fields, or null if no top level record is given</returns>
        public static List<IRefField> GetUnavailableRefFields(List<IRecord> records)
        {
            // Non-top-level records are filtered out first. When none remain, the result is null
            // rather than an empty list, so callers must check for null.
            IList<IRecord> _records = new List<IRecord>();
            foreach (IRecord r in records)
            {
                if (ConfigEditorUtility.IsBLTopRecord(r))
                {
                    _records.Add(r);
                }
            }

            if (_records.Any())
            {
                return EditorOperations.GetRefFieldsIfValueUnavailable(_records).ToList();
            }

            return null;
        }

        /// <summary>
        /// Get alias name for the ref field. More than one field may have the same alias name. 
        /// For example, two zones may have the same name. In this case, will shown all the possible zones.
        /// Each ref field is mapped to one alias name.
        /// </summary>
        /// <param name="refFields">Ref fields</param>
        /// <returns>Dictionary from ref field to alias name</returns>
        public static Dictionary<IRefField, string> GetReferencedSetAliasName(List<IRefField> refFields)
        {
            // Works in three steps: group the distinct referenced UUIDs by current referred set
            // type, fetch alias names with one GetAliasNames call per type, then map every field
            // back to its alias by UUID. Example: f1 and f2 refer to "Zone" UUID A and f3 to
            // "Zone" UUID B, which gives {Zone: [A, B]}, one call, and f1 and f2 sharing the alias
            // of A.
            Dictionary<IRefField, string> refFieldToAliasName = new Dictionary<IRefField, string>();

            // Group records by record type
            Dictionary<string, List<Guid>> setTypeToRecordGuids = new Dictionary<string, List<Guid>>();
            foreach (IRefField refField in refFields)
            {
                string recordType = refField.CurReferSetType;
                // Each field's value must parse as a GUID; new Guid throws FormatException
                // otherwise.
                Guid uuid = new Guid(refField.StrValue());
                if (setTypeToRecordGuids.ContainsKey(recordType))
                {
                    if (!setTypeToRecordGuids[recordType].Contains(uuid))
                    {
                        setTypeToRecordGuids[recordType].Add(uuid);
                    }
                }
                else
                {
                    setTypeToRecordGuids.Add(recordType, new List<Guid>() { uuid });
                }
            }

            Dictionary<Guid, string> fieldUUIDToAliasName = new Dictionary<Guid, string>();
            foreach (KeyValuePair<string, List<Guid>> each in setTypeToRecordGuids)
            {
                Dictionary<Guid, string> tempDictOfFieldUuidAndAliasName = GetAliasNames(each.Key, each.Value);
                if (!ToolsUtility.ContainsKeys(fieldUUIDToAliasName, tempDictOfFieldUuidAndAliasName.Keys))
                {
                    ToolsUtility.AddRange(fieldUUIDToAliasName, tempDictOfFieldUuidAndAliasName);
                }
            }

            foreach (IRefField refField in refFields)
            {
                // Every field's UUID must be present in the merged map, or the indexer throws
                // KeyNotFoundException.
                string aliasName = fieldUUIDToAliasName[new Guid(refField.StrValue())];
                refFieldToAliasName.Add(refField, aliasName);
            }

            return refFieldToAliasName;
        }

        /// <summary>
        /// Follows a chain of reference field names: it starts with the set types the field may
        /// refer to, and for each name in the chain replaces them with every set type that field
        /// refers to from any current type. Example: field F refers to [A, B] and chain ["G"] has G
        /// from A referring to [C] and from B to nothing, giving [C]. Duplicates are kept, and an
        /// empty chain returns F's own referred types.
        /// </summary>
        public static List<string> GetReferencedSetType(IRefField blRefField, List<string> nextReferFieldChain)
        {
            List<string> copyOfReferedSetTypes = EditorOperations.GetOriginalRefset(CurPacType,
                blRefField.RecSet.Name,
                blRefField.Name);
            List<string> refSetTypes = copyOfReferedSetTypes;

            // The chain is copied so that removing its head each round leaves the caller's list
            // intact.
            List<string> listParams = new List<string>(nextReferFieldChain);
            while (listParams.Any())
            {
                List<string> copyOfRefSetTypes = new List<string>();
                foreach (string recordTypeName in refSetTypes)
                {
                    string setFieldName = listParams[0];
                    List<string> setFieldsOriginalRefSet = EditorOperations.GetOriginalRefset(
                        CurPacType,
                        recordTypeName,
                        setFieldName);
                    if (setFieldsOriginalRefSet.Any())
                    {
                        copyOfRefSetTypes.AddRange(setFieldsOriginalRefSet);
                    }
                }

                refSetTypes = copyOfRefSetTypes;
                
                listParams.RemoveAt(0);
            }

            return refSetTypes;
        }

        /// <summary>
        /// Resolves the name a record is shown by. A force-load host takes its name from the record
        /// its reference field points to: the loaded selected record, else the server alias for a
        /// GUID value, else the raw value. Any other record starts from Alias, prefers a non-empty
        /// SetName, then lets the first preload key field, or alias field when there are no key
        /// fields, override it. A GUID there is followed to the referenced record's alias only when
        /// that record is loaded.
        /// </summary>
        public static string GetAliasName(IRecord record)
        {
            string aliasName = string.Empty;
            string recordSetName = record.RecSet.Name;
            if (ForceLoadSetMap.GetInstance().IsHostSetType(recordSetName, false))
            {
                ForceLoadSetTypeInfo forceLoadSetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(recordSetName);
                IRefField refField = record.GetField(forceLoadSetTypeInfo.ReffieldName) as IRefField;
                if (refField.SelRecord != null)
                {
                    aliasName = GetAliasName(refField.SelRecord);
                }
                else
                if (IsMatchUUIDFormat(refField.StrValue()))
                {
                    aliasName = GetAliasName(forceLoadSetTypeInfo.TargtSetType, refField.StrValue());
                }
                else
                {
                    aliasName = refField.StrValue();
                }
            }
            else
            {
                aliasName = record.Alias;

                IStrField nameField = (IStrField)record[ConfigEditorConst.SetName];
                if (!string.IsNullOrEmpty(nameField.StrValue()))
                {
                    aliasName = nameField.StrValue();
                }

                IReadOnlyList<KeyValuePair<string, bool>> fieldNamesInUiKeys = PreloadFieldsHandler.GetPreloadKeyFieldName(recordSetName);
                if (!fieldNamesInUiKeys.Any())
                {
                    fieldNamesInUiKeys = PreloadFieldsHandler.GetPreloadAliasFieldName(recordSetName);
                }

                if (fieldNamesInUiKeys.Count > 0)
                {
                    KeyValuePair<string, bool> fieldNameInUiMapKey = fieldNamesInUiKeys[0];
                    IField uiMapKeyField = record.GetField(fieldNameInUiMapKey.Key);
                    // A missing key field passes null, which fails the GUID test and leads to the
                    // else branch, where it yields record.Alias.
                    if (IsMatchUUIDFormat(uiMapKeyField == null ? null : uiMapKeyField.StrValue()))
                    {
                        IRefField uiMapKeyRefField = uiMapKeyField as IRefField;
                        if (uiMapKeyRefField != null && uiMapKeyRefField.SelRecord != null)
                        {
                            aliasName = ConfigEditorUtility.GetAliasName(uiMapKeyRefField.SelRecord);
                        }
                    }
                    else
                    {
                        aliasName = string.IsNullOrEmpty(uiMapKeyField == null ? null : uiMapKeyField.StrValue()) ?
                            record.Alias : uiMapKeyField.StrValue();
                    }
                }
            }

            return aliasName;
        }

        public static string GetRecSetName(IRecord record)
        {
            string aliasName = record.RecSet.Name;

            return aliasName;
        }

        /// <summary>
        /// Single-UUID form of GetAliasNames. setUUID must parse as a GUID, and a UUID absent from
        /// the result throws KeyNotFoundException.
        /// </summary>
        public static string GetAliasName(string setType, string setUUID)
        {
            Dictionary<Guid, string> names = GetAliasNames(setType, new List<Guid>() { new Guid(setUUID) });
            return names[new Guid(setUUID)];
        }

        /// <summary>
        /// Get alias names by setType.
        /// </summary>
        /// <param name="setType">Set type.</param>
        /// <param name="setUuids">Set uuids.</param>
        /// <returns>Dictionary from uuid to alias name.</returns>
        public static Dictionary<Guid, string> GetAliasNames(string setType, List<Guid> setUuids)
        {
            // Server-side counterpart of GetAliasName(IRecord). For a force-load host type, it
            // fetches each set's reference field, resolves the referenced target sets recursively
            // and maps each host UUID to its target's alias. Otherwise it fetches the first
            // preload key or alias field: a GUID value is followed to the referenced set's alias,
            // other text is used as is, and sets without that field keep their SetName. Types with
            // neither kind of field are named from the set summaries alone.
            Dictionary<Guid, string> dictOfSetUuidAndAliasName = new Dictionary<Guid, string>();

            if (ForceLoadSetMap.GetInstance().IsHostSetType(setType, false))
            {
                ForceLoadSetTypeInfo forceLoadSetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(setType);

                List<KeyValuePair<string, bool>> fieldNamesInUiKeys = new List<KeyValuePair<string, bool>>()
                {
                    new KeyValuePair<string, bool>(forceLoadSetTypeInfo.ReffieldName, true)
                };

                // Only the host's reference field is requested for each UUID.
                List<KeyValuePair<RecordSummary, List<Field>>> lstRecSummaryField = ServerAccessor.GetInstance(true).GetDBRecordsFieldsByUuids(setUuids, fieldNamesInUiKeys);
                if (lstRecSummaryField == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.NoPersonalityData, "setToDBFieldsMapList");
                }

                // The server must answer with one entry per requested UUID; a mismatch throws
                // WrongParameter with both counts, for example "Count <2> != Count <3>".
                if (lstRecSummaryField.Count != setUuids.Count)
                {
                    throw new LegacyCommonException(
                        CommonErrorCode.WrongParameter,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} <{1}> != {2} <{3}>", "Count", lstRecSummaryField.Count, "Count", setUuids.Count));
                }

                Dictionary<Guid, Guid> recSummaryUuidAndFieldUuidMapping = new Dictionary<Guid, Guid>(); // RecordSummary Uuid : field uuid
                List<Guid> requestedUuidsToGetAliasName = new List<Guid>();
                foreach (KeyValuePair<RecordSummary, List<Field>> keyValuePair in lstRecSummaryField)
                {
                    // A host whose reference field came back missing or more than once is left out
                    // of the result entirely.
                    if (keyValuePair.Value != null && keyValuePair.Value.Count == 1)
                    {
                        requestedUuidsToGetAliasName.Add(new Guid(keyValuePair.Value[0].Value));
                        recSummaryUuidAndFieldUuidMapping.Add(new Guid(keyValuePair.Key.UUID), new Guid(keyValuePair.Value[0].Value));
                    }
                }

                if (requestedUuidsToGetAliasName.Any())
                {
                    // The recursion uses the target set type, which can itself be a host type or
                    // be named through key or alias fields.
                    Dictionary<Guid, string> dictOfFieldUuidAndAliasName = ConfigEditorUtility.GetAliasNames(forceLoadSetTypeInfo.TargtSetType, requestedUuidsToGetAliasName);
                    foreach (KeyValuePair<Guid, Guid> recSummaryUuidAndFieldUuidPair in recSummaryUuidAndFieldUuidMapping)
                    {
                        string aliasName = dictOfFieldUuidAndAliasName[recSummaryUuidAndFieldUuidPair.Value];
                        dictOfSetUuidAndAliasName.Add(recSummaryUuidAndFieldUuidPair.Key, aliasName);
                    }
                }
            }
            else
            {
                IReadOnlyList<KeyValuePair<string, bool>> fieldNamesInUiKeys = PreloadFieldsHandler.GetPreloadKeyFieldName(setType);
                if (!fieldNamesInUiKeys.Any())
                {
                    fieldNamesInUiKeys = PreloadFieldsHandler.GetPreloadAliasFieldName(setType);
                }

                if (fieldNamesInUiKeys != null && fieldNamesInUiKeys.Any())
                {
                    List<KeyValuePair<RecordSummary, List<Field>>> setToDBFieldsMapList = ServerAccessor.GetInstance(true)
                                                                                                            .GetDBRecordsFieldsByUuids(setUuids, fieldNamesInUiKeys);
                    if (setToDBFieldsMapList == null || setToDBFieldsMapList.Count != setUuids.Count)
                    {
                        throw new LegacyCommonException(CommonErrorCode.WrongParameter, "The alias field is incorrect");
                    }

                    foreach (KeyValuePair<RecordSummary, List<Field>> recordDBFieldPair in setToDBFieldsMapList)
                    {
                        RecordSummary recordSummary = recordDBFieldPair.Key;
                        string aliasName = recordSummary.SetName;

                        if (recordDBFieldPair.Value != null && recordDBFieldPair.Value.Count == 1)
                        {
                            Field aliasNameField = recordDBFieldPair.Value[0];
                            if (IsMatchUUIDFormat(aliasNameField.Value))
                            {
                                Guid aliasUponReferedSet = new Guid(aliasNameField.Value);
                                // A referenced UUID is resolved by first asking the server for its
                                // record type and then recursing with that type, which costs
                                // separate server calls for each such field.
                                RecordSummary recordSummaryKeyField = ServerAccessor.GetInstance(true).GetSetSummary(aliasUponReferedSet);
                                aliasName = ConfigEditorUtility.GetAliasName(recordSummaryKeyField.RecordType, aliasNameField.Value);
                            }
                            else
                            {
                                aliasName = aliasNameField.Value;
                            }
                        }

                        // Dictionary.Add throws on a repeated UUID, so callers are expected to
                        // pass distinct UUIDs, as GetReferencedSetAliasName does.
                        dictOfSetUuidAndAliasName.Add(new Guid(recordSummary.UUID), aliasName);
                    }
                }
                else
                {
                    // All UUIDs are summarized in one server call.
                    List<RecordSummary> recordSummaries = ServerAccessor.GetInstance(true).GetSetSummaries(setUuids);
                    foreach (RecordSummary recordSummary in recordSummaries)
                    {
                        string aliasName = recordSummary.SetName;
                        dictOfSetUuidAndAliasName.Add(new Guid(recordSummary.UUID), aliasName);
                    }
                }
            }

            return dictOfSetUuidAndAliasName;
        }

        /// <summary>
        /// Uses the first preload alias field of the record's type. A string field's raw internal
        /// value is returned directly, and any other field kind goes through the full
        /// GetDisplayName. Types without alias fields use the SetName field's string value.
        /// </summary>
        public static string GetDisplayNameSimplified(this IRecord record)
        {
            IReadOnlyList<KeyValuePair<string, bool>> uiKey = PreloadFieldsHandler.GetPreloadAliasFieldName(record.Parent.Name);
            if (uiKey.Count > 0)
            {
                INode field = record.GetChild(uiKey[0].Key);
                IStrField strField = field as IStrField;
                if (strField != null)
                {
                    return (string)strField.GetFieldInternalValue();
                }
                else
                {
                    return ConfigEditorUtility.GetDisplayName(record);
                }
            }
            else
            {
                return record["SetName"].StrValue();
            }
        }

        /// <summary>
        /// Get display name in two steps:
        /// Step 1: Refer field chain especially display name and find correct alias name.
        /// Step 2: Get plain text alias name if it is defined.
        /// </summary>
        /// <param name="record">Record</param>
        /// <param name="displayReferFieldChain">DisplayReferFieldChain</param>
        /// <returns>DisplayName</returns>
        public static string GetDisplayName(this IRecord record, List<string> displayReferFieldChain = null)
        {
            return ConfigEditorUtility.GetDisplayName(ConvertToSetWithBLRecord(record), displayReferFieldChain);
        }

        /// <summary>
        /// Get display name in two steps:
        /// Step 1: Refer field chain especially display chain to get alias name.
        /// Step 2: Get plain text alias name if it is defined.
        /// Work for teleport and config mode.
        /// </summary>
        /// <param name="originalSet">Set</param>
        /// <param name="displayReferFieldChain">DisplayReferFieldChain</param>
        /// <returns>DisplayName</returns>
        public static string GetDisplayName(this Set originalSet, List<string> displayReferFieldChain = null)
        {
            // Starts from the set's own name. With a refer chain, it follows the chain through
            // GetTargetSet and uses the matched set, or the SetMiss constant when the chain
            // breaks. If the resulting set type has preload alias fields, they are built and the
            // first one's text replaces the name. Any failure while building them is caught, and
            // the earlier name is kept.
            Set set = originalSet;
            string displayName = originalSet.Name;

            if (displayReferFieldChain != null)
            {
                Set matchSet = GetTargetSet(originalSet, displayReferFieldChain);
                if (matchSet == null)
                {
                    displayName = ConfigEditorConst.SetMiss;
                }
                else
                {
                    set = matchSet;
                    displayName = matchSet.Name;
                }
            }

            IReadOnlyList<KeyValuePair<string, bool>> aliasField = PreloadFieldsHandler.GetPreloadAliasFieldName(set.SetType);
            if (aliasField.Any())
            {
                try
                {
                    // Without a chain, preload fields are built from the original BL record when
                    // present, or fetched by set ID otherwise. With a chain, the BL builder is
                    // used only when both the original and the matched set carry BL records.
                    if (displayReferFieldChain == null)
                    {
                        if (originalSet.BLRecord != null)
                        {
                            ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, originalSet.BLRecord, true, false);
                        }
                        else
                        {
                            ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, set.ID.Value, set.SetType, null, aliasField);
                        }
                    }
                    else if (originalSet.BLRecord != null && set.BLRecord != null)
                    {
                        ConfigModelBuilder.InitConfigPreloadFieldsBuilder(set, set.BLRecord, true, false);
                    }
                    else
                    {
                        ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(set, set.ID.Value, set.SetType, null, aliasField);
                    }

                    displayName = set.PreloadFields[aliasField[0].Key].ToString();
                }
                catch
                {
                }
            }

            return displayName;
        }

        /// <summary>
        /// For each field, scans every available record and assigns the UUID of one whose alias
        /// equals the mapped name and whose rec set name equals the field's current referred type.
        /// The scan does not stop at a match, so when several records qualify the last one wins,
        /// and fields with no match keep their value.
        /// </summary>
        public static void SetRefFieldValueByAsiasName(Dictionary<IRefField, string> refFieldToAliasNameMapping)
        {
            if (refFieldToAliasNameMapping == null || !refFieldToAliasNameMapping.Any())
            {
                return;
            }

            foreach (KeyValuePair<IRefField, string> mapping in refFieldToAliasNameMapping)
            {
                if (mapping.Key.AllAvailableRecords != null && mapping.Key.AllAvailableRecords.Any())
                {
                    foreach (IRecord record in mapping.Key.AllAvailableRecords)
                    {
                        string aliasName = ConfigEditorUtility.GetAliasName(record);
                        string recordType = mapping.Key.CurReferSetType;
                        string setName = ConfigEditorUtility.GetRecSetName(record);

                        if (mapping.Value == aliasName && recordType == setName)
                        {
                            mapping.Key.Value = record.UUID;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the target directory when missing, then writes obj as tab-indented XML with the
        /// DataContractSerializer returned for its runtime type. obj must be non-null because
        /// GetType is called on it, and xmlFilePath must contain a directory part. XmlWriter.Create
        /// overwrites an existing file.
        /// </summary>
        public static void SerializeToXmlFile<T>(T obj, string xmlFilePath)
        {
            if (!Directory.Exists(Path.GetDirectoryName(xmlFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(xmlFilePath));
            }

            using (
                XmlWriter writer = XmlWriter.Create(
                    xmlFilePath,
                    new XmlWriterSettings() { Indent = true, IndentChars = "\t" }))
            {
                DataContractSerializer serializer = DtoSerializers.DataContractSerializer(obj.GetType(), null);
                serializer.WriteObject(writer, obj);
            }
        }

        /// <summary>
        /// Pairs each reference field from topRecord.ListAllReferFields with (its current referred
        /// set type, the alias of topRecord), then recurses into every record of every child rec
        /// set, where each child record supplies its own alias. MatchAllReferFields consumes these
        /// pairs to relink the fields by type and alias.
        /// </summary>
        public static List<KeyValuePair<IRefField, KeyValuePair<string, string>>> ListAllReferFields(IRecord topRecord)
        {
            List<KeyValuePair<IRefField, KeyValuePair<string, string>>> ret = new List<KeyValuePair<IRefField, KeyValuePair<string, string>>>();
            IList<IRefField> refFields = topRecord.ListAllReferFields();
            if (refFields.Any())
            {
                // One alias, that of topRecord, is shared by all of its reference fields at this
                // level.
                string aliasName = ConfigEditorUtility.GetAliasName(topRecord);
                foreach (IRefField refField in refFields)
                {
                    KeyValuePair<string, string> item =
                        new KeyValuePair<string, string>(refField.CurReferSetType, aliasName);
                    ret.Add(new KeyValuePair<IRefField, KeyValuePair<string, string>>(refField, item));
                }
            }

            foreach (INode child in topRecord.Children)
            {
                if (child is IRecSet)
                {
                    IRecSet recSet = child as IRecSet;
                    foreach (INode node in recSet.Children)
                    {
                        if (node is IRecord)
                        {
                            ret.AddRange(ConfigEditorUtility.ListAllReferFields(node as IRecord));
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Matches the reference values of all refer fields against the target record.
        /// </summary>
        /// <param name="referFields">The refer fields setType, ReferedName, OriginalValue.</param>
        /// <param name="targetRecord">The target record.</param>
        public static void MatchAllReferFields(List<KeyValuePair<IRefField, KeyValuePair<string, string>>> referFields, IRecord targetRecord)
        {
            // Each field is pointed at the record under targetRecord whose type and alias match
            // the stored pair, or reset when FindBLRecordByAliasName finds none. A null list does
            // nothing.
            if (referFields != null)
            {
                foreach (KeyValuePair<IRefField, KeyValuePair<string, string>> refFieldInfo in referFields)
                {
                    IRefField refField = refFieldInfo.Key;
                    string referedSetType = refFieldInfo.Value.Key;
                    string referedAliasName = refFieldInfo.Value.Value;

                    IRecord matchRecord = FindBLRecordByAliasName(targetRecord, referedSetType, referedAliasName);

                    // When the refered record cannot be matched, the field is reset.
                    if (matchRecord != null)
                    {
                        refField.Value = matchRecord.UUID;
                    }
                    else
                    {
                        refField.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// When the target's own type matches, the target is returned if its alias matches, and for
        /// non-embedded types even when the alias differs. Otherwise it searches the embedded rec
        /// sets of the wanted type under the target, recursing into their records, and returns the
        /// first match; no match gives null.
        /// </summary>
        public static IRecord FindBLRecordByAliasName(IRecord targetRecord, string matchRecType, string matchAliasName)
        {
            IRecord matchRecord = null;
            if (targetRecord.RecSet.Name == matchRecType)
            {
                string record = ConfigEditorUtility.GetAliasName(targetRecord);
                if (record == matchAliasName)
                {
                    matchRecord = targetRecord;
                }
                else if (!ConfigEditorUtility.IsBLEmbeddedRecord(matchRecType))
                {
                    matchRecord = targetRecord;
                }
            }
            else
            {
                // Each record found here re-enters this method, where the type now matches and
                // only the alias decides for embedded types.
                IList<IRecSet> tmpSets = EditorOperations.GetEmbeddedSetFromTopRecord(targetRecord, matchRecType);
                foreach (IRecSet tmpSet in tmpSets)
                {
                    foreach (INode record in tmpSet.Children)
                    {
                        if (record is IRecord)
                        {
                            matchRecord = ConfigEditorUtility.FindBLRecordByAliasName(record as IRecord, matchRecType, matchAliasName);
                            if (matchRecord != null)
                            {
                                // This break ends the inner loop; the check below ends the outer
                                // loop so later record sets cannot overwrite a match found here.
                                break;
                            }
                        }
                    }

                    if (matchRecord != null)
                    {
                        break;
                    }
                }
            }

            return matchRecord;
        }

        /// <summary>
        /// Gets the rootSet SetCategory
        /// Because for now selected config is modified in UI event such as OnExpaned, OnSelected, etc
        /// . ProjectBrowser.SetCurrentFocusConfiguration is not called yet.
        /// It has to pass uiNode and find selected configuration in its parent tree.
        /// </summary>
        /// <param name="uiNode">Any ui node</param>
        /// <returns>The hierarchical set tree only has this one child</returns>
        public static SetCategory GetRootSetCategory(ITreeNode uiNode)
        {
            // Returns null when no configuration lies above the node; otherwise the first root
            // category of that configuration, which may itself be null.
            SetCategory rootSetCategory = null;
            Configuration config = GetConfiguration(uiNode);

            if (config != null)
            {
                rootSetCategory = GetRootSetCategory(config);
            }

            return rootSetCategory;
        }

        /// <summary>
        /// Climbs Parent links until a Configuration is found, and a node without a Configuration
        /// ancestor gives null. uiNode itself must be non-null.
        /// </summary>
        public static Configuration GetConfiguration(ITreeNode uiNode)
        {
            Configuration config = null;

            if (uiNode is Configuration)
            {
                return uiNode as Configuration;
            }

            if (uiNode.Parent != null)
            {
                if (uiNode.Parent is Configuration)
                {
                    config = uiNode.Parent as Configuration;
                }
                else
                {
                    config = GetConfiguration(uiNode.Parent);
                }
            }

            return config;
        }

        /// <summary>
        /// Climbs the UI tree to the set held directly by a top category. A top category answers
        /// with its active set, which may be null, and a configuration answers with null. A set
        /// with no parent counts as top-level. Embedded categories, sets and fields defer to their
        /// parent, and any other node type, including null, gives null.
        /// </summary>
        public static Set GetTopLevelSet(this ITreeNode uiNode)
        {
            Set topLevelSet = null;

            if (uiNode is Configuration)
            {
                return topLevelSet;
            }

            if (uiNode is SetCategory && (uiNode as SetCategory).IsTopSet)
            {
                return (uiNode as SetCategory).ActiveSet;
            }

            if (uiNode is SetCategory)
            {
                topLevelSet = GetTopLevelSet(uiNode.Parent);
            }
            else if (uiNode is Set)
            {
                // && binds tighter than ||, so this reads as (the parent is a top category) or
                // (there is no parent).
                if (uiNode.Parent is SetCategory && (uiNode.Parent as SetCategory).IsTopSet
                    || uiNode.Parent == null /*for teleport operation*/)
                {
                    topLevelSet = uiNode as Set;
                }
                else
                {
                    topLevelSet = GetTopLevelSet(uiNode.Parent);
                }
            }
            else if (uiNode is FieldBase)
            {
                topLevelSet = GetTopLevelSet(uiNode.Parent);
            }

            return topLevelSet;
        }

        /// <summary>
        /// Same climb as GetTopLevelSet, but returns the top category itself, and a node with no
        /// top category above it gives null. Unlike GetTopLevelSet, uiNode must be non-null because
        /// Parent is read.
        /// </summary>
        public static SetCategory GetTopLevelSetCategory(ITreeNode uiNode)
        {
            SetCategory topLevelSetCategory = null;

            if (uiNode is Configuration)
            {
                return topLevelSetCategory;
            }

            if (uiNode is SetCategory && (uiNode as SetCategory).IsTopSet)
            {
                return uiNode as SetCategory;
            }

            if (uiNode.Parent != null)
            {
                if (uiNode.Parent is SetCategory && (uiNode.Parent as SetCategory).IsTopSet)
                {
                    topLevelSetCategory = uiNode.Parent as SetCategory;
                }
                else
                {
                    topLevelSetCategory = GetTopLevelSetCategory(uiNode.Parent);
                }
            }

            return topLevelSetCategory;
        }

        /// <summary>
        /// A field is tied out when the GUI path rules forbid displaying it or the rec set marks it
        /// as statically tiered out. For a force-load target type, extension fields listed for the
        /// host are checked under the host type name instead. A null rec set or a disposed document
        /// reports not tied out.
        /// </summary>
        public static bool IsFieldTiedOut(IRecSet recSet, string fieldName, string setCategoryName = null)
        {
            if ((recSet == null) || recSet.Document.IsDisposed)
            {
                return false;
            }

            if (string.IsNullOrEmpty(setCategoryName))
            {
                setCategoryName = recSet.Name;
            }

            if (ForceLoadSetMap.GetInstance().IsTargetSetType(setCategoryName))
            {
                ForceLoadSetTypeInfo typeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(setCategoryName);
                if (typeInfo != null && typeInfo.ExtensionFieldList != null && typeInfo.ExtensionFieldList.Contains(fieldName))
                {
                    setCategoryName = typeInfo.HostSetType;
                }
            }

            return !RfGuiPathHandler.IsFieldAllowDisplay(setCategoryName, fieldName)
                   || recSet.GetStaticTieredOutPropetyOfNode(setCategoryName, fieldName);
        }

        /// <summary>
        /// Gets the parent set.
        /// </summary>
        /// <param name="uiNode">The UI node.</param>
        /// <returns>Parent set if found, otherwise null.</returns>
        public static Set GetParentSet(ITreeNode uiNode)
        {
            // Nearest enclosing set, which for a set is the set itself: fields and embedded
            // categories climb, while a configuration, a top category or any other node type gives
            // null.
            Set parentSet = null;

            if (uiNode is Configuration
                || (uiNode is SetCategory && (uiNode as SetCategory).IsTopSet))
            {
                return parentSet;
            }

            if (uiNode is SetCategory)
            {
                parentSet = GetParentSet(uiNode.Parent);
            }
            else if (uiNode is Set)
            {
                parentSet = uiNode as Set;
            }
            else if (uiNode is FieldBase)
            {
                parentSet = GetParentSet(uiNode.Parent);
            }

            return parentSet;
        }

        /// <summary>
        /// Builds a filter only for the one PAC identifier tested below and only when the
        /// category's rec set has a weak-type field; null means no filtering. The valid weak types
        /// are computed once, when the filter is created, from the category's top record, and the
        /// returned delegate checks each candidate set against that fixed list.
        /// </summary>
        public static Func<Set, bool> SpecialFilterJugdement(IRecSet recset, SetCategory self)
        {
            // WeakType should be considered
            KeyValuePair<string, IList<string>> setTypeList;

            // only support PAC.CP200d
            if (RuntimeInfo.PACIdentifier == PACIdentifier.CP200D)
            {
                if (!string.IsNullOrEmpty(self.RecSet.WeakTypeFieldName))
                {
                    // With no top set the record passed on is null.
                    Set topset = GetTopLevelSet(self);
                    IRecord tmpRec = topset == null ? null : topset.BLRecord;
                    setTypeList = RadioFeatureOperationFactory.
                        GetWeakTypeListOperationInstance().GetTypesOfSetBaseOnDependRecord(self.BLDocument, tmpRec, self.RecSet);

                    Func<Set, bool> filter = new Func<Set, bool>(delegate (Set validRec)
                    {
                        return IsValidWeakTypeSet(validRec, setTypeList, self);
                    });
                    return filter;
                }
            }

            return null;
        }

        /// <summary>
        /// Null or empty input returns null without a server call; otherwise every record is
        /// fetched in one request.
        /// </summary>
        public static DBNode LoadSetsDbNode(IList<Guid> uuidList)
        {
            if (uuidList == null || !uuidList.Any())
            {
                return null;
            }

            return ServerAccessor.GetInstance(true).GetDBRecords(uuidList.ToList(), true);
        }

        /// <summary>
        /// Saves on a BackgroundWorker while a progress dialog is shown. The worker refreshes
        /// preload fields for a set, saves and clears the save data, then in finally raises the
        /// rate to 100 and signals the event. Errors surface through RunWorkerCompleted as
        /// notification dialogs, and in that case the method returns false.
        /// </summary>
        public static bool SaveSetOrSetCategory(ITreeNode uiTreeNode)
        {
            bool saveSuccess = false;
            IConfigEditorService ConfigEditorService = ConfigEditorServiceFactory.Instance;

            // Save data is generated on the calling thread before the worker starts; the worker
            // only saves and then clears it.
            ConfigEditorService.GenerateSaveData(uiTreeNode, false);

            using (AutoResetEvent resetEvent = new AutoResetEvent(false))
            {
                ProgressContext progressContext = new ProgressContext();
                progressContext.Title = Resources.RMC_Action_SaveSet;
                progressContext.IsShowProgressBar = false;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    try
                    {
                        progressContext.Rate = 40;

                        if (uiTreeNode is Set)
                        {
                            // For a set, preload fields are synced from the main fields before
                            // SaveChange runs.
                            NotifyPreloadFieldsRefresh(uiTreeNode as Set);
                        }

                        progressContext.Rate = 60;

                        ConfigEditorService.SaveChange(uiTreeNode);

                        progressContext.Rate = 70;

                        ConfigEditorService.ClearSaveData(uiTreeNode);

                        progressContext.Rate = 90;

                        saveSuccess = true;
                    }
                    finally
                    {
                        // Skipped when the user cancelled, so a cancelled save leaves the rate
                        // below 100 and the caller then waits on the event.
                        if ((progressContext != null) &&
                        (!progressContext.IsCancelled) && (progressContext.Rate < 100))
                        {
                            progressContext.Rate = 100;
                        }

                        resetEvent.Set();
                    }
                };
                bw.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e != null)
                    {
                        HandleSaveRunWorkerArgs(e);
                        // The worker is disposed only from the completed handler, after any error
                        // has been handled.
                        bw.Dispose();
                    }
                };
                bw.RunWorkerAsync();

                InteractionFactory.GetInstance().ShowProgressDialog(progressContext);

                // A rate below 100 means the worker has not reached its finally block or was
                // cancelled; WaitOne then blocks until finally calls Set, and returns at once if
                // Set already ran.
                if (progressContext.Rate < 100)
                {
                    resetEvent.WaitOne();
                }
            }

            return saveSuccess;
        }

        /// <summary>
        /// Acts only when there is an error and a WPF Application exists. Three specific server
        /// codes each show their own fixed message. Codes 1 and 2050 show the generic failure text
        /// plus the server message when it is not blank, or the ErrorId resource otherwise. Every
        /// other server code shows the generic text plus the ErrorId resource. Other exceptions
        /// show the generic text followed by the exception message. All dialogs are posted through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "ReviewedByTeam")]
        private static void HandleSaveRunWorkerArgs(RunWorkerCompletedEventArgs e)
        {
            IInteraction Interaction = InteractionFactory.GetInstance();

            if (e.Error != null && Application.Current != null)
            {
                Exception exception = e.Error;
                CommonException serverError = exception as CommonException;
                if (serverError != null)
                {
                    if (serverError.ErrorCode == 7500)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                        {
                            Interaction.ShowNotificationDialog(
                                            Resources.SERVER_CONFIGURATION_NAME_DUPLICATE,
                                            Resources.Validator_MessageBox_Caption);
                        });
                    }
                    else if (serverError.ErrorCode == 7503)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                        {
                            Interaction.ShowNotificationDialog(
                                            Resources.SERVER_CONFIGURATION_NOT_FOUND,
                                            Resources.Validator_MessageBox_Caption);
                        });
                    }
                    else if (serverError.ErrorCode == 7505)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                        {
                            Interaction.ShowNotificationDialog(
                                            Resources.SERVER_CONFIGURATION_SET_NAME_DUPLICATE,
                                            Resources.Validator_MessageBox_Caption);
                        });
                    }
                    else if (serverError.ErrorCode == 1 || serverError.ErrorCode == 2050)
                    {
                        if (!string.IsNullOrWhiteSpace(serverError.Message))
                        {
                            Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                            {
                                Interaction.ShowNotificationDialog(
                                ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.OperationFailed.ToString()) + " " + serverError.Message,
                                Resources.Validator_MessageBox_Caption);
                            });

                            return;
                        }
                        else
                        {
                            Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                            {
                                Interaction.ShowNotificationDialog(
                                ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.OperationFailed.ToString())
                                + "\r\n" + ResourcesWrapper.GetResourceValue(serverError.ErrorId),
                                Resources.Validator_MessageBox_Caption);
                            });
                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                        {
                            Interaction.ShowNotificationDialog(
                            ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.OperationFailed.ToString())
                            + "\r\n" + ResourcesWrapper.GetResourceValue(serverError.ErrorId),
                            Resources.Validator_MessageBox_Caption);
                        });
                    }
                }
                else
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)delegate ()
                    {
                        Interaction.ShowNotificationDialog(
                        ResourceHelper.GetCommonErrorMessageByID(CommonErrorCode.OperationFailed.ToString())
                        + " " + e.Error.Message,
                        Resources.Validator_MessageBox_Caption);
                    });
                }
            }
        }

        /// <summary>
        /// Initialize the added import set name.
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="sets">The All sets.</param>
        /// <returns>Return the new file name.</returns>
        public static string InitImportedSetName(string fileName,
            ObservableCollection<Set> sets)
        {
            // Makes an imported set name unique by appending " (n)" when the exact name is already
            // taken. n starts at 2 and counts up through consecutive suffixes already in use,
            // stopping at the first gap. Example: "Plan", "Plan (2)", "Plan (3)" and "Plan (5)"
            // give [2, 3, 5], so n becomes 4 and the result is "Plan (4)". Without an exact "Plan"
            // the name comes back unchanged, and a "(1)" suffix is ignored.
            const int tmpValue = 2;

            int index = tmpValue;
            bool isSame = false;
            List<int> lstIndex = new List<int>();
            foreach (Set set in sets)
            {
                if (set.Name.Equals(fileName))
                {
                    isSame = true;
                }
                else if (set.Name.Length > fileName.Length
                    && set.Name.StartsWith(fileName, StringComparison.Ordinal))
                {
                    // Skips the one character after the base name, the space in "Plan (2)", and
                    // keeps the rest for the "(n)" test.
                    string realIndx = set.Name.Substring(fileName.Length + 1);
                    if (Regex.IsMatch(realIndx, @"\(\d+\)"))
                    {
                        realIndx = realIndx.Substring(1, realIndx.Length - 2);
                        int result;
                        if (int.TryParse(realIndx, out result) && (result != 1))
                        {
                            lstIndex.Add(result);
                        }
                    }
                }
            }

            if (isSame)
            {
                lstIndex.Sort();
                foreach (int item in lstIndex)
                {
                    if (item != index)
                    {
                        break;
                    }

                    index++;
                }

                fileName += string.Format(CultureInfo.CurrentCulture, " ({0})", index);
            }

            return fileName;
        }

        /// <summary>
        /// Collect changed data and call service SaveConfiguration method.
        /// </summary>
        /// <param name="setCategory">The modified data.</param>
        public static void SaveConfiguration(SetCategory setCategory)
        {
            // Copies the root set's name and comment to the configuration, saves the category,
            // then notifies listeners with the category's active set, its parent set for an
            // embedded category, or its first set. An empty top category with no active set
            // notifies nobody.
            Configuration config = GetConfiguration(setCategory);
            SyncRootSetToConfiguration(config);

            SaveSetOrSetCategory(setCategory);
            if (setCategory.ActiveSet != null)
            {
                SetEditorUpdateNotifier.OnSavedSet(setCategory.ActiveSet);
            }
            else if (!setCategory.IsTopSet)
            {
                SetEditorUpdateNotifier.OnSavedSet(setCategory.ParentSet);
            }
            else if (setCategory.Sets.Any())
            {
                SetEditorUpdateNotifier.OnSavedSet(setCategory.Sets[0]);
            }
        }

        /// <summary>
        /// Creates a new document holding one new top record of the set type, marks it modified,
        /// builds the teleport UI set from it and names that set from the first record's SetName.
        /// </summary>
        public static Set AddOneSetInTeleportMode(string setName, PACType pac)
        {
            IBLDocument doc = EditorOperations.NewOneTopRecordInSetMode(setName, pac);
            doc.SetModifyFlag();

            Set telePortSet = ConfigModelBuilder.BuildTelePortSet(doc);

            IRecord record = GetTelePortTopRecord(doc);

            telePortSet.Name = record.RecSet[0][ConfigEditorConst.SetName].StrValue();
            return telePortSet;
        }

        /// <summary>
        /// First root category whose capacity is one, and its first set. It throws
        /// InvalidOperationException when there is no such category, unlike GetRootSetCategory,
        /// which returns null.
        /// </summary>
        public static Set GetRootSet(Configuration config)
        {
            return config.TopSetCategories.Where(rc => rc.IsRoot && rc.MaxCapacity == 1).First().Sets[0];
        }

        public static SetCategory GetRootSetCategory(Configuration config)
        {
            return config.TopSetCategories.Where(rc => rc.IsRoot).FirstOrDefault();
        }

        public static SetCategory GetFirstNormalSetCategory(Configuration config)
        {
            return config.TopSetCategories.Where(rc => !rc.IsFake).FirstOrDefault();
        }

        /// <summary>
        /// Hooks every field's value-changed handler to SetEditorUpdateNotifier.OnChangedOfField
        /// and disables display for fields listed in the set's not-allowed table. Only a key's
        /// presence matters, not its bool value, and unlisted fields keep their current
        /// IsDisplayAllowed.
        /// </summary>
        internal static void SetFieldsProperties(FieldCollection fields, string setName)
        {
            Dictionary<string, bool> fieldNotAllowDisplay = RfGuiPathHandler.GetFieldNotAllowDisplayTbl(setName);
            foreach (FieldBase field in fields)
            {
                field.FieldValueChangedHandler = SetEditorUpdateNotifier.OnChangedOfField;
                if (fieldNotAllowDisplay.ContainsKey(field.Name))
                {
                    field.IsDisplayAllowed = false;
                }
            }
        }

        /// <summary>
        /// Any failure in the lookup, including an unmapped PAC, yields an empty string;
        /// IsTopSetForceLoadType treats that as not force-load.
        /// </summary>
        internal static string GetTopSetTypeName(string setTypeName)
        {
            string result = string.Empty;
            try
            {
                result = EditorOperations.GetTopSetName(CurPacType, setTypeName);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Same pattern for the parent set type, giving an empty string on any failure;
        /// GetParentSetTypeByEmbeddedSetName passes that result on.
        /// </summary>
        internal static string GetParentSetTypeName(string setTypeName)
        {
            string result = string.Empty;
            try
            {
                result = EditorOperations.GetParentSetName(CurPacType, setTypeName);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Loads the set library assembly, the lite one when RuntimeInfo.CPSLite is set, and opens
        /// the embedded resource named "&lt;assembly&gt;.&lt;fileName&gt;".
        /// GetManifestResourceStream returns null when no such resource exists, and the caller owns
        /// the returned stream.
        /// </summary>
        internal static Stream GetRadioFeatureMetaData(string fileName)
        {
            string libName = RuntimeInfo.CPSLite ? "Pritatro.CommonCPS.RadioManagement.SetLibraryLite" : "Pritatro.CommonCPS.RadioManagement.SetLibrary";
            Assembly resourceAssembly = Assembly.Load(libName);
            Stream stream = resourceAssembly.GetManifestResourceStream(libName + "." + fileName);
            return stream;
        }

        /// <summary>
        /// Gets the name of the set. At present, get the system defined name.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns>Get the name of the set.</returns>
        internal static string GetSetName(IRecord record)
        {
            return record.GetField(ConfigEditorConst.SetName).StrValue();
        }

        /// <summary>
        /// Get top record uuid and force load record uuid list.
        /// </summary>
        /// <param name="dbnode">After get data as record from server.</param>
        /// <returns>A record uuid list contains top record uuid and force load record uuid.</returns>
        internal static List<Guid> GetTopRecordUuidAndForceLoadRecordUuidLst(DBNode dbnode)
        {
            // Two passes: first the UUID of every direct Record child in order, then, for each of
            // those records, the UUIDs of the records inside its force-load RefSet children.
            // Example: top records R1 and R2, where R1 has a force-load set holding F1, give [R1,
            // R2, F1]. Only that one level of force-load nesting is read.
            List<Guid> result = new List<Guid>();
            List<Record> lst = new List<Record>();
            foreach (DBNode item in dbnode.ChildNodesList)
            {
                if (item is Record)
                {
                    lst.Add(item as Record);
                    result.Add(new Guid((item as Record).UUID));
                }
            }

            foreach (Record record in lst)
            {
                foreach (DBNode node in ((DBNode)record).ChildNodesList)
                {
                    if (node is RefSet && (node as RefSet).IsForceLoadSet)
                    {
                        foreach (DBNode node2 in node.ChildNodesList)
                        {
                            if ((node2 is Record))
                            {
                                result.Add(new Guid((node2 as Record).UUID));
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the tree under a new root: a DBNode holds one new Record with a fresh random
        /// UUID. That record's children are the force-load nodes returned by
        /// SpliceForceLoadDBNodeIntoTopNode, followed by a RefSet named like topDbNode that holds
        /// topDbNode's children. The same node objects are linked in, and nothing is deep-copied.
        /// </summary>
        internal static DBNode MergeForceloadDBNodeIntoRootDBNode(DBNode topDbNode)
        {
            List<DBNode> topFroceloadChildDBNodes =
                DBNode_Utility.SpliceForceLoadDBNodeIntoTopNode(topDbNode, true);

            DBNode newTopDbNode = new DBNode
            {
                ChildNodesList = new List<DBNode>()
            };

            Record topRecord = new Record
            {
                UUID = Guid.NewGuid().ToString()
            };
            newTopDbNode.ChildNodesList.Add(topRecord);
            foreach (DBNode node in topFroceloadChildDBNodes)
            {
                // ChildNodesList[0] is the new top record, so the force-load nodes are added
                // before the RefSet wrapping the original children.
                newTopDbNode.ChildNodesList[0].AddChild(node);
            }

            RefSet orgRecSet = new RefSet
            {
                ChildNodesList = new List<DBNode>(),
                Name = topDbNode.Name
            };
            orgRecSet.ChildNodesList.AddRange(topDbNode.ChildNodesList);
            newTopDbNode.ChildNodesList[0].AddChild(orgRecSet);
            return newTopDbNode;
        }

        /// <summary>
        /// Clears the value(in Db) which send save to server to avoid user not care.
        /// </summary>
        /// <param name="node">The node.</param>
        internal static void ClearTTSCommandValue(DBNode node)
        {
            // Looks only among the children of the node's first child. SingleOrDefault throws
            // InvalidOperationException if more than one child has the ZoneAnnouncementVC name,
            // and when none does the node is left untouched.
            Field field = node.ChildNodesList[0].ChildNodesList.SingleOrDefault(n => n.Name == ConfigEditorConst.ZoneAnnouncementVC) as Field;
            if (field != null)
            {
                field.Value = string.Empty;
            }
        }

        /// <summary>
        /// True when climbing from the set returns the set itself, that is when its parent is a top
        /// category or it has no parent.
        /// </summary>
        internal static bool IsTopLevel(this Set set)
        {
            return GetTopLevelSet(set) == set;
        }

        internal static bool RemoveSet(IRecSet recSet, string setUuid)
        {
            return RemoveSets(recSet, new List<string>() { setUuid });
        }

        internal static bool RemoveSets(IRecSet recSet, List<string> setUuids)
        {
            // Deletes the records only when CanDeleteRecords allows the whole batch. Before the
            // delete it gathers the global pool rec sets the records reference, while the records
            // can still be found in recSet; after the delete each such pool is pruned of records
            // no longer used. Returns false without changes when deletion is not allowed.
            if (EditorOperations.CanDeleteRecords(recSet, setUuids))
            {
                List<IRecSet> affactedRecSets = new List<IRecSet>();
                foreach (string setUuid in setUuids)
                {
                    // A UUID not in recSet gives null, for which GetReferencedGlobalSet returns an
                    // empty list.
                    IRecord blRecord = recSet.FirstOrDefault(record => record.UUID == setUuid);
                    IList<IRecSet> referedGlobalSet = ConfigEditorUtility.GetReferencedGlobalSet(blRecord);
                    foreach (IRecSet tmpRecSet in referedGlobalSet)
                    {
                        // Pools are kept distinct by name, so several references to one pool prune
                        // it only once.
                        IRecSet tmpRecSetInAddedRecSets = affactedRecSets.Where(rc => rc.Name == tmpRecSet.Name).FirstOrDefault();
                        if (tmpRecSetInAddedRecSets == null)
                        {
                            affactedRecSets.Add(tmpRecSet);
                        }
                    }
                }

                EditorOperations.DeleteRecords(recSet, setUuids);

                foreach (IRecSet recset in affactedRecSets)
                {
                    if (recset != null)
                    {
                        EditorOperations.DeleteUnUsedGlobalRecords(recset);
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        internal static bool ForceRemoveSet(IRecSet recSet, string setUuid)
        {
            return ForceRemoveSets(recSet, new List<string>() { setUuid });
        }

        /// <summary>
        /// Same steps as RemoveSets without the CanDeleteRecords check, so it always deletes and
        /// always returns true.
        /// </summary>
        internal static bool ForceRemoveSets(IRecSet recSet, List<string> setUuids)
        {
            List<IRecSet> affactedRecSets = new List<IRecSet>();
            foreach (string setUuid in setUuids)
            {
                IRecord blRecord = recSet.FirstOrDefault(record => record.UUID == setUuid);
                IList<IRecSet> referedGlobalSet = ConfigEditorUtility.GetReferencedGlobalSet(blRecord);
                foreach (IRecSet tmpRecSet in referedGlobalSet)
                {
                    IRecSet tmpRecSetInAddedRecSets = affactedRecSets.Where(rc => rc.Name == tmpRecSet.Name).FirstOrDefault();
                    if (tmpRecSetInAddedRecSets == null)
                    {
                        affactedRecSets.Add(tmpRecSet);
                    }
                }
            }

            EditorOperations.DeleteRecords(recSet, setUuids);
            foreach (IRecSet recset in affactedRecSets)
            {
                if (recset != null)
                {
                    EditorOperations.DeleteUnUsedGlobalRecords(recset);
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether need to copy force load set for the record.
        /// </summary>
        /// <param name="blRecord">The BL record.</param>
        /// <returns>True if needed, otherwise false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "ReviewedByTeam")]
        internal static bool IsNeedCopyForceLoadSet(IRecord blRecord)
        {
            // True when the record has at least one deep force-load record and its own rec set
            // type is registered as a force-load host or host top type. The test inside the loop
            // reads only blRecord's rec set, so an empty list of force-load records gives false.
            bool isCopyForeceLoad = false;
            List<IRecord> records = EditorOperations.DeepGetForceLoadRecords(blRecord);

            foreach (IRecord record in records)
            {
                string recSetName = ((INode)blRecord.RecSet).Name;
                bool isHostTopSetType = ForceLoadSetMap.GetInstance().IsHostTopSetType(recSetName, true);
                bool isHostSetType = ForceLoadSetMap.GetInstance().IsHostSetType(recSetName, true);
                if (isHostTopSetType || isHostSetType)
                {
                    isCopyForeceLoad = true;
                    break;
                }
            }

            return isCopyForeceLoad;
        }

        /// <summary>
        /// Generates the error information.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <param name="rowThresholdNum">The row threshold number.</param>
        /// <returns>Generage error info as string.</returns>
        internal static string GenerateErrorInfo(List<CPSMessage> errors, int rowThresholdNum = 999)
        {
            // Formats up to rowThresholdNum errors, one per line as "\r\n<gui path> [<message>]",
            // filling the PAC resource template with the error's parameters when there are any.
            // Further errors are replaced by one "\r\n..." line. Example: a threshold of 2 with
            // three errors gives two lines followed by "...". Null or empty input returns an empty
            // string.
            string errorInfo = string.Empty;

            int i = 0;
            if (errors != null && errors.Any())
            {
                foreach (CPSMessage err in errors)
                {
                    if (i < rowThresholdNum)
                    {
                        // Fill param to Gui path info in intent to review and modify error
                        RfGuiPath path = RfGuiPathHandler.GetGuiPath(err.Item);
                        string errContent = string.Empty;
                        if (err.parameters != null && err.parameters.Any())
                        {
                            string tempContent = PacResourceFactory.Instance().
                                GetStringByErrorAndResourceID(err.MsgCode.ToString());
                            errContent = string.Format(System.Globalization.CultureInfo.CurrentCulture, tempContent, err.parameters);
                        }
                        else
                        {
                            errContent = PacResourceFactory.Instance().
                                GetStringByErrorAndResourceID(err.MsgCode.ToString());
                        }

                        errorInfo += string.Format(CultureInfo.CurrentCulture, "\r\n{0} [{1}]", path.Path, errContent);
                    }
                    else
                    {
                        errorInfo += "\r\n...";
                        break;
                    }

                    ++i;
                }
            }

            return errorInfo;
        }

        internal static bool CanAddSetForMaxPoolNumber(IRecSet recset, int targetCount, out List<CPSMessage> exceptions)
        {
            return EditorOperations.CanAddEnhance(recset, targetCount, out exceptions);
        }

        /// <summary>
        /// The deep force-load flag comes from IsNeedCopyForceLoadSet, the same flag
        /// AddLocalSetCopies uses for the copy itself.
        /// </summary>
        internal static bool CanAddLocalSetCopies(IRecord blRecord)
        {
            bool isDeepForceload = IsNeedCopyForceLoadSet(blRecord);
            return EditorOperations.CanMakeCopyAndAppendSet(blRecord, isDeepForceload);
        }

        internal static bool CanAddLocalSetCopiesForMaxPoolNumber(IRecord blRecord, int targetCount, out List<CPSMessage> exceptions)
        {
            bool isDeepForceload = IsNeedCopyForceLoadSet(blRecord);
            return EditorOperations.CanMakeCopySetEnhance(blRecord, targetCount, isDeepForceload, out exceptions);
        }

        internal static List<KeyValuePair<IRecord, IRecord>> AddLocalSetCopies(
            IRecord blRecord,
            int taregetCount,
            bool isNeedForceloadMap,
            out int addNewSetCopies)
        {
            // Copies the record taregetCount times when the editor operations allow it, marks the
            // document modified, names the new records and reports through addNewSetCopies how
            // many copies were added. When copying is not allowed, it returns an empty list and
            // zero.
            addNewSetCopies = 0;
            List<KeyValuePair<IRecord, IRecord>> retAddListPair = new List<KeyValuePair<IRecord, IRecord>>();
            bool isDeepForceload = IsNeedCopyForceLoadSet(blRecord);
            if (EditorOperations.CanMakeCopyAndAppendSet(blRecord, isDeepForceload))
            {
                blRecord.Document.SetModifyFlag();

                retAddListPair = EditorOperations.MakeCopyMultipleNonShareableTopSetAndMultipleEmbeddedSet(blRecord, taregetCount, isDeepForceload, isNeedForceloadMap);
                addNewSetCopies = AddLocalSetCopiesInitializeSetName(blRecord, isNeedForceloadMap, addNewSetCopies, retAddListPair);
            }

            return retAddListPair;
        }

        private static int AddLocalSetCopiesInitializeSetName(
                                IRecord blRecord,
                                bool isNeedForceloadMap,
                                int addNewSetCopies,
                                List<KeyValuePair<IRecord, IRecord>> newCopidRecordKeyValuePairList)
        {
            // Names every copied record, including the second record of each pair when present, in
            // one InitAddedSetName call. The count is all pairs when force-load mapping was
            // requested, otherwise only pairs whose key record has blRecord's type. Example: pairs
            // for C1, C2 and an embedded E1 count as 2 without mapping. A null list returns the
            // incoming value unchanged.
            if (newCopidRecordKeyValuePairList != null)
            {
                if (newCopidRecordKeyValuePairList.Any())
                {
                    List<IRecord> copiedRecords = new List<IRecord>();
                    foreach (var item in newCopidRecordKeyValuePairList)
                    {
                        copiedRecords.Add(item.Key);
                        if (item.Value != null)
                        {
                            copiedRecords.Add(item.Value);
                        }
                    }

                    ConfigEditorUtility.InitAddedSetName(copiedRecords);
                }

                if (isNeedForceloadMap)
                {
                    addNewSetCopies = newCopidRecordKeyValuePairList.Count;
                }
                else
                {
                    var pairList = newCopidRecordKeyValuePairList.FindAll(x => ((INode)x.Key.RecSet).Name == ((INode)blRecord.RecSet).Name);
                    addNewSetCopies = pairList.Count;
                }
            }

            return addNewSetCopies;
        }

        /// <summary>
        /// Copy unshareble setCategory from another with new name.
        /// In reduce shareable set mode, change Copy as new set + assign the only shared set.
        /// </summary>
        /// <param name="setCategory">The setCategory this set belongs to.</param>
        /// <param name="set">Set to be copy.</param>
        /// <param name="newSetName">New set name.</param>
        /// <param name="copyOption">CopySetOptions</param>
        /// <param name="isUserCancel">Whether cancel on confirm impact summary</param>
        /// <returns>The result of the copy operation.</returns>
        internal static SaveAsResult CopyShareableTopSet(SetCategory setCategory, Set set, string newSetName, CopyAndAssignSetOption copyOption, out bool isUserCancel)
        {
            // Maps the UI copy option to the server CopySetOptions, runs the checks that option
            // needs, then asks the server to copy the set under the trimmed new name. A declined
            // dialog returns IsSuccess false with isUserCancel true, and capacity failures throw
            // LegacyCommonException. The configuration's UUID and timestamp go with the request
            // when its BL document has a current configuration.
            isUserCancel = false;

            SaveAsResult result = new SaveAsResult();

            // Leading and trailing spaces of the new name never reach the server.
            newSetName = newSetName.Trim();

            Configuration configuration = ConfigEditorUtility.GetConfiguration(set);

            RecordSummary docSummary = null;
            if (configuration != null && configuration.BLDocument != null && configuration.BLDocument.CurConfiguration != null)
            {
                docSummary = new RecordSummary()
                {
                    UUID = configuration.BLDocument.CurConfiguration.UUID,
                    Timestamp = configuration.BLDocument.CurConfiguration.Timestamp
                };
            }

            // CopyAsNewSet needs no checks, and this default also covers any option value not
            // listed below.
            CopySetOptions copyOptions = CopySetOptions.CopyAsNew;
            switch (copyOption)
            {
                case CopyAndAssignSetOption.CopyAsNewSet:
                    copyOptions = CopySetOptions.CopyAsNew;
                    break;
                case CopyAndAssignSetOption.UpdateToSharedSet:
                    copyOptions = CopySetOptions.UpdateToShared;

                    // Update-to-shared needs room for a new set or a single-instance category; a
                    // full single-instance category first asks whether to replace the existing
                    // set.
                    bool allowToCreatenew = ConfigEditorServiceFactory.Instance.CanAddOneSet(setCategory, null);
                    bool shareable = IsSetCategorySingleInstance(setCategory);
                    if (!allowToCreatenew && !shareable)
                    {
                        throw new LegacyCommonException(Resources.RMC_SetSaveAs_MaxSetCountReached);
                    }

                    if (IsSetCategorySingleInstanceAndReachedMaxNum(setCategory))
                    {
                        bool isSure = InteractionFactory.GetInstance().ShowReplaceSetWhenAddConfirmationDialog();
                        if (!isSure)
                        {
                            isUserCancel = true;
                            result.IsSuccess = false;
                            return result;
                        }
                    }

                    break;
                case CopyAndAssignSetOption.CopyAsNewSetAnddAssign:
                    copyOptions = CopySetOptions.CopyAndAssign;

                    if (IsSetCategorySingleInstanceAndReachedMaxNum(setCategory))
                    {
                        bool isSure = InteractionFactory.GetInstance().ShowReplaceSetWhenAddConfirmationDialog();
                        if (!isSure)
                        {
                            isUserCancel = true;
                            result.IsSuccess = false;
                            return result;
                        }
                    }

                    // Copy-and-assign confirms the impact on other configurations after the
                    // replace question and before the capacity check; declining also clears
                    // Summaries.
                    bool condiConfimImactsSucess = ConfirmSaveSetImpactedConfigurations(set);
                    if (!condiConfimImactsSucess)
                    {
                        isUserCancel = true;
                        result.IsSuccess = false;
                        result.Summaries = null;
                        return result;
                    }

                    bool allowTocreatenew = ConfigEditorServiceFactory.Instance.CanAddOneSet(setCategory, null);
                    bool isShareable = IsSetCategorySingleInstance(setCategory);
                    if (!allowTocreatenew && !isShareable)
                    {
                        throw new LegacyCommonException(Resources.RMC_SetSaveAs_MaxSetCountReached);
                    }

                    break;
            }

            // The per-product-family maximum counts for the set type are sent with the copy
            // request.
            IList<KeyValuePair<ProductFamily, int>> setNoMvoMaxNumber = ConfigEditorUtility.GetSetNoMvoMaxNumber(set.SetType);

            result = ServerAccessor.GetInstance(true).CopySet(
                    new Guid(set.ID.ToString()),
                    copyOptions,
                    setNoMvoMaxNumber,
                    null,
                    ConfigEditorUtility.IsNeedSync(set),
                    docSummary,
                    newSetName,
                    new HashSet<string>());

            return result;
        }

        /// <summary>
        /// Looks the UUID up in the top rec set of the given type: the configuration-mode layout in
        /// config mode, or the root's children in set mode; any other mode gives false. id must
        /// have a value and the rec set must exist.
        /// </summary>
        internal static bool SetInDocumentAlready(IBLDocument document, string setType, Guid? id)
        {
            if (document.DocMode == DocMode.ConfigMode)
            {
                IRecSet recSet = GetConfigurationTopRecSet(document, setType);
                return recSet.FirstOrDefault(rc => rc.UUID == id.Value.ToString()) != null;
            }
            else if (document.DocMode == DocMode.SetMode)
            {
                IRecSet recSet = GetTelePortTopRecSet(document, setType);
                return recSet.FirstOrDefault(rc => rc.UUID == id.Value.ToString()) != null;
            }

            return false;
        }

        /// <summary>
        /// The record is first brought in from the server pool DB node, then its UUID is assigned
        /// to the field.
        /// </summary>
        internal static void SelectedRefRecord(IRefField refField, string recordUuid, DBNode dbNode)
        {
            EditorOperations.SelectRefRecordFromServerPool(refField, dbNode);
            refField.Value = recordUuid;
        }

        internal static void RemoveUnUsedGlobalRecords(IRefField refField)
        {
            IRecSet refPoolRecSet = refField.GetRecSetByAbsOrRelPath(refField.RecSetPath);

            EditorOperations.DeleteUnUsedGlobalRecords(refPoolRecSet);
        }

        /// <summary>
        /// Only top-level records are passed on, and nothing is called when none are given.
        /// </summary>
        internal static void ResetValueUnknownReferFields(IList<IRecord> recordList)
        {
            IList<IRecord> list = new List<IRecord>();
            foreach (IRecord r in recordList)
            {
                if (ConfigEditorUtility.IsBLTopRecord(r))
                {
                    list.Add(r);
                }
            }

            if (list.Any())
            {
                EditorOperations.ResetValueUnknownReferFields(list);
            }
        }

        /// <summary>
        /// Splits the request into batches of 1000 UUIDs per server call and concatenates the
        /// results; for example, 2500 UUIDs make calls of 1000, 1000 and 500. An empty list makes
        /// no call, and source is reassigned, not mutated, so the caller's list keeps its items.
        /// </summary>
        internal static List<OptionsCollection> GetOptionCollectionByRecordUuids(List<Guid> source)
        {
            // 1000 is the maximum, over this value will cause exception from server
            List<OptionsCollection> oplist = new List<OptionsCollection>();
            while (source.Any())
            {
                List<Guid> ids = source.Take(1000).ToList();
                oplist.AddRange(ServerAccessor.GetInstance(true).ListOptionDataById(ids).Values);
                source = source.Skip(1000).ToList();
            }

            return oplist;
        }

        internal static DBNode LoadSetDbNode(Set x)
        {
            return LoadSetDbNode(x.ID.Value);
        }

        /// <summary>
        /// A missing node or child list becomes a lookup-failure exception instead of a null
        /// result.
        /// </summary>
        internal static DBNode LoadSetDbNode(Guid id)
        {
            var node = ServerAccessor.GetInstance(true).GetDBRecord(id, true);
            if (node == null || node.ChildNodesList == null)
            {
                throw new LegacyCommonException(CommonErrorCode.NdsIDLookupFailure, "failed load the set fields");
            }

            return node;
        }

        internal static DBNode LoadSetsDbNode(IList<Set> sets)
        {
            IList<Guid> setIDs = new List<Guid>();
            foreach (Set set in sets)
            {
                setIDs.Add(set.ID.Value);
            }

            return LoadSetsDbNode(setIDs);
        }

        /// <summary>
        /// Load dependent set for specific set.
        /// </summary>
        /// <param name="doc">BLDocument where set is in.</param>
        /// <param name="set">Set to to check related sets.</param>
        internal static void LoadDependentSet(IBLDocument doc, Set set)
        {
            // Loads the set itself from the server into the set-mode document, then pulls in its
            // dependent sets transitively through the DBNode overload.
            DBNode node = LoadSetDbNode(set);
            EditorOperations.LoadDepSetUponSetMode(doc, node);
            LoadDependentSet(doc, node);
        }

        /// <summary>
        /// Each round asks which sets the last loaded node depends on, loads them as one batch and
        /// recurses on that batch. The recursion ends when GetDependentSetList returns null or an
        /// empty list.
        /// </summary>
        internal static void LoadDependentSet(IBLDocument doc, DBNode dbNode)
        {
            IList<Guid> depSetList = EditorOperations.GetDependentSetList(CurPacType, dbNode);
            if (depSetList != null && depSetList.Any())
            {
                DBNode dependNode = LoadSetsDbNode(depSetList);
                EditorOperations.LoadDepSetUponSetMode(doc, dependNode);
                ConfigEditorUtility.LoadDependentSet(doc, dependNode);
            }
        }

        /// <summary>
        /// In config mode the top rec sets sit three levels down (root, first child, first child);
        /// the first one with the given name is returned, or null.
        /// </summary>
        internal static IRecSet GetConfigurationTopRecSet(IBLDocument doc, string setType)
        {
            INode[] lstTopNode = GetConfigModeBLTopNodes(doc);
            IRecSet recSet = lstTopNode.Where(rc => rc.Name == setType).FirstOrDefault() as IRecSet;
            return recSet;
        }

        public static IRecord GetConfigModeRadioNode(IBLDocument doc)
        {
            return doc.CurRadio;
        }

        internal static IRecSet GetTelePortTopRecSet(IBLDocument doc, string setType)
        {
            IRecSet recSet = (((INode)doc.Root).Children.Where(rc => rc.Name == setType).FirstOrDefault()) as IRecSet;
            return recSet;
        }

        internal static IRecord GetTelePortTopRecord(IBLDocument doc)
        {
            // In set mode the root's first child is the top rec set, and it must hold at least one
            // record.
            IRecSet recSet = ((INode)doc.Root).Children[0] as IRecSet;

            // teleport will only get first record
            IRecord record = recSet[0];

            return record;
        }

        internal static List<IRecord> GetTelePortTopRecords(IBLDocument doc)
        {
            List<IRecord> records = new List<IRecord>();

            IRecSet recSet = ((INode)doc.Root).Children[0] as IRecSet;

            foreach (INode node in recSet.Children)
            {
                if (node is IRecord)
                {
                    records.Add(node as IRecord);
                }
            }

            return records;
        }

        internal static INode[] GetConfigModeBLTopNodes(IBLDocument doc)
        {
            return doc.Root.Children[0].Children[0].Children;
        }

        internal static bool InTheTopLevel(IRecSet recSet)
        {
            return !ConfigEditorUtility.IsBLEmbeddedRecSet(recSet);
        }

        /// <summary>
        /// Builds a detached SetNormal, with no summary and no BL record, from the record's
        /// SetName, comment, last-modified date and parent rec set name. record.UUID must parse as
        /// a GUID.
        /// </summary>
        internal static Set ConvertToSet(IRecord record)
        {
            Set set = new SetNormal(null)
            {
                Name = record[ConfigEditorConst.SetName].StrValue(),
                ID = new Guid(record.UUID),
                Comments = record[ConfigEditorConst.SetComment].StrValue(),
                Date = record[ConfigEditorConst.SetLastModifiedDate].StrValue(),
                SetType = ((INode)record).Parent.Name
            };

            return set;
        }

        /// <summary>
        /// Keeps the BL record on the set, so later lookups such as GetTargetSet read fields in
        /// memory instead of asking the server; the summary carries UUID, type and alias.
        /// </summary>
        internal static Set ConvertToSetWithBLRecord(IRecord record)
        {
            RecordSummary summary = new RecordSummary()
            {
                UUID = record.UUID,
                RecordType = ((INode)record).Parent.Name,
                SetName = record.Alias
            };
            Set set = new SetNormal(summary);
            set.BLRecord = record;

            return set;
        }

        /// <summary>
        /// Applies only when the valid-type list is keyed by the category's weak-type field; then
        /// the candidate's weak-type preload value must be in the list, and any other key lets
        /// every set through. The candidate must have that preload field as a DbNodeWrapperField.
        /// </summary>
        internal static bool IsValidWeakTypeSet(Set set, KeyValuePair<string, IList<string>> validTypes, SetCategory self)
        {
            if (!string.IsNullOrEmpty(self.RecSet.WeakTypeFieldName) && validTypes.Key == self.RecSet.WeakTypeFieldName)
            {
                string weakType = (set.PreloadFields[self.RecSet.WeakTypeFieldName] as DbNodeWrapperField).BLValue;

                return validTypes.Value.Contains(weakType);
            }

            return true;
        }

        /// <summary>
        /// Follows the chain from the summary's set. On success the matched set's preload fields
        /// are filled from the server; on failure a blank set named SetMiss is used. Either way ID
        /// and SetType are then overwritten with the original summary's, so the result is keyed as
        /// the original set while showing the matched set's data.
        /// </summary>
        internal static Set BuildAvailableSetInfor(RecordSummary setSummary, List<string> nextReferFieldChain)
        {
            Set matchSet = GetTargetSet(ToUiModel(setSummary), nextReferFieldChain.ToList());

            Set uiModel;

            if (matchSet == null)
            {
                uiModel = new Set((RecordSummary)null);
                uiModel.Name = ConfigEditorConst.SetMiss;
            }
            else
            {
                uiModel = matchSet;
            }

            if (uiModel.ID.HasValue && !string.IsNullOrEmpty(uiModel.SetType))
            {
                ConfigModelBuilder.InitTelePortPreloadFieldsBuilder(uiModel, uiModel.ID.Value, uiModel.SetType, null, null);
            }

            uiModel.ID = new Guid(setSummary.UUID);
            uiModel.SetType = setSummary.RecordType;

            return uiModel;
        }

        /// <summary>
        /// Fetches one field of the set from the server and uses its value as the display name; the
        /// server must return at least one field.
        /// </summary>
        internal static Set BuildAvailableSetInfor(RecordSummary setSummary, string fieldName)
        {
            Set uiModel;
            List<KeyValuePair<string, bool>> list = new List<KeyValuePair<string, bool>>()
            {
                new KeyValuePair<string, bool>(fieldName, false)
            };

            KeyValuePair<RecordSummary, List<Field>> fieldKeyValue = ServerAccessor.GetInstance(true).GetDBRecordFieldsByUuid(new Guid(setSummary.UUID), list);
            // Only the first returned field's value is used.
            string refName = fieldKeyValue.Value[0].Value;

            uiModel = ToUiModel(setSummary);
            uiModel.Name = refName;

            return uiModel;
        }

        /// <summary>
        /// Raises each preload field and its same-named main field, and copies the main value into
        /// the preload field when their texts differ. Then it recurses into every embedded category
        /// through NotifyAllSetWithPreloadFieldsRefresh. set.Fields must be non-null.
        /// </summary>
        internal static void NotifySetWithPreloadFieldsRefresh(Set set)
        {
            if (set.PreloadFields != null)
            {
                foreach (FieldBase preloadField in set.PreloadFields)
                {
                    preloadField.RaisePropertyChanged();

                    // try to update it if field has same name with preload field
                    FieldBase foundUIField = set.Fields[preloadField.Name];
                    if (foundUIField == null)
                    {
                        continue;
                    }

                    foundUIField.RaisePropertyChanged();
                    if (foundUIField.ToString() != preloadField.ToString())
                    {
                        if (preloadField is ListField)
                        {
                            // The item whose BL string value equals the main field's ID text is
                            // selected; with no such item, IndexOf(null) gives -1 for a list
                            // without null items.
                            ListField preloadListField = preloadField as ListField;

                            // ListField use ID to indicate whether it is the same item
                            preloadListField.SelectedIndex = preloadListField.Items.IndexOf(preloadListField.Items.FirstOrDefault(el => el.BLStrValue == foundUIField.ID.ToString()));
                        }
                        else
                        {
                            // others keep original logic
                            IStringEdit preloadStringField = preloadField as IStringEdit;
                            if (preloadStringField != null)
                            {
                                preloadStringField.Text = foundUIField.ToString();
                            }
                        }
                    }
                }
            }

            // Embedded categories are handled after this set's own preload fields, each through
            // the locked, cache-activating entry point again.
            foreach (FieldBase field in set.Fields)
            {
                if (field is CollectionField)
                {
                    CollectionField collectionField = field as CollectionField;
                    if (collectionField.SetCategory != null)
                    {
                        ConfigEditorUtility.NotifyAllSetWithPreloadFieldsRefresh(collectionField.SetCategory);
                    }
                }
            }
        }

        /// <summary>
        /// The named field must exist, since First throws otherwise, and must wrap an IRefField BL
        /// node; its raw value is returned.
        /// </summary>
        private static string GetRefFieldValue(Set set, string refFieldName)
        {
            string strValue = string.Empty;
            FieldBase refField = set.Fields.Where(rc => rc.Name == refFieldName).First();
            IRefField blField = (IRefField)refField.Node;
            strValue = blField.Value;
            return strValue;
        }

        private static NatureType GetSetNatureType(string setName)
        {
            return EditorOperations.GetSetNatureTypeByRecsetSetName(CurPacType, setName);
        }

        /// <summary>
        /// Visits the record's subtree with FindReferGlobalRecSetVisitor, and a null record yields
        /// an empty list. The list can repeat a pool rec set; RemoveSets and ForceRemoveSets keep
        /// one per name.
        /// </summary>
        private static IList<IRecSet> GetReferencedGlobalSet(IRecord record)
        {
            if (record == null)
            {
                return new List<IRecSet>();
            }

            using (FindReferGlobalRecSetVisitor visitor = new FindReferGlobalRecSetVisitor())
            {
                ((INode)record).Accept(visitor);
                return visitor.GlobalRecSetList;
            }
        }

        /// <summary>
        /// Recursively adds the records of every non-empty child rec set that shows embedded set
        /// names, grouped by that rec set's name, then descends into those records. Rec sets that
        /// do not show embedded names are not descended into, so embedded-name sets beneath them
        /// are not collected.
        /// </summary>
        private static void GetChildRecord(IRecord record, Dictionary<string, List<IRecord>> recDictionary)
        {
            foreach (ISet set in record.SetsCollection.Values)
            {
                IRecSet recSet = set as IRecSet;
                if (recSet != null && recSet.TotalNum != 0)
                {
                    bool isEmbedded = RfGuiPathHandler.IsShowingEmbeddedSetName(((INode)recSet).Name);
                    if (isEmbedded)
                    {
                        if (!recDictionary.ContainsKey(((INode)recSet).Name))
                        {
                            recDictionary.Add(((INode)recSet).Name, new List<IRecord>());
                        }

                        recDictionary[((INode)recSet).Name].AddRange(recSet);

                        foreach (IRecord item in recSet)
                        {
                            GetChildRecord(item, recDictionary);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows a chain of reference field names one hop at a time. With a BL record the field
        /// value must be a GUID, and the selected BL record is wrapped, or the server summary of
        /// that UUID is used when the selection is unavailable. Without a BL record the server
        /// resolves the reference from the set ID. Any exception is logged and gives null, as does
        /// an empty or broken link. Example: chain ["A", "B"] resolves A to S1, then B from S1.
        /// </summary>
        private static Set GetTargetSet(Set set, List<string> nextReferFieldChain)
        {
            Set matchSet = null;
            IRefField blField;
            Guid guiRef;

            try
            {
                if (set.BLRecord != null)
                {
                    // The chain head must name a reference field of the record; a failed cast is
                    // logged by the outer catch and gives null.
                    blField = (IRefField)set.BLRecord[nextReferFieldChain[0]];
                    if (string.IsNullOrEmpty(blField.Value) || !Guid.TryParse(blField.Value, out guiRef))
                    {
                        return matchSet;
                    }
                    else
                    {
                        // A set built from a server summary has no BL record, so the next hop from
                        // it goes through the server branch.
                        if (blField.isCurValueSelRecodUnAvailable)
                        {
                            // It will return null if get no record summary,
                            // So always to create "SetMissed" object when has get error.
                            RecordSummary summary = null;
                            try
                            {
                                summary = ServerAccessor.GetInstance(true).GetSetSummary(new Guid(blField.Value));
                            }
                            catch (Exception e)
                            {
                                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(e);
                            }

                            if (summary == null)
                            {
                                return matchSet;
                            }

                            matchSet = ToUiModel(summary);
                        }
                        else
                        {
                            matchSet = ConvertToSetWithBLRecord(blField.SelRecord);
                        }
                    }
                }
                else
                {
                    // In teleport mode, the SelRecord is always null.
                    RecordSummary summary = ServerAccessor.GetInstance(true).GetDBRecordSummaryListByParentAndChildFieldName(set.ID.Value, nextReferFieldChain[0]);
                    if (summary != null)
                    {
                        matchSet = ToUiModel(summary);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(e);
                return null;
            }

            if (matchSet == null)
            {
                return null;
            }

            if (nextReferFieldChain.Count == 1)
            {
                return matchSet;
            }
            else
            {
                List<string> listParams = new List<string>(nextReferFieldChain);
                listParams.RemoveAt(0);
                return GetTargetSet(matchSet, listParams);
            }
        }

        /// <summary>
        /// All changes of datacontainers on sets will lead to impacts on all affected configurations.
        /// To be consitent with this, the impact summary is confirmed before saving the set.
        /// </summary>
        private static bool ConfirmSaveSetImpactedConfigurations(Set set)
        {
            // Builds save arguments naming only this set as changed and asks the service whether
            // an impact dialog is needed; the result is true when no dialog is needed or the user
            // confirms it.
            BLEditSaveDataArg dataArg = new BLEditSaveDataArg();
            dataArg.AllChangesImpactedTopSetUuids.Add(set.ID.Value.ToString());
            dataArg.ChangedAncestorRecordSumaries.Add(set.ToEntity());

            SaveSetConfirmationContext saveSetConfiramtion;
            bool needDisplayImpactForSaveSet = ConfigEditorServiceFactory.Instance
                .NeedShowSaveSetConfirmDialog(set, dataArg, out saveSetConfiramtion);
            return !needDisplayImpactForSaveSet || InteractionFactory.GetInstance().ShowSaveSetConfirmationDialog(saveSetConfiramtion);
        }

        /// <summary>
        /// When the first selected set is weak-typed, counts the selected sets per weak-type value
        /// read from their preload field, skipping sets without that field. Otherwise all selected
        /// sets are counted under the rec set's name. Example: weak values [A, B, A] give {A: 2, B:
        /// 1}, and three non-weak sets of rec set "X" give {X: 3}. Only the first set decides which
        /// branch is used.
        /// </summary>
        private static Dictionary<string, int> GetWeakTypeAndRecordsCount(IRecSet orgRecSet, IList<Set> selectSetList)
        {
            Dictionary<string, int> weakTypeAndRecordsCount = new Dictionary<string, int>();
            if (selectSetList == null || !selectSetList.Any() || selectSetList[0] == null)
            {
                return weakTypeAndRecordsCount;
            }

            if (IsWeakType(selectSetList[0]))
            {
                foreach (var item in selectSetList)
                {
                    string weakTypeField = TypeIconHandler.GetWeakTypeFieldName(item.SetType);
                    if (item.PreloadFields.ContainsFieldName(weakTypeField))
                    {
                        var weakTypeValue = item.PreloadFields[weakTypeField];
                        var field = weakTypeValue as DbNodeWrapperField;
                        if (field != null)
                        {
                            var enumName = field.BLValue;
                            if (weakTypeAndRecordsCount.ContainsKey(enumName))
                            {
                                weakTypeAndRecordsCount[enumName]++;
                            }
                            else
                            {
                                weakTypeAndRecordsCount.Add(enumName, 1);
                            }
                        }
                    }
                }
            }
            else
            {
                weakTypeAndRecordsCount.Add(orgRecSet.Name, selectSetList.Count);
            }

            return weakTypeAndRecordsCount;
        }

        private static RelationShipType GetParentSetTypeByEmbeddedSetName(string embeddedSetName)
        {
            string parentSetTypeName = ConfigEditorUtility.GetParentSetTypeName(embeddedSetName);
            RelationShipType setType = ConfigEditorUtility.GetSetRelationShipType(parentSetTypeName);

            return setType;
        }

        /// <summary>
        /// Collects the pool rec set of every global reference field it visits and skips fields
        /// whose pool path does not resolve. The list is filled in visit order and can hold the
        /// same rec set more than once.
        /// </summary>
        private class FindReferGlobalRecSetVisitor : Visitor
        {
            public FindReferGlobalRecSetVisitor()
            {
                this.GlobalRecSetList = new List<IRecSet>();
            }

            public List<IRecSet> GlobalRecSetList { get; }

            public override void VisitField(IField field)
            {
                IRefField refField = field as IRefField;
                if (refField != null && refField.GlobalRefer)
                {
                    IRecSet refPoolRecSet = refField.GetRecSetByAbsOrRelPath(refField.RecSetPath);
                    if (refPoolRecSet != null)
                    {
                        this.GlobalRecSetList.Add(refPoolRecSet);
                    }
                }
            }
        }
    }
}
