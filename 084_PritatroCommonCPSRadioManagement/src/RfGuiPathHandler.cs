/*
 * Builds a static table of GUI field metadata per set type from an XML resource, once per process.
 * It then answers display questions from that table: which sets and fields may be shown, their
 * translated and unique labels, how fields group under parents, and whether embedded set names
 * appear. Its main job is turning a business-layer node (set, record or field) into an RfGuiPath.
 * GetGuiPath walks the node's ancestor chain into path sections and maps each section to a display
 * segment and a field-name key. When the node belongs to a force-loaded host or target set, it
 * splices the partner node's path in. The static constructor fills every cache in a fixed order.
 * If loading fails, the GUI info and the two field caches are reset to empty and the exception is
 * logged.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// This class is for getting SM guiPath.
    /// </summary>
    public static class RfGuiPathHandler
    {
        /// <summary>
        /// Per set type, maps each top-level field name to an empty list and each parent field name
        /// to the names of its child fields. Built by BuildChildFieldsCache after hidden fields are
        /// removed.
        /// </summary>
        private static Dictionary<string, Dictionary<string, List<string>>> childFieldsCache;
        /// <summary>
        /// Per set type, maps every key of childFieldsCache to a translated UI label. Filled by
        /// BuildFieldUiLabelCache, which must run after childFieldsCache exists.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> fieldUiLabelCache;
        /// <summary>
        /// Set type to the Pac attribute read from the XML. Hidden embedded sets are removed from
        /// it, so GetSetTypeList never offers them.
        /// </summary>
        private static Dictionary<string, string> setPacInfo;
        /// <summary>
        /// Set type to the OrderStartIndex attribute read from the XML. Hidden sets are not removed
        /// from this table.
        /// </summary>
        private static Dictionary<string, int> setOrderStartIndexInfo;
        /// <summary>
        /// Lazily filled cache keyed by the set name of a record's parent. It maps a
        /// record-relative child path to the UI field names that show that child. Every access is
        /// made under a lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, List<string>>> specialFieldMapping;
        /// <summary>
        /// Names of sets that are also fields marked as not displayable. Only the keys matter;
        /// every stored value is false.
        /// </summary>
        private static Dictionary<string, bool> hiddenSetTbl;
        /// <summary>
        /// Per set type, the names of fields that must not be displayed. Only the keys are
        /// consulted, and every value is false. Every set loaded from the XML gets an entry, even
        /// an empty one.
        /// </summary>
        private static Dictionary<string, Dictionary<string, bool>> hiddenFieldTbl;
        /// <summary>
        /// Field names whose control is an embedded-set editor or a contact list, with their
        /// name-showing and grid-only flags. Read by IsShowingEmbeddedSetName and
        /// IsExpandEmbeddedSet.
        /// </summary>
        private static Dictionary<string, EmbeddedSetInfo> embededSetInfors;

        /// <summary>
        /// The key is set name. The value is the gui info of the Set.
        /// </summary>
        public static Dictionary<string, List<GuiFieldInfo>> GuiInfoCollection { get; private set; }

        /// <summary>
        /// Any call to a static member runs the static constructor first, so calling this empty
        /// method forces the XML load to happen at a chosen time. The load still happens only once.
        /// </summary>
        public static void Init()
        {
            // Used to make sure the static constructor has been called.
        }

        static RfGuiPathHandler()
        {
            // Created before the try block so GetSpecialMapping has a dictionary to lock, even
            // when loading fails.
            specialFieldMapping = new Dictionary<string, Dictionary<string, List<string>>>();
            try
            {
                Stream guiStream = ConfigEditorUtility.GetRadioFeatureMetaData("GuiInfoGenerateByScript.xml");
                // LoadGuiInfo creates GuiInfoCollection, setPacInfo and setOrderStartIndexInfo.
                // Everything below reads them, so this call must come first.
                LoadGuiInfo(guiStream);

                foreach (string setName in GuiInfoCollection.Keys)
                {
                    var gulFields = GuiInfoCollection[setName];
                    for (var i = 0; i < gulFields.Count; i++)
                    {
                        var field = gulFields[i];
                        // Replaces the label LoadGuiInfo set with TranslateResource output. An id
                        // of the form "a;b" becomes "A(B)", and a blank id becomes an empty string
                        // instead of the "(ResourceID missing)" text.
                        field.UiLable = TranslateResource(field.UiResourceID);
                        gulFields[i] = field;
                    }

                    if (setName != ConfigEditorConst.RootSet)
                    {
                        // Adds the set name, comment and last-modified fields to every set except
                        // the root. This runs after the translation loop, so these three keep
                        // their labels from Resources.
                        AddSetGeneralField(gulFields);
                    }

                    // Runs after labels are final and after the general fields are added, so
                    // duplicate detection sees every label in the set.
                    ProduceFieldUniqueUiName(gulFields);
                }

                // Must run before FieldSetsAndFieldNotAllowToDisplay, which calls
                // IsShowingEmbeddedSetName and so reads embededSetInfors.
                InitShowingEmbeddedSetNameDict();

                // Decides which fields and sets are hidden. The next call removes them, and only
                // after that are the child-field and label caches built, so the caches never
                // contain hidden fields.
                FieldSetsAndFieldNotAllowToDisplay();
                RemoveHidenSetAndFields();
                BuildChildFieldsCache();
                // Depends on childFieldsCache from the previous line, because it iterates that
                // cache's keys.
                BuildFieldUiLabelCache();
            }
            catch (Exception ex)
            {
                // Resets the collections that the public queries read most, so that after a failed
                // load those lookups find nothing instead of stale data.
                GuiInfoCollection = new Dictionary<string, List<GuiFieldInfo>>();
                childFieldsCache = new Dictionary<string, Dictionary<string, List<string>>>();
                fieldUiLabelCache = new Dictionary<string, Dictionary<string, string>>();

                Pritatro.Common.LogUtility.LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex, Pritatro.Common.LogUtility.LoggingLevel.ERROR);
            }
        }

        public static RfGuiPath GetGuiPath(INode blNode)
        {
            // Builds the path from the node's own ancestry. The rest of the method only adjusts it
            // when the node belongs to a linked host or target record.
            RfGuiPath guiPath = GetOriginalGuiPath(blNode);

            INode hostNode;
            // Covers the case where the node sits under a target set that has a host. The host's
            // path becomes the prefix and the node's own path supplies the tail.
            if (TryGetHostNode(blNode, out hostNode))
            {
                guiPath.IsVaildGuiSetPath = true;

                RfGuiPath hostGuiPath = GetOriginalGuiPath(hostNode);

                string tmpSetPath = guiPath.Path;

                // target set 的set display name 以 target set 为准
                if (hostGuiPath.Path.LastIndexOf('\\') > 0)
                {
                    string displayName = hostGuiPath.Path.Split('\\').Last();
                    int index = displayName.IndexOf(':');

                    if (index > 0)
                    {
                        // Cuts the host's last segment at its first colon. Example: host path
                        // "\A\B:X" has last segment "B:X" with the colon at index 1, so 2
                        // characters are removed, giving "\A\B".
                        hostGuiPath.Path = hostGuiPath.Path.Substring(0, hostGuiPath.Path.Length - (displayName.Length - index));
                    }

                    int indexRight = guiPath.Path.IndexOf(':');
                    if (indexRight > 0)
                    {
                        // Keeps the node's path from its first colon onwards, colon included.
                        // Example: "\T:Y\F" yields ":Y\F", so together with the host the result is
                        // "\A\B:Y\F".
                        tmpSetPath = guiPath.Path.Substring(indexRight);
                    }
                }
                guiPath.Path = hostGuiPath.Path + tmpSetPath;

                var newArrayFieldPath = new List<string>();

                // When the host key array has several entries, its last entry is merged with the
                // node's first entry instead of both being kept.
                if (hostGuiPath.ArrayFieldPath.Length > 1)
                {
                    for (int i = 0; i < hostGuiPath.ArrayFieldPath.Length - 1; i++)
                    {
                        newArrayFieldPath.Add(hostGuiPath.ArrayFieldPath[i]);
                    }

                    string leftArrayPath = hostGuiPath.ArrayFieldPath.Last();
                    int index = leftArrayPath.IndexOf(':');

                    if (index > 0)
                    {
                        // Keeps only the set name of the host's last key, for example "Host" from
                        // "Host:2".
                        leftArrayPath = leftArrayPath.Substring(0, index);
                    }

                    string rightString = guiPath.ArrayFieldPath[0];
                    index = rightString.IndexOf(':');
                    if (index > 0)
                    {
                        // Takes the id suffix of the node's first key, colon included. A key
                        // without a colon contributes nothing, so only the host's set name
                        // remains.
                        rightString = rightString.Substring(index);
                    }
                    else
                    {
                        rightString = string.Empty;
                    }

                    // Example: host keys ["Top:1","Host:2"] and node keys ["Target:9","Field"]
                    // become ["Top:1","Host:9","Field"].
                    newArrayFieldPath.Add(leftArrayPath + rightString);

                    for (int i = 1; i < guiPath.ArrayFieldPath.Length; i++)
                    {
                        newArrayFieldPath.Add(guiPath.ArrayFieldPath[i]);
                    }
                }
                else
                {
                    // With a single host key, the host key is kept whole and all of the node's
                    // keys follow it.
                    newArrayFieldPath.Add(hostGuiPath.ArrayFieldPath.Last());

                    for (int i = 0; i < guiPath.ArrayFieldPath.Length; i++)
                    {
                        newArrayFieldPath.Add(guiPath.ArrayFieldPath[i]);
                    }
                }

                guiPath.ArrayFieldPath = newArrayFieldPath.ToArray();
            }
            else
            {
                INode targetNode;
                // When the node is inside a force-loaded host record, the record's first reference
                // field that has a selected record supplies the target node.
                if (TryGetTargetNode(blNode, out targetNode))
                {
                    guiPath.IsVaildGuiSetPath = true;

                    RfGuiPath targetGuiPath = GetOriginalGuiPath(targetNode);

                    if (blNode is IField)
                    {
                        IRefField hostRefField = blNode as IRefField;
                        // Applies when the node is the reference field that points at the target
                        // record itself. In that case the path should end at the target record
                        // instead of at the field.
                        if (hostRefField != null && hostRefField.SelRecord == targetNode as IRecord)
                        {
                            int indexHostField = guiPath.Path.LastIndexOf(':');
                            // Drops everything after the last colon of the node's path, then
                            // appends the target path's text from its last colon. The result names
                            // the target record in place of the host's display name.
                            guiPath.Path = guiPath.Path.Substring(0, indexHostField);

                            int indexTarget = targetGuiPath.Path.LastIndexOf(':');
                            string targetExtraPath = targetGuiPath.Path.Substring(indexTarget);

                            guiPath.Path += targetExtraPath;

                            var arrayList = new List<string>(guiPath.ArrayFieldPath);
                            // Keeps the set name of the second key and takes the id from the
                            // target's first key. Example: "Host:a" with target "Target:b" gives
                            // "Host:b".
                            arrayList[1] = ReplaceId(arrayList[1], targetGuiPath.ArrayFieldPath[0]);

                            if (arrayList.Count > 2)
                            {
                                // Removes the trailing field-name key so the key array addresses
                                // the record rather than the reference field.
                                arrayList.RemoveAt(arrayList.Count - 1);
                            }
                            guiPath.ArrayFieldPath = arrayList.ToArray();
                        }
                        else
                        {
                            // GetCharIndex counts occurrences from zero. These are the second and
                            // third backslashes, which enclose the first segment after the project
                            // prefix. Example: for "\P\H:x\F" they are 2 and 6.
                            int indexProject = GetCharIndex(guiPath.Path, '\\', 1);
                            int indexSetId = GetCharIndex(guiPath.Path, '\\', 2);
                            if (indexSetId == -1)
                            {
                                // With no third backslash, the segment runs to the end of the
                                // path, so nothing follows the target path.
                                indexSetId = guiPath.Path.Length;
                            }

                            // Swaps that segment for the target's full path. Example: "\P\H:x\F"
                            // becomes "\P" + target path + "\F".
                            guiPath.Path = guiPath.Path.Substring(0, indexProject) + targetGuiPath.Path + guiPath.Path.Substring(indexSetId);

                            guiPath.ArrayFieldPath[1] = ReplaceId(guiPath.ArrayFieldPath[1], targetGuiPath.ArrayFieldPath[0]);
                        }
                    }
                    else
                    {
                        int indexProject = GetCharIndex(guiPath.Path, '\\', 1);
                        // For a record node, everything after the project prefix is replaced by
                        // the target's path, because the record has no trailing field segment.
                        guiPath.Path = guiPath.Path.Substring(0, indexProject) + targetGuiPath.Path;

                        var idList = new List<string>(guiPath.ArrayFieldPath);
                        idList[1] = ReplaceId(idList[1], targetGuiPath.ArrayFieldPath[0]);
                        guiPath.ArrayFieldPath = idList.ToArray();
                    }
                }
            }

            return guiPath;
        }

        public static string GetGuiDisplayName(Set set)
        {
            // The alias is used unless the set type has no preload alias fields and its embedded
            // set name is hidden. In that case the UI set type name is shown instead.
            string displayName = set.Alias;
            var preloadAliasFields = PreloadFieldsHandler.GetPreloadAliasFieldName(set.SetType);
            if (!preloadAliasFields.Any() && !IsShowingEmbeddedSetName(set.SetType))
            {
                displayName = set.UISetType;
            }

            return displayName;
        }

        public static RfGuiPath GenerateSetGuiPath(List<Set> setList)
        {
            // Has one slot per set for its "SetType:ID" key, plus a final slot holding the
            // set-name field key.
            string[] arraryFieldPath = new string[setList.Count + 1];
            for (int i = 0; i < setList.Count; i++)
            {
                arraryFieldPath[i] = setList[i].SetType + ":" + ((UIModelBase)setList[i]).ID;
            }

            arraryFieldPath[setList.Count] = ConfigEditorConst.SetName;

            // Only the type and key array are filled in; the display path text stays unset.
            RfGuiPath guiPath = new RfGuiPath()
            {
                Type = RfNodeType.RecordNode,
                ArrayFieldPath = arraryFieldPath
            };

            return guiPath;
        }

        /// <summary>
        /// Get set list by given feature name.
        /// </summary>
        /// <returns>The query result.</returns>
        public static Dictionary<string, string> GetSetTypeList()
        {
            //Check if current Pac is included in GuiInfoCollection 
            Dictionary<string, string> setList = new Dictionary<string, string>();
            foreach (var item in setPacInfo.Keys)
            {
                // Host set types are left out, as are sets whose Pac matches neither "COMMON" nor
                // the running PAC. Hidden embedded sets are already gone from setPacInfo.
                if (IsPacMatch(setPacInfo[item]) && !ForceLoadSetMap.GetInstance().IsHostSetType(item, false))
                {
                    setList.Add(item, TranslateSetName(item));
                }
            }

            return setList;
        }

        public static int GetSetOrderStartIndexInfo(string setName)
        {
            if (setOrderStartIndexInfo.ContainsKey(setName))
            {
                return setOrderStartIndexInfo[setName];
            }
            else
            {
                // -1 marks a set type absent from the XML.
                return -1;
            }
        }

        public static IList<GuiFieldInfo> GetFieldList(string setName)
        {
            // For a set name absent from GuiInfoCollection, result stays null.
            List<GuiFieldInfo> result = null;
            if (GuiInfoCollection.ContainsKey(setName))
            {
                // Works on a copy so the removals below never change the shared cache.
                result = new List<GuiFieldInfo>(GuiInfoCollection[setName]);

                // Sets whose embedded name is hidden also hide the three general fields added in
                // the constructor, so those fields are taken out of the list.
                if (!IsShowingEmbeddedSetName(setName))
                {
                    var field = result.Where(rc => rc.FieldName == ConfigEditorConst.SetName);
                    if (field != null && field.Any())
                    {
                        result.Remove(field.First());
                    }

                    field = result.Where(rc => rc.FieldName == ConfigEditorConst.SetComment);
                    if (field != null && field.Any())
                    {
                        result.Remove(field.First());
                    }

                    field = result.Where(rc => rc.FieldName == ConfigEditorConst.SetLastModifiedDate);
                    if (field != null && field.Any())
                    {
                        result.Remove(field.First());
                    }
                }
            }

            // host set 中包含 target set的特殊字段。
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(setName))
            {
                // Extension fields of a target set belong to the host's display, so they are
                // removed from the target's own field list.
                ForceLoadSetTypeInfo targetTypeInfo = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfoByTargetSet(setName);
                if (targetTypeInfo != null && targetTypeInfo.ExtensionFieldList != null && targetTypeInfo.ExtensionFieldList.Any())
                {
                    foreach (var fieldName in targetTypeInfo.ExtensionFieldList)
                    {
                        GuiFieldInfo guiFieldInfo = result.Where(rc => rc.FieldName == fieldName).FirstOrDefault();
                        if (guiFieldInfo != null)
                        {
                            result.Remove(guiFieldInfo);
                        }
                    }
                }
            }

            return result;
        }

        public static GuiFieldInfo GetFieldInfor(string setName, string fieldName)
        {
            if (!GuiInfoCollection.ContainsKey(setName))
            {
                return null;
            }

            var setGuiInfo = GuiInfoCollection[setName];

            foreach (var guiInfo in setGuiInfo)
            {
                // Matching ignores case under the current culture. The first matching field in
                // list order is returned.
                if (string.Equals(guiInfo.FieldName, fieldName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return guiInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the field not allow display of set.
        /// Normal field display rule:
        ///  1. IVPP can display depot only field
        ///  2. Labtool can Display labtool only field
        ///  3. Other all invisibale
        /// The readonly setting depends on PC, not controled by IVPP.
        /// </summary>
        /// <param name="setName">Name of the set.</param>
        /// <returns></returns>
        public static Dictionary<string, bool> GetFieldNotAllowDisplayTbl(string setName)
        {
            // Returns the cached dictionary itself, not a copy, so changes made by a caller
            // persist for later callers.
            if (hiddenFieldTbl.ContainsKey(setName))
            {
                return hiddenFieldTbl[setName];
            }

            return new Dictionary<string, bool>();
        }

        public static bool IsEmbeddedSetAllowDisplay(string embeddedSetName)
        {
            // Sets only enter hiddenSetTbl when some field with their name is marked not
            // displayable.
            return !hiddenSetTbl.ContainsKey(embeddedSetName);
        }

        public static bool IsFieldAllowDisplay(string setName, string fieldName)
        {
            if (!hiddenFieldTbl.ContainsKey(setName))
            {
                // No fields of this Set can not be displayed.
                return true;
            }

            if (hiddenFieldTbl[setName].ContainsKey(fieldName))
            {
                // This field can not be displayed.
                return false;
            }

            return true;
        }

        public static List<string> GetChildFields(string fieldName, string setType)
        {
            // Returns the cached list itself. A top-level field without children yields an empty
            // list, the same as an unknown name.
            if (childFieldsCache.ContainsKey(setType))
            {
                var fieldCache = childFieldsCache[setType];
                if (fieldCache.ContainsKey(fieldName))
                {
                    return fieldCache[fieldName];
                }
            }

            return new List<string>();
        }

        public static string GetFieldUiLabel(string fieldName, string setType)
        {
            // An unknown set type or field name yields an empty string, never null.
            if (fieldUiLabelCache.ContainsKey(setType))
            {
                var fieldCache = fieldUiLabelCache[setType];
                if (fieldCache.ContainsKey(fieldName))
                {
                    return fieldCache[fieldName];
                }
            }

            return string.Empty;
        }

        private static void BuildFieldUiLabelCache()
        {
            fieldUiLabelCache = new Dictionary<string, Dictionary<string, string>>();

            // Iterates childFieldsCache so labels exist exactly for its keys: top-level field
            // names and parent field names.
            foreach (var setFields in childFieldsCache)
            {
                var setName = setFields.Key;
                var fields = setFields.Value;

                // Every key of childFieldsCache came from GuiInfoCollection, so this lookup finds
                // an entry.
                var allFileds = GuiInfoCollection[setName];
                var fieldDict = new Dictionary<string, string>();

                foreach (var field in fields)
                {
                    var fieldName = field.Key;
                    // The first field in list order whose name or parent name matches wins. A
                    // parent that is not itself a field therefore takes the label of its first
                    // child, and a parent listed after one of its children also takes that child's
                    // label.
                    var find = allFileds.Find(x => x.FieldName == fieldName || x.ParentFieldName == fieldName);
                    if (find != null)
                    {
                        fieldDict.Add(fieldName, find.UiLable);
                    }
                }

                fieldUiLabelCache.Add(setName, fieldDict);
            }
        }

        private static void BuildChildFieldsCache()
        {
            childFieldsCache = new Dictionary<string, Dictionary<string, List<string>>>();

            foreach (var setGuiInfo in GuiInfoCollection)
            {
                var setName = setGuiInfo.Key;
                var guiFields = setGuiInfo.Value;

                var dict = new Dictionary<string, List<string>>();
                // Fields without a parent are grouped under an empty key, so they are handled
                // apart from real parent groups.
                var grouped = guiFields.GroupBy(f => f.ParentFieldName == null ? String.Empty : f.ParentFieldName);

                foreach (var group in grouped)
                {
                    if (string.IsNullOrEmpty(group.Key))
                    {
                        foreach (var field in group)
                        {
                            // Each top-level field gets an empty child list. A name already
                            // present makes Add throw, and the constructor's catch then empties
                            // the caches.
                            dict.Add(field.FieldName, new List<string>());
                        }
                    }
                    else
                    {
                        var childList = new List<string>();
                        foreach (var field in group)
                        {
                            childList.Add(field.FieldName);
                        }
                        // The parent name becomes a key even when no field carries that name.
                        dict.Add(group.Key, childList);
                    }
                }

                childFieldsCache.Add(setName, dict);
            }
        }

        public static bool IsShowingEmbeddedSetName(string setType)
        {
            bool result = true;

            // IF target 作为 host set 时，实际使用的setType 要 改为 host
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(setType))
            {
                // A target set shown as a host is judged by its host set type.
                setType = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(setType).HostSetType;
            }

            if (IsFakeSetType(setType))
            {
                // Root and radio information pseudo-sets always show their names.
                return result;
            }

            // Only sets embedded in a parent can hide their name. Every other relationship shows
            // it.
            var isInterRelationShip = ConfigEditorUtility.GetSetRelationShipType(setType) == RelationShipType.Embedded;
            if (!isInterRelationShip)
            {
                return result;
            }

            // An embedded set missing from embededSetInfors gives false here, so its name is
            // hidden.
            result = CanShowEmbeddedSetName(setType);

            return result;
        }

        public static bool IsExpandEmbeddedSet(string setType)
        {
            // 加入 target host 的处理
            var typeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(setType);
            // Without force-load host info, the set type is checked as given. Otherwise the host's
            // set type decides.
            if (typeInfo == null)
            {
                return embededSetInfors.ContainsKey(setType);
            }
            setType = typeInfo.HostSetType;
            return embededSetInfors.ContainsKey(setType);
        }

        public static bool IsContainItemsMover(string setType)
        {
            // True when the set, or any set embedded in it, has a field using one of these three
            // list-style controls.
            return IsContainControlType(setType, "RMItemsMover") || IsContainControlType(setType, "RMMemberFlagList") || IsContainControlType(setType, "CapacityPlusVoiceItemsMover");
        }

        private static bool IsContainControlType(string setType, string controlType)
        {
            bool containItemsMover = false;
            if (GuiInfoCollection.ContainsKey(setType))
            {
                List<GuiFieldInfo> fields = GuiInfoCollection[setType];
                foreach (var field in fields)
                {
                    // Control types are compared case-insensitively under the current culture.
                    if (field.ControlType.ToLower(CultureInfo.CurrentCulture) == controlType.ToLower(CultureInfo.CurrentCulture))
                    {
                        containItemsMover = true;
                    }

                    if (field.ControlType == "RMEmbeddedSetFieldEditor")
                    {
                        // An embedded-set field names another set type, so the search recurses
                        // into it. This overwrites the flag, which is safe because an earlier true
                        // would already have left the loop.
                        containItemsMover = IsContainControlType(field.FieldName, controlType);
                    }

                    if (containItemsMover)
                    {
                        break;
                    }
                }
            }

            return containItemsMover;
        }

        private static bool CanShowEmbeddedSetName(string setType)
        {
            // Requires an entry from InitShowingEmbeddedSetNameDict. Its ShowingSetName defaults
            // to true unless the XML set IsShowingSetName to false.
            return embededSetInfors.ContainsKey(setType) && embededSetInfors[setType].ShowingSetName;
        }

        private static bool CanShowInGridEditingOnly(string setType)
        {
            // True only for embedded sets whose XML marked IsInGridEditingOnly as true.
            return embededSetInfors.ContainsKey(setType) && embededSetInfors[setType].InGridEditorOnly;
        }

        private static bool IsFakeSetType(string setType)
        {
            // These pseudo-set types are exempt from the embedded-set-name rules in
            // IsShowingEmbeddedSetName.
            return setType == ConfigEditorConst.RootSet ||
                   setType == ConfigEditorConst.ASTRORadioInformation ||
                   setType == ConfigEditorConst.PCRRadioInformation ||
                   setType == ConfigEditorConst.TELTERARadioInformation ||
                   setType == ConfigEditorConst.AdvancedSystemKeyInfo;
        }
        
        /// <summary>
        /// Calls to this method compile to nothing unless the DEBUG symbol is defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void OutputControlTypes()
        {
        }

        // When analyzing the meta data, pay attention to the duplication definition like IPAC
        [System.Diagnostics.Conditional("DEBUG")]
        private static void CheckDuplicateField()
        {
            // Walks every set's fields and keeps the first GuiFieldInfo seen for each field name,
            // so that later duplicates are not added twice.
            foreach (var fields in GuiInfoCollection.Values)
            {
                var nameFieldDict = new Dictionary<string, GuiFieldInfo>();
                foreach (var field in fields)
                {
                    if (!nameFieldDict.ContainsKey(field.FieldName))
                    {
                        nameFieldDict.Add(field.FieldName, field);
                    }
                }
            }
        }

        private static RfGuiPath GetOriginalGuiPath(INode blNode)
        {
            // Each section is [recSet, record] for an ancestor record level, or [node, null] for
            // the final field or set. Sections run from the top level down.
            List<INode[]> pathSections = GenerateBlPathSections(blNode);

            List<string> fieldNameList = new List<string>();
            string pathText = string.Empty;

            // Cleared when a set level cannot be named, either from GUI info or through special
            // mappings.
            bool isAllSetGuiGenerationSucceed = true;
            // Set once any sub set without GUI info sits in an items-mover-style field of its
            // grandparent set. It is copied into IsSupportResetField.
            bool isItemMover = false;
            // Cleared when the final field has no GUI name, even through special mappings.
            bool isGuiUiPathValid = true;
            foreach (INode[] onePath in pathSections)
            {
                // Handle Set node
                IRecSet set = onePath[0] as IRecSet;
                if (set != null)
                {
                    string fieldStringName;
                    string displayFieldName;
                    // A null second element marks a set section with no record, either the
                    // top-level set or a set node at the end of the chain.
                    if (onePath[1] == null)
                    {
                        // Set is on the top level
                        fieldStringName = set.Name;

                        if (GuiInfoCollection.ContainsKey(set.Name))
                        {
                            displayFieldName = TranslateSetName(set.Name);
                        }
                        else
                        {
                            // The Set is not in GUI meta data.
                            displayFieldName = GetFieldUiName(set);
                            // A set missing from the GUI metadata and without a field label falls
                            // back to a generic category name, and the set path is marked invalid.
                            if (string.IsNullOrEmpty(displayFieldName))
                            {
                                isAllSetGuiGenerationSucceed = false;
                                displayFieldName = Resources.RMC_SetEditor_NoneGuiSetCategory;
                            }
                        }

                        pathText += "\\" + displayFieldName;

                        fieldNameList.Add(fieldStringName);
                        continue;
                    }
                    else
                    {
                        // Sub set
                        if (GuiInfoCollection.ContainsKey(set.Name))
                        {
                            // Gui info may be missed due to setting /mbdatamap/set[name="Set_ZONE"]/field[name="Id"]/@VisibleIn="" in SMDataMap.xml, or 
                            // data is not consistent with meta data. For example, a field in rma file only supports a limited set of enumerations.
                            IRecord record = (IRecord)onePath[1];

                            // When it is embedded set, get alias from the set.
                            var subSet = ConfigEditorUtility.ConvertToSetWithBLRecord(record);
                            var displayName = GetGuiDisplayName(subSet);

                            // The key pairs set name and record UUID so the record can be found
                            // again, for example "Set_A:uuid".
                            fieldStringName = set.Name + ":" + record.UUID;
                            // The display segment is the translated set name, a colon, and the
                            // alias or UI set type chosen by GetGuiDisplayName.
                            displayFieldName = PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + set.Name, null) + ":" + displayName;

                            pathText += "\\" + displayFieldName;

                            fieldNameList.Add(fieldStringName);
                            continue;
                        }
                        else
                        {
                            if (!isItemMover)
                            {
                                isItemMover = IsItemMover(set);
                            }

                            // Some information may be lost when using GuiInfoCollection.
                            // So when the subset is not found, go through the blNode.IField collection of the upper node to find
                            displayFieldName = GetFieldUiName(set);
                            if (string.IsNullOrEmpty(displayFieldName))
                            {
                                // Get the data content from a Set that does not have mapping characteristics, such as RfBandComBin, OperationalModeClass.
                                string leftFieldName = blNode.FullName.Substring(set.Parent.FullName.Length + 1);
                                List<string> mappedNames = GetSpecialMapping(leftFieldName, (IRecord)set.Parent);
                                if (mappedNames != null && mappedNames.Any())
                                {
                                    string selFieldName;
                                    // The first mapped name that exists in the set's GUI info
                                    // supplies both the label and the key.
                                    displayFieldName = GetSpecialFieldUiName(set, mappedNames, out selFieldName);
                                    if (displayFieldName != null)
                                    {
                                        fieldStringName = selFieldName;

                                        pathText += "\\" + displayFieldName;

                                        fieldNameList.Add(fieldStringName);
                                    }
                                    else
                                    {
                                        isAllSetGuiGenerationSucceed = false;
                                    }
                                }
                                else
                                {
                                    isAllSetGuiGenerationSucceed = false;
                                }
                            }
                            else
                            {
                                fieldStringName = set.Name;

                                pathText += "\\" + displayFieldName;

                                fieldNameList.Add(fieldStringName);
                            }
                        }
                    }

                    // Reaching here means a sub set without GUI info was handled. Once any key
                    // exists the walk stops, so the path ends at this sub set and deeper levels
                    // are not added.
                    if (fieldNameList.Any())
                    {
                        // Sub set must in the GUI structure, if not , has to return sub field.
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }

                // Handle Field node
                {
                    string fieldStringName = onePath[0].Name;
                    // Fields are labelled through their grandparent set's GUI info.
                    string displayFieldName = GetFieldUiName(onePath[0] as IField);

                    if (string.IsNullOrEmpty(displayFieldName))
                    {
                        // Some Set has no parameters. Handle it.
                        List<string> mappedNames = GetSpecialMapping(onePath[0].Name, onePath[0].Parent as IRecord);
                        if (mappedNames != null && mappedNames.Any())
                        {
                            string selFieldName;
                            displayFieldName = GetSpecialFieldUiName(onePath[0] as IField, mappedNames, out selFieldName);
                            if (displayFieldName == null)
                            {
                                // The path still gets a placeholder segment so its shape stays
                                // complete, but IsUIPathValid becomes false.
                                displayFieldName = Resources.RMC_SetEditor_NoneGuiField;
                                isGuiUiPathValid = false;
                            }
                            else
                            {
                                fieldStringName = selFieldName;
                            }
                        }
                        else
                        {
                            displayFieldName = Resources.RMC_SetEditor_NoneGuiField;
                            isGuiUiPathValid = false;
                        }
                    }

                    pathText += "\\" + displayFieldName;

                    fieldNameList.Add(fieldStringName);
                }
            }

            var retPath = new RfGuiPath()
            {
                IsSupportResetField = isItemMover,
                IsVaildGuiSetPath = isAllSetGuiGenerationSucceed,
                Type = GetType(blNode),
                OriginalBLFullPath = blNode.FullName,
                Path = pathText,
                ArrayFieldPath = fieldNameList.ToArray(),
                IsUIPathValid = isGuiUiPathValid,
            };
            return retPath;
        }

        /// <summary>
        /// Determines whether [is item mover] [the specified rec set].
        /// </summary>
        /// <param name="recSet">The rec set.</param>
        /// <returns></returns>
        private static bool IsItemMover(IRecSet recSet)
        {
            // A set that is not inside a record inside another set has no grandparent GUI info to
            // consult.
            if (recSet.Parent == null || recSet.Parent.Parent == null)
            {
                return false;
            }

            string parentSetName = recSet.Parent.Parent.Name;
            if (GuiInfoCollection.ContainsKey(parentSetName))
            {
                List<GuiFieldInfo> fields = GuiInfoCollection[parentSetName];
                // The sub set appears in its grandparent set's GUI info as a field named after the
                // set.
                GuiFieldInfo fieldInfo = fields.Find(x => x.FieldName == recSet.Name);
                if (fieldInfo != null)
                {
                    if (fieldInfo.ControlType == "RMMemberFlagList" || fieldInfo.ControlType == "RMItemsMover" || fieldInfo.ControlType == "CapacityPlusVoiceItemsMover")
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Try get auto-selected target node by host node.
        /// </summary>
        /// <param name="blNode"></param>
        /// <param name="targetNode"></param>
        /// <returns></returns>
        private static bool TryGetTargetNode(INode blNode, out INode targetNode)
        {
            targetNode = null;

            // node may only be IRecord and IField
            if (blNode is IRecSet)
            {
                return false;
            }

            // host is not topRecord
            if (ConfigEditorUtility.IsBLTopRecSet(blNode.RecSet))
            {
                return false;
            }

            // host must be forceLoad
            if (!ForceLoadSetMap.GetInstance().IsHostSetType(blNode.RecSet.Name, false))
            {
                return false;
            }

            IRecord host = null;
            if (blNode is IField)
            {
                // For a field, the host is the record holding it. A field whose parent is not a
                // record gives no target.
                host = blNode.Parent as IRecord;
                if (host == null)
                {
                    return false;
                }
            }
            else if (blNode is IRecord)
            {
                host = blNode as IRecord;
            }
            else
            {
                return false;
            }

            // The first reference field child in child order with a selected record provides the
            // target. Later reference fields are not examined.
            foreach (INode child in host.Children)
            {
                if (child is IRefField refField)
                {
                    if (refField.SelRecord != null)
                    {
                        targetNode = refField.SelRecord;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Try get autoselected host node by target node.
        /// </summary>
        /// <param name="blNode"></param>
        /// <param name="hostNode"></param>
        /// <returns></returns>
        private static bool TryGetHostNode(INode blNode, out INode hostNode)
        {
            // For a top-level set node of a target set type, the host node comes from the host's
            // top-level set in the document's config-mode tree.
            if ((blNode is IRecSet) && ConfigEditorUtility.IsBLTopRecSet(blNode as IRecSet))
            {
                // edit of host mode
                IRecSet top = blNode as IRecSet;
                string setName = top.Name;
                hostNode = null;

                if (ForceLoadSetMap.GetInstance().IsTargetSetType(setName))
                {
                    ForceLoadSetTypeInfo info = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(setName);
                    string hostSetType = info.HostSetType;
                    string hostTopSetType = ConfigEditorUtility.GetTopSetTypeName(hostSetType);
                    if (string.IsNullOrEmpty(hostTopSetType))
                    {
                        // When no top set name is registered for the host type, the host type
                        // itself names the top node.
                        hostTopSetType = hostSetType;
                    }

                    var tops = ConfigEditorUtility.GetConfigModeBLTopNodes(blNode.Document);
                    // The loop does not stop at a match, so when several top nodes share the name,
                    // the last one wins.
                    foreach (INode node in tops)
                    {
                        if (node.Name.Equals(hostTopSetType))
                        {
                            // The host node is the first child of the first child of the matching
                            // top node.
                            hostNode = node.Children[0].Children[0];
                        }
                    }
                }

                return hostNode != null;
            }

            // edit of target mode, return null
            IRecord record = ConfigEditorUtility.GetBLTopRecord(blNode);
            string setType = record.RecSet.Name;
            if (ForceLoadSetMap.GetInstance().IsTargetSetType(setType))
            {
                // Otherwise, when the node's top record belongs to a target set type, it looks for
                // a reference field that points into this record from a host set.
                var refFields = record.ListAllReferFields();
                foreach (IRefField refField in refFields)
                {
                    // A reference field's parent is a record, and that record's parent is the set,
                    // so this is the set type that holds the reference.
                    string refSetType = refField.Parent.Parent.Name;
                    if (ForceLoadSetMap.GetInstance().IsHostSetType(refSetType, true))
                    {
                        ForceLoadSetTypeInfo info = ForceLoadSetMap.GetInstance().GetTargetSetTypeInfo(refSetType);
                        // Only the reference field registered for this host and target pair
                        // counts. Its record becomes the host.
                        if (info.TargtSetType == setType && info.ReffieldName == refField.Name)
                        {
                            hostNode = refField.Parent;
                            return true;
                        }
                    }
                }
            }

            hostNode = null;
            return false;
        }

        private static void ProduceFieldUniqueUiName(List<GuiFieldInfo> guiInforList)
        {
            // We have to duplicate the list, because the original list is the source for other Features.
            List<GuiFieldInfo> sortList = new List<GuiFieldInfo>(guiInforList);

            // Sorting by ordinal label places equal labels next to each other, so each run of
            // duplicates can be found in one pass.
            sortList.Sort((x, y) => string.Compare(x.UiLable, y.UiLable, StringComparison.Ordinal));
            int? startIdx = null;
            // Example with labels A, B, B, C: at i=1 A gets its own label; at i=2 a run starts at
            // 1; at i=3 the run 1 to 3 is made unique and, being last, C gets its own label.
            for (int i = 1; i < sortList.Count; i++)
            {
                if (sortList[i - 1].UiLable == sortList[i].UiLable)
                {
                    if (!startIdx.HasValue)
                    {
                        startIdx = i - 1;
                    }

                    // If it is the last one, process it as well
                    if (i == sortList.Count - 1)
                    {
                        // A run that reaches the end of the list is closed here, because no
                        // differing label follows to trigger the else branch.
                        MakeUiNameUnique(startIdx.Value, sortList.Count, sortList);
                    }
                }
                else
                {
                    if (startIdx.HasValue)
                    {
                        MakeUiNameUnique(startIdx.Value, i, sortList);

                        startIdx = null;
                    }
                    else
                    {
                        // A label that differs from its successor and starts no run is already
                        // unique.
                        sortList[i - 1].UniqueUiName = sortList[i - 1].UiLable;
                    }

                    // if it is the last one, process it as well
                    if (i == sortList.Count - 1)
                    {
                        sortList[i].UniqueUiName = sortList[i].UiLable;
                    }
                }
            }
        }

        /// <summary>
        /// Processes the half-open range from startIdx to endIdx. The items are the same objects as
        /// in GuiInfoCollection, so the names set here are visible through the original list.
        /// </summary>
        private static void MakeUiNameUnique(int startIdx, int endIdx, List<GuiFieldInfo> sortList)
        {
            for (int i = startIdx; i < endIdx; i++)
            {
                GuiFieldInfo fieldInfo = sortList[i];
                string uniqueName = fieldInfo.UiLable;
                if (!string.IsNullOrEmpty(fieldInfo.GroupResId))
                {
                    // Prefixes the group name, then the location name in front of that, giving
                    // "Location:Group:Label". Duplicates that share both prefixes stay identical.
                    uniqueName = PacResourceFactory.Instance().GetStringByResourceID(fieldInfo.GroupResId, null) + ":" + uniqueName;
                }

                if (!string.IsNullOrEmpty(fieldInfo.LocationResId))
                {
                    uniqueName = PacResourceFactory.Instance().GetStringByResourceID(fieldInfo.LocationResId, null) + ":" + uniqueName;
                }

                fieldInfo.UniqueUiName = uniqueName;
            }
        }

        private static string GetFieldUiName(INode field)
        {
            // The lookup needs the grandparent set type, so a node less than two levels deep has
            // no UI name.
            if (field.Parent == null || field.Parent.Parent == null)
            {
                return null;
            }

            string selFieldName = field.Name;
            var fieldNames = new List<string>() { selFieldName };

            // Reuses the special-mapping lookup with the node's own name as the only candidate.
            return GetSpecialFieldUiName(field, fieldNames, out selFieldName);
        }

        private static void AddSetGeneralField(List<GuiFieldInfo> guiInforList)
        {
            // The three general fields use the string editor control and take their labels
            // straight from Resources.
            var setNameGuiInfor = new GuiFieldInfo()
            {
                FieldName = ConfigEditorConst.SetName,
                ControlType = "RMStringFieldEditor",
                UiResourceID = "RMC_Title_Set_Name",
                UiLable = Resources.RMC_Title_Set_Name,
            };
            guiInforList.Add(setNameGuiInfor);

            var setCommentGuiInfor = new GuiFieldInfo()
            {
                FieldName = ConfigEditorConst.SetComment,
                ControlType = "RMStringFieldEditor",
                UiResourceID = "RMC_Model_Set_Comments",
                UiLable = Resources.RMC_Model_Set_Comments,
            };
            guiInforList.Add(setCommentGuiInfor);

            var setLastModifiedDateInfo = new GuiFieldInfo()
            {
                FieldName = ConfigEditorConst.SetLastModifiedDate,
                ControlType = "RMStringFieldEditor",
                UiResourceID = "RMC_Model_Set_LastModifiedDate",
                UiLable = Resources.RMC_Model_Set_LastModifiedDate,
            };
            guiInforList.Add(setLastModifiedDateInfo);
        }

        private static bool IsPacMatch(string pac)
        {
            // "COMMON" must match exactly, including case. Any other Pac is compared
            // case-insensitively with the running PAC identifier.
            if (string.Equals(pac, "COMMON", StringComparison.Ordinal))
            {
                return true;
            }

            return pac.ToLower(CultureInfo.CurrentCulture) == RuntimeInfo.PACIdentifier.ToString().ToLower(CultureInfo.CurrentCulture);
        }

        private static string TranslateSetName(string setName)
        {
            // Set names are translated through the "ID_Set_" resource id prefix.
            return PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + setName, null);
        }

        private static string TranslateResource(string resId)
        {
            if (string.IsNullOrWhiteSpace(resId))
            {
                return string.Empty;
            }

            // Only the first two ids are used. Example: "a;b" returns "A(B)", where A and B are
            // the translated strings, and any third id is ignored.
            var resIds = resId.Split(';');
            if (resIds.Length == 1)
            {
                return PacResourceFactory.Instance().GetStringByResourceID(resId, null);
            }

            var firstPart = PacResourceFactory.Instance().GetStringByResourceID(resIds[0], null);
            var secondPart = PacResourceFactory.Instance().GetStringByResourceID(resIds[1], null);
            return string.Format(CultureInfo.CurrentCulture, "{0}({1})", firstPart, secondPart);
        }

        private static string ReplaceId(string source, string target)
        {
            // Keeps the part of source before its first colon and takes the part of target after
            // its first colon. Target must contain a colon. Example: ("Host:1","Target:9") gives
            // "Host:9".
            return source.Split(':')[0] + ":" + target.Split(':')[1];
        }

        /// <summary>
        /// Returns the index of the occurrence of ch numbered count, counting from zero, or -1 if
        /// there are fewer occurrences. Example: "\P\H\F" with count 1 returns 2.
        /// </summary>
        private static int GetCharIndex(string str, char ch, int count)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == ch)
                {
                    if (count == 0)
                    {
                        return i;
                    }
                    else
                    {
                        count--;
                    }
                }
            }

            return -1;
        }

        private static void LoadGuiInfo(Stream xaml)
        {
            setPacInfo = new Dictionary<string, string>();
            setOrderStartIndexInfo = new Dictionary<string, int>();
            GuiInfoCollection = new Dictionary<string, List<GuiFieldInfo>>();
            XDocument guiDocument = XDocument.Load(xaml);
            // Each child of the root element is one set type, named by the element's local name.
            // Its Pac and OrderStartIndex attributes must be present, and a repeated set name
            // makes Add throw.
            foreach (XElement set in guiDocument.Root.Elements())
            {
                string setType = set.Name.LocalName;

                string typePac = set.Attribute("Pac").Value;
                setPacInfo.Add(setType, typePac);
                setOrderStartIndexInfo.Add(setType, int.Parse(set.Attribute("OrderStartIndex").Value, CultureInfo.CurrentCulture));

                List<GuiFieldInfo> guiFields = new List<GuiFieldInfo>();
                foreach (XElement fieldElement in set.Elements())
                {
                    // FieldName, ControlType and UiResourceID are required on every field element.
                    // The attributes read below are optional.
                    GuiFieldInfo field = new GuiFieldInfo()
                    {
                        FieldName = fieldElement.Attribute("FieldName").Value,
                        ControlType = fieldElement.Attribute("ControlType").Value,
                        UiResourceID = fieldElement.Attribute("UiResourceID").Value
                    };

                    if (!string.IsNullOrEmpty(field.UiResourceID))
                    {
                        field.UiLable = PacResourceFactory.Instance().GetStringByResourceID(field.UiResourceID, null);
                    }
                    else
                    {
                        // This placeholder label is later replaced in the constructor by
                        // TranslateResource, which returns an empty string for a blank id.
                        field.UiLable = field.FieldName + "(ResourceID missing)";
                    }

                    XAttribute parentFieldNameAttr = fieldElement.Attribute("ParentFieldName");
                    if (parentFieldNameAttr != null)
                    {
                        field.ParentFieldName = parentFieldNameAttr.Value;
                    }

                    XAttribute loctionResIdAttr = fieldElement.Attribute("LocationResId");
                    if (loctionResIdAttr != null)
                    {
                        field.LocationResId = loctionResIdAttr.Value;
                    }

                    XAttribute groupResIdAttr = fieldElement.Attribute("GroupResId");
                    if (groupResIdAttr != null)
                    {
                        field.GroupResId = groupResIdAttr.Value;
                    }

                    XAttribute attr = fieldElement.Attribute("ShowDecimalEditor");
                    if (attr != null)
                    {
                        // bool.Parse accepts only "True" or "False", ignoring case. Any other text
                        // throws, and the constructor's catch then empties the caches.
                        field.ShowDecimalEditor = bool.Parse(attr.Value);
                    }

                    attr = fieldElement.Attribute("ShowHexEditor");
                    if (attr != null)
                    {
                        field.ShowHexEditor = bool.Parse(attr.Value);
                    }

                    attr = fieldElement.Attribute("ShowOctEditor");
                    if (attr != null)
                    {
                        field.ShowOctEditor = bool.Parse(attr.Value);
                    }

                    attr = fieldElement.Attribute("IsStepIgnored");
                    if (attr != null)
                    {
                        field.IsStepIgnored = bool.Parse(attr.Value);
                    }

                    attr = fieldElement.Attribute("HexMask");
                    if (attr != null)
                    {
                        field.HexMask = attr.Value;
                    }

                    attr = fieldElement.Attribute("Mask");
                    if (attr != null)
                    {
                        field.Mask = attr.Value;
                    }

                    attr = fieldElement.Attribute("IsSortRequired");
                    if (attr != null)
                    {
                        field.IsSortRequired = bool.Parse(attr.Value);
                    }

                    attr = fieldElement.Attribute("MaxLength");
                    if (attr != null)
                    {
                        // Parsed with the current culture.
                        field.MaxLength = int.Parse(attr.Value, CultureInfo.CurrentCulture);
                    }

                    attr = fieldElement.Attribute("UpperCaseOnly");
                    if (attr != null)
                    {
                        field.UpperCaseOnly = bool.Parse(attr.Value);
                    }

                    XAttribute visibleInAttr = fieldElement.Attribute("VisibleIn");
                    if (visibleInAttr != null)
                    {
                        field.VisibleIn = visibleInAttr.Value;
                    }

                    XAttribute visibleAtAttr = fieldElement.Attribute("IsInGridEditingOnly");
                    if (visibleAtAttr != null)
                    {
                        field.IsInGridEditingOnly = bool.Parse(visibleAtAttr.Value);
                    }

                    XAttribute showingSetNameAttr = fieldElement.Attribute("IsShowingSetName");
                    if (showingSetNameAttr != null)
                    {
                        field.IsShowingSetName = bool.Parse(showingSetNameAttr.Value);
                    }

                    guiFields.Add(field);
                }

                GuiInfoCollection.Add(setType, guiFields);
            }
        }

        /// <summary>
        /// Processing fields which without mapping parameters like RfBandCombin、OperationalModeClass
        /// </summary>
        /// <param name="leftBlPath">The left bl path.</param>
        /// <param name="record">The record.</param>
        /// <returns></returns>
        private static List<string> GetSpecialMapping(string leftBlPath, IRecord record)
        {
            // Cached per set name. The lock serializes building and reading the mapping.
            lock (specialFieldMapping)
            {
                // Processing field record rfbandcombin
                if (!specialFieldMapping.ContainsKey(record.Parent.Name))
                {
                    Dictionary<string, List<string>> specialMapping = new Dictionary<string, List<string>>();
                    // Builds the UI field collection for the first record seen of this set type.
                    // The mapping from that record is then reused for every record of the type.
                    var fields = ConfigUIModelFactoryProxy.Instance.CreateFieldCollection(record, false, false);
                    int indexBase = record.FullName.Length;
                    foreach (var field in fields)
                    {
                        // Only UI fields backed by a node strictly below this record take part.
                        if (field.Node == null || !IsDecendent(record, field.Node))
                        {
                            continue;
                        }

                        // The node path is taken relative to the record, skipping one separator
                        // character.
                        string childSetName = field.Node.FullName.Substring(indexBase + 1);

                        // fields with UI mapping, such as RF bands, will not be added to specialMapping.
                        if (childSetName.Equals(field.Name))
                        {
                            continue;
                        }

                        List<string> fieldsList;
                        if (!specialMapping.ContainsKey(childSetName))
                        {
                            fieldsList = new List<string>();
                        }
                        else
                        {
                            fieldsList = specialMapping[childSetName];
                            // The list is removed and added back under the same key. This has the
                            // same effect as appending to it in place.
                            specialMapping.Remove(childSetName);
                        }

                        fieldsList.Add(field.Name);
                        specialMapping.Add(childSetName, fieldsList);
                    }

                    specialFieldMapping.Add(record.Parent.Name, specialMapping);
                }

                var curMapping = specialFieldMapping[record.Parent.Name];

                if (curMapping.ContainsKey(leftBlPath))
                {
                    return curMapping[leftBlPath];
                }

                return null;
            }
        }

        private static bool IsDecendent(INode parent, INode child)
        {
            // Only strict ancestors are compared, so a node is never its own descendant.
            for (var ancestor = child.Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                if (ancestor == parent)
                {
                    return true;
                }
            }

            return false;
        }

        private static string GetSpecialFieldUiName(INode field, List<string> fieldNames, out string selFieldName)
        {
            selFieldName = null;
            // The grandparent of a field is its set. For a sub set node, it is the set that
            // contains the sub set's parent record.
            string setType = field.Parent.Parent.Name;

            List<GuiFieldInfo> guiFields;
            if (GuiInfoCollection.ContainsKey(setType))
            {
                guiFields = GuiInfoCollection[setType];
            }
            else
            {
                // Outside reduce-shareable-set mode, a set type without GUI info simply yields no
                // name.
                if (RuntimeInfo.IsReduceShareableSetMode)
                {
                    // reduce mode - use the Name of the Set that the corresponding Host Set has as the Project Set
                    ForceLoadSetTypeInfo setTypeInfo = ForceLoadSetMap.GetInstance().GetHostSetTypeInfo(setType);
                    if (setTypeInfo != null)
                    {
                        setType = setTypeInfo.HostSetType;
                        if (!GuiInfoCollection.ContainsKey(setType))
                        {
                            return null;
                        }

                        guiFields = GuiInfoCollection[setType];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            // Looking for a field consistent with the content of the lost mapping field
            foreach (string fieldName in fieldNames)
            {
                var target = guiFields.Find(x => x.FieldName == fieldName);
                if (target != null)
                {
                    selFieldName = fieldName;
                    return target.UiLable;
                }
            }

            return null;
        }

        private static List<INode[]> GenerateBlPathSections(INode blNode)
        {
            List<INode[]> result = new List<INode[]>();
            // A field adds its own [field, null] section after the chain of its parent record.
            if ((blNode as IField) != null)
            {
                IRecord record = (IRecord)blNode.Parent;
                result = GenerateBlRecordPathSections(record);

                result.Add(new INode[] { blNode, null });
                return result;
            }

            IRecord rec = blNode as IRecord;
            if (rec != null)
            {
                return GenerateBlRecordPathSections(rec);
            }

            if (blNode is IRecSet)
            {
                // A top-level set node forms a single section. A nested one follows the chain of
                // its parent record.
                if (ConfigEditorUtility.InTheTopLevel(blNode as IRecSet))
                {
                    return new List<INode[]>() { new INode[] { blNode, null } };
                }

                List<INode[]> parentSections = GenerateBlRecordPathSections((IRecord)blNode.Parent);
                parentSections.Add(new INode[] { blNode, null });
                return parentSections;
            }

            // Any node that is not a field, record or set throws.
            throw new NotImplementedException("No this case");
        }

        private static List<INode[]> GenerateBlRecordPathSections(IRecord record)
        {
            List<INode[]> recordPath = new List<INode[]>();
            IRecSet recSet = (IRecSet)record.Parent;
            while (true)
            {
                // Each level records the set and the record it holds. The walk then climbs from
                // that set to the record that contains it.
                recSet = (IRecSet)record.Parent;

                INode[] recodeTreePath = new INode[] { recSet, record };
                recordPath.Add(recodeTreePath);

                // Stops at the top-level set, so the top-level section is included.
                if (ConfigEditorUtility.InTheTopLevel(recSet))
                {
                    break;
                }

                record = (IRecord)recSet.Parent;
            }

            // Collected from the bottom up, then reversed so sections run from the top level down.
            recordPath.Reverse();
            return recordPath;
        }

        private static RfNodeType GetType(INode node)
        {
            if (node is IRecSet)
            {
                return RfNodeType.SetNode;
            }
            else if (node is IRecord)
            {
                return RfNodeType.RecordNode;
            }
            else
            {
                // Any node that is neither a set nor a record is reported as a field.
                return RfNodeType.FieldNode;
            }
        }

        /// <summary>
        /// 去除前面初始化setPacInfo和GuiInfoCollection时添加的不允许显示的set
        /// </summary>
        private static void RemoveHidenSetAndFields()
        {
            foreach (string setName in hiddenFieldTbl.Keys)
            {
                if (GuiInfoCollection.ContainsKey(setName))
                {
                    var fieldInfoList = GuiInfoCollection[setName];
                    var setElemTbl = hiddenFieldTbl[setName];
                    int i = 0;
                    // The index moves on only when nothing was removed, so consecutive hidden
                    // fields are all caught.
                    while (i < fieldInfoList.Count)
                    {
                        if (setElemTbl.ContainsKey(fieldInfoList[i].FieldName))
                        {
                            fieldInfoList.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }

            foreach (string embeddedSetName in hiddenSetTbl.Keys)
            {
                // Hidden embedded sets are dropped from both the GUI info and the Pac table, so
                // their own field lists and set-type entries disappear.
                GuiInfoCollection.Remove(embeddedSetName);
                setPacInfo.Remove(embeddedSetName);
            }
        }

        /// <summary>
        /// 初始化哪些set和field 是不允许显示
        /// 使用visibleIn属性来过滤是否允许显示
        /// </summary>
        private static void FieldSetsAndFieldNotAllowToDisplay()
        {
            hiddenSetTbl = new Dictionary<string, bool>();
            hiddenFieldTbl = new Dictionary<string, Dictionary<string, bool>>();
            foreach (string setName in GuiInfoCollection.Keys)
            {
                Dictionary<string, bool> readyFields = new Dictionary<string, bool>();
                // Every set gets an entry, so IsFieldAllowDisplay finds the set and checks field
                // names.
                hiddenFieldTbl.Add(setName, readyFields);
                var fieldInfoList = GuiInfoCollection[setName];
                foreach (GuiFieldInfo field in fieldInfoList)
                {
                    if (IsDisplayAllowed(field.VisibleIn))
                    {
                        continue;
                    }

                    // A hidden field that names another set type hides that whole set instead of
                    // the field.
                    if (GuiInfoCollection.ContainsKey(field.FieldName))
                    {
                        // some field is also a sub set while also need hiding, e.g. HFPControlPanel.ControlItemsV2
                        if (!hiddenSetTbl.ContainsKey(field.FieldName))
                        {
                            hiddenSetTbl.Add(field.FieldName, false);
                        }
                    }
                    else
                    {
                        if (!readyFields.ContainsKey(field.FieldName))
                        {
                            readyFields.Add(field.FieldName, false);
                        }
                    }
                }

                // Sets whose embedded name is hidden also hide the three general fields that the
                // constructor added.
                if (!IsShowingEmbeddedSetName(setName))
                {
                    if (!readyFields.ContainsKey(ConfigEditorConst.SetName))
                    {
                        readyFields.Add(ConfigEditorConst.SetName, false);
                    }

                    if (!readyFields.ContainsKey(ConfigEditorConst.SetComment))
                    {
                        readyFields.Add(ConfigEditorConst.SetComment, false);
                    }

                    if (!readyFields.ContainsKey(ConfigEditorConst.SetLastModifiedDate))
                    {
                        readyFields.Add(ConfigEditorConst.SetLastModifiedDate, false);
                    }
                }
            }
        }

        /// <summary>
        /// 通过visibleIn的包含关键词判读GUI(Field与set都可能带有visibleIn）是否应该描绘
        /// </summary>
        /// <param name="visibleIn"></param>
        /// <returns></returns>
        private static bool IsDisplayAllowed(string visibleIn)
        {
            if (string.IsNullOrEmpty(visibleIn))
            {
                // If not specified, it will be displayed in all cases.
                return true;
            }

            // Empty entries are dropped, so ";" yields no entries. The loop below then never
            // returns, and the result is false.
            var checkRes = visibleIn.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            // More than two entries always allow display.
            if (checkRes.Length > 2)
            {
                // The internal label is Labtol GUIid, the remaining elements adaptation is not IVPP configuration, it needs to be displayed.
                return true;
            }

            foreach (var item in checkRes)
            {
                // Comparison is ordinal and case-sensitive after trimming. Example: "Depot" or
                // "Depot;Labtool" hides the field, while "Depot;X" shows it.
                if (!string.Equals(item.Trim(), "Depot") && !string.Equals(item.Trim(), "Labtool"))
                {
                    // Fields of the new label configuration are not affected.
                    return true;
                }
            }

            return false;
        }

        private static void InitShowingEmbeddedSetNameDict()
        {
            embededSetInfors = new Dictionary<string, EmbeddedSetInfo>();
            foreach (string setName in GuiInfoCollection.Keys)
            {
                var fieldInfoList = GuiInfoCollection[setName];
                foreach (GuiFieldInfo field in fieldInfoList)
                {
                    // Each embedded-set editor field registers its field name, which is the
                    // embedded set type. A name registered twice makes Add throw, and the
                    // constructor's catch handles it.
                    if (field.ControlType == "RMEmbeddedSetFieldEditor")
                    {
                        var embeddedSetInfo = new EmbeddedSetInfo();

                        // Support ShowingSetName and InGridEditingOnly attributes
                        if (field.IsShowingSetName != null)
                        {
                            // Only an explicit false changes the default, so a missing or true
                            // attribute keeps the set name shown.
                            if (false == field.IsShowingSetName)
                            {
                                embeddedSetInfo.ShowingSetName = false;
                            }
                        }

                        if (field.IsInGridEditingOnly != null)
                        {
                            // Only an explicit true marks grid-only editing.
                            if (field.IsInGridEditingOnly == true)
                            {
                                embeddedSetInfo.InGridEditorOnly = true;
                            }
                        }

                        embededSetInfors.Add(field.FieldName, embeddedSetInfo);
                    }
                    else if (field.ControlType == "RMASTROContactList")
                    {
                        // RMASTROContactList which is like a embededset display, and can't display set name
                        var embeddedSetInfo = new EmbeddedSetInfo();
                        // Contact lists are registered like embedded sets with the name hidden, so
                        // IsShowingEmbeddedSetName returns false for them.
                        embeddedSetInfo.ShowingSetName = false;
                        embeddedSetInfo.InGridEditorOnly = false;
                        embededSetInfors.Add(field.FieldName, embeddedSetInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Compare function to make sorting used in AGPS RFC.
        /// </summary>
        private class GuiFieldInfoComparer : IComparer<GuiFieldInfo>
        {
            public int Compare(GuiFieldInfo x, GuiFieldInfo y)
            {
                // Orders fields by FieldName using the current culture's string comparison.
                return string.Compare(x.FieldName, y.FieldName, StringComparison.CurrentCulture);
            }
        }

        /// <summary>
        /// Display flags for one embedded set type, read through CanShowEmbeddedSetName and
        /// CanShowInGridEditingOnly.
        /// </summary>
        private class EmbeddedSetInfo
        {
            public bool ShowingSetName;
            public bool InGridEditorOnly;

            public EmbeddedSetInfo()
            {
                // The defaults show the set name and allow editing outside the grid. The XML
                // attributes can only flip each flag away from its default.
                this.ShowingSetName = true;
                this.InGridEditorOnly = false;
            }
        }
    }
}
