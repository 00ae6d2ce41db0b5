/*
 * Keeps a list of invalid items shown in the UI in step with the invalid nodes that a
 * business-layer document reports, for either a Configuration root or a Set root. Refresh takes a
 * copy of the document's invalid node list. It first reconciles the items for unloaded referenced
 * sets, which are keyed by string. It then reconciles the per-node items, which are keyed by node
 * reference: stale items are removed, items whose error changed are updated in place, and new ones
 * are appended. The dictionaries belong to the root node and persist between calls, so each call
 * only diffs against the previous state. A static flag asks the next Refresh to also drop items
 * whose stored path no longer matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class InvalidNodesReporter
    {
        /// <summary>
        /// Created lazily on the first GetInstance call and returned on every later call.
        /// </summary>
        private static InvalidNodesReporter _singletonInstance = null;
        /// <summary>
        /// Static, so it is shared by every caller; Refresh reads it and resets it to false when it
        /// reaches its end.
        /// </summary>
        private static bool _needCheckGUIPath = false;

        private InvalidNodesReporter()
        {
        }

        public static InvalidNodesReporter GetInstance()
        {
            if (_singletonInstance == null)
            {
                _singletonInstance = new InvalidNodesReporter();
            }

            return _singletonInstance;
        }

        public bool NeedCheckGUIPath
        {
            get { return _needCheckGUIPath; }
            set
            {
                if (value != _needCheckGUIPath)
                {
                    _needCheckGUIPath = value;
                }
            }
        }

        /// <summary>
        /// Sends a pane notification only for Configuration or Set roots, with 0 by default or -1
        /// when the document reports pending new invalid nodes. A null document or any other node
        /// type sends nothing, and exceptions from the notification are swallowed.
        /// </summary>
        public void CheckIfNewUIInvalidNodesComing(ITreeNode rootNode)
        {
            IBLDocument blDoc = ConfigEditorUtility.GetBLDoc(rootNode);
            if (null != blDoc)
            {
                try
                {
                    //notify the output pane
                    if (rootNode is Configuration)
                    {
                        // A Configuration reports to the output pane here, while the Set branch
                        // below reports to the invalids pane.
                        KeyValuePair<DockPanelNames, int> changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPane, 0);
                        if (blDoc.CheckIfNewUIInvalidNodesNotificationComing())
                        {
                            changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPane, -1);
                        }

                        InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(changedPair);
                    }
                    else if (rootNode is Set)
                    {
                        KeyValuePair<DockPanelNames, int> changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.InvalidsPane, 0);
                        if (blDoc.CheckIfNewUIInvalidNodesNotificationComing())
                        {
                            changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.InvalidsPane, -1);
                        }

                        InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(changedPair);
                    }
                }
                catch
                {
                    //it can really happen because when rmc switch from expert to normal mode, the up level set in expert try to refresh the details view, however, it may was closed already. 
                }
            }

        }
        /// <summary>
        /// Resolves the document, the UI collection and both bookkeeping dictionaries from the
        /// root, reconciles them, then notifies the matching pane with the resulting item count.
        /// </summary>
        public void Refresh(ITreeNode rootNode)
        {
            try
            {
                ObservableCollectionFast<InvalidResultItem> invalidObservers = null;
                IDictionary<string, InvalidResultItem> unloadSetDict =null;
                IDictionary<INode, InvalidResultItem> invalidNodesDict = null;
                IBLDocument blDoc = null;

                if(rootNode is Configuration)
                {
                    Configuration cfg = rootNode as Configuration;
                    blDoc = cfg.BLDocument;
                    // The as-cast yields null if the source collection is of another type, and a
                    // null here skips the whole update below.
                    invalidObservers = cfg.Invalids.SourceCollection as ObservableCollectionFast<InvalidResultItem>;
                    invalidNodesDict = cfg.InvalidNodesDictionary;
                    unloadSetDict = cfg.UnloadNodesDictionary;
                }
                else
                    if (rootNode is Set)
                    {
                        Set set = rootNode as Set;
                        // Sets without a BL record, or not in TelePortMode, return at once; this
                        // also skips the flag reset at the end, so a pending path check survives
                        // to the next call.
                        if (null == set.BLRecord || !set.TelePortMode)
                            return;
                        blDoc = set.BLRecord.Document;
                        invalidObservers = set.Invalids.SourceCollection as ObservableCollectionFast<InvalidResultItem>;
                        invalidNodesDict = set.InvalidNodesDictionary;
                        unloadSetDict = set.UnloadNodesDictionary;
                    }


                if (null != invalidObservers && null != blDoc)
                {
                    // ToList makes a private copy because UpdateInvalidNodes removes matched nodes
                    // from it. UpdateUnloadedNodes must therefore run first, while the list still
                    // holds every invalid node.
                    List<INode> blInvalidNodes = blDoc.GetInvalidNodeList().ToList<INode>();
                    UpdateUnloadedNodes(invalidObservers, blInvalidNodes, unloadSetDict, blDoc);
                    // The static flag is passed by value, so the path check applies to this one
                    // run.
                    UpdateInvalidNodes(invalidObservers, blInvalidNodes, invalidNodesDict, _needCheckGUIPath);

                    try
                    {
                        //notify the output pane
                        if (rootNode is Configuration)
                        {
                            // The count is taken after both updates, so it includes unloaded-set
                            // items as well as per-node items.
                            KeyValuePair<DockPanelNames, int> changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.OutputPane, invalidObservers.Count);
                            InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(changedPair);
                        }
                        else if (rootNode is Set)
                        {
                            KeyValuePair<DockPanelNames, int> changedPair = new KeyValuePair<DockPanelNames, int>(DockPanelNames.InvalidsPane,
                               invalidObservers.Count);
                            InteractionFactory.GetInstance().NotifyOutputPaneItemChanged(changedPair);
                        }
                    }
                    catch 
                    {
                        //it can really happen because when rmc switch from expert to normal mode, the up level set in expert try to refresh the details view, however, it may was closed already. 
                    }

                }

                // Clearing here makes a path check a one-shot request that NeedCheckGUIPath must
                // set again before each Refresh that needs it.
                _needCheckGUIPath = false;
            }
            catch (Exception e)
            {
                // Any exception escaping the update is logged at error level; the flag is not
                // reset in that case.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(e, LoggingLevel.Error);
            }

        }

        /// <summary>
        /// Diffs the stored string-keyed items against the unloaded references derived from the
        /// current invalid nodes. For example, with stored {A, B} and current {B, C}: B is kept and
        /// dropped from the current set, A is removed from the dictionary and the UI, and C is
        /// converted and added.
        /// </summary>
        private static void UpdateUnloadedNodes(ObservableCollectionFast <InvalidResultItem> uiInvalidList, List<INode> blInvalidNodes,
            IDictionary<string, InvalidResultItem> _unloadSetDict, IBLDocument blDoc)
        {
            var currentUnloadSetDict = ConfigEditorUtility.GetUnloadNodes(blInvalidNodes);

            //check remove 
            List<KeyValuePair<String, InvalidResultItem>> unloadSetToBeRemoveList = new List<KeyValuePair<string, InvalidResultItem>>();
            // Keys to delete are gathered first and removed after the loop, because a dictionary
            // cannot be modified while it is being enumerated.
            foreach (var unloadPair in _unloadSetDict)
            {
                if (currentUnloadSetDict.ContainsKey(unloadPair.Key))
                {
                    // Removing matched keys leaves only new keys in the current set, so the add
                    // loop below sees just those.
                    currentUnloadSetDict.Remove(unloadPair.Key);
                    continue;
                }

                unloadSetToBeRemoveList.Add(unloadPair);
            }

            if (unloadSetToBeRemoveList.Any())
            {
                foreach (var unloadPair in unloadSetToBeRemoveList)
                {
                    _unloadSetDict.Remove(unloadPair.Key);
                }

                List<InvalidResultItem> removeList = (from rc in unloadSetToBeRemoveList select rc.Value).ToList<InvalidResultItem>();
                // Removing all stale items in one RemoveRange call updates the UI collection as a
                // batch.
                uiInvalidList.RemoveRange(removeList);

                unloadSetToBeRemoveList.Clear();
            }


            //add 
            List<InvalidResultItem> unloadSetToBeAddedList = new List<InvalidResultItem>();
            foreach (var unloadPair in currentUnloadSetDict)
            {
                if (!_unloadSetDict.ContainsKey(unloadPair.Key))
                {
                    IRefField refField = unloadPair.Value;
                    
                    InvalidResultItem uiModel = ToUiModel(refField, blDoc);
                    // A key whose conversion returns null is not stored, so it is tried again on
                    // the next refresh.
                    if (null != uiModel)
                    {
                        _unloadSetDict.Add(unloadPair.Key, uiModel);
                        unloadSetToBeAddedList.Add(uiModel);
                    }
                }
            }

            if (unloadSetToBeAddedList.Any())
            {
                uiInvalidList.AddRange(unloadSetToBeAddedList);
                unloadSetToBeAddedList.Clear();
            }
        }

        /// <summary>
        /// Removes a stored item when its node is no longer invalid, when a requested path check
        /// fails, or when the node's set is not visible. It refreshes matched items in place and
        /// removes matched nodes from the list. The remaining nodes are then filtered and added as
        /// new items.
        /// </summary>
        private static void UpdateInvalidNodes(ObservableCollectionFast<InvalidResultItem> uiInvalidList, List<INode> blInvalidNodes, IDictionary<INode, InvalidResultItem> _invalidDict,
            bool needCheckGUIPath)
        {
            List<InvalidResultItem> removeList = new List<InvalidResultItem>();
            foreach (var pair in _invalidDict)
            {
                InvalidResultItem resultItem = pair.Value;
                // Matching is by reference identity, so a different node instance counts as gone
                // even if it is equal in value.
                INode blNode = blInvalidNodes.Find(x => ReferenceEquals(x, pair.Key));
                if (null == blNode)
                {
                    removeList.Add(resultItem);
                }
                else if (needCheckGUIPath && (resultItem.Path != RfGuiPathHandler.GetGuiPath(blNode).Path))
                {
                    removeList.Add(resultItem);
                }
                else if (!ConfigEditorUtility.IsVisibleBLSet(blNode))
                {
                    removeList.Add(resultItem);
                }
                else
                {
                    // The error code is compared as the decimal string of MsgCode's integer value,
                    // the same format ToUiModel stores; for example, a code of 12 becomes "12".
                    CPSMessage cpsMessage = blNode.InvalidError;
                    //check level and messages. 
                    string error = ((int)cpsMessage.MsgCode).ToString(CultureInfo.CurrentCulture);
                    //if error messages are different, use the new to replace the old. 
                    if (resultItem.ErrorCode != error)
                    {
                        InvalidResultItem rltItem = ToUiModel(blNode, cpsMessage);
                        // Copy overwrites the existing item rather than replacing it, so the UI
                        // list keeps the same instance.
                        resultItem.Copy(rltItem);
                    }

                    //if description messages are different, use the new to replace the old.
                    bool parametersVerify = ToolsUtility.CompareStringArray(cpsMessage.parameters, resultItem.DesParameter);
                    // If both the code and the parameters differ, the item is rebuilt and copied
                    // twice; the result is the same.
                    if (false == parametersVerify)
                    {
                        InvalidResultItem rltItem = ToUiModel(blNode, cpsMessage);
                        resultItem.Copy(rltItem);
                    }

                    // Taking matched nodes out of the list leaves only unmatched nodes for the add
                    // loop. Nodes dropped for a path mismatch stay in the list and are re-added
                    // below with a freshly built path.
                    blInvalidNodes.Remove(blNode);
                }
            }

            if (removeList.Any())
            {
                foreach (InvalidResultItem resultItem in removeList)
                {
                    // Removal is keyed by the item's BLNode, which ToUiModel sets to the same node
                    // reference that serves as the dictionary key.
                    _invalidDict.Remove(resultItem.BLNode);
                }
                uiInvalidList.RemoveRange(removeList);
                removeList.Clear();
            }

            List<InvalidResultItem> addList = new List<InvalidResultItem>();
            foreach (var blNode in blInvalidNodes)
            {
                CPSMessage cpsMsg = blNode.InvalidError;
                // Tiered-out messages, nodes in invisible sets and radio-specific fields never get
                // an item here.
                if (ConfigEditorUtility.IsTieredOutField(cpsMsg))
                {
                    continue;        //do not add this node.                                                                 
                }
                if (!ConfigEditorUtility.IsVisibleBLSet(blNode))
                {
                    continue; //do not add this node.
                }

                if (blNode is IField && (blNode as IField).IsRadioSpecific)
                {
                    continue;
                }

                // Guards against adding a second item for a node that is already tracked.
                if (!_invalidDict.ContainsKey(blNode))
                {
                    InvalidResultItem uiModel = ToUiModel(blNode, cpsMsg);
                    _invalidDict.Add(blNode, uiModel);
                    addList.Add(uiModel);
                }

            }

            if (addList.Any())
            {
                uiInvalidList.AddRange(addList);
            }

        }

        /// <summary>
        /// Returns null when there is no message. Otherwise the description is the resource string
        /// for the message code, with its numbered placeholders filled from the parameters when
        /// there are any.
        /// </summary>
        private static InvalidResultItem ToUiModel(INode blNode, CPSMessage cpsMsg)
        {
            InvalidResultItem resultItem = null;
            if (null != cpsMsg)
            {
                RfGuiPath guiPath = RfGuiPathHandler.GetGuiPath(blNode);
                string errorCode = ((int)cpsMsg.MsgCode).ToString(CultureInfo.CurrentCulture);
                string description = string.Empty;

                if ((cpsMsg.parameters != null) && (cpsMsg.parameters.Length > 0))
                {
                    var descriptionTemplate = PacResourceFactory.Instance().GetStringByErrorAndResourceID(cpsMsg.MsgCode.ToString(), null);
                    description = string.Format(CultureInfo.CurrentCulture, descriptionTemplate, cpsMsg.parameters);
                }
                else
                {
                    description = PacResourceFactory.Instance().GetStringByErrorAndResourceID(cpsMsg.MsgCode.ToString(), null);
                }

                resultItem = new InvalidResultItem(blNode, guiPath, errorCode, description, cpsMsg.MessageLevel, cpsMsg.parameters);
                // A radio-specific field gets a path made of its localized name in brackets
                // followed by a fixed resource text, instead of its GUI path.
                if (blNode is IField && (blNode as IField).IsRadioSpecific)
                {
                    resultItem.IsRadioSpecific = true;
                    string invalidFieldName = PacResourceFactory.Instance().GetStringByResourceID((blNode as IField).Name, null);
                    resultItem.Path = string.Format(CultureInfo.CurrentCulture, "[{0}],{1}", invalidFieldName, Resources.RadioSpecificFieldsShallModifyOnRMC);
                }
            }


            return resultItem;
        }

        /// <summary>
        /// Builds a warning item for a reference to a set that is not loaded. It returns null
        /// unless both the reference type and the value are non-empty and the target top-level set
        /// exists, is UI-visible and is shareable.
        /// </summary>
        private static InvalidResultItem ToUiModel(IRefField blRefField, IBLDocument blDoc)
        {
            InvalidResultItem resultItem = null;
            //Unload Sets
            string reference = string.IsNullOrEmpty(blRefField.CurReferSetType) ? blRefField.AvaiRefSetTypeLst[0] : blRefField.CurReferSetType;
            string referenceValue = blRefField.Value;
            if (!string.IsNullOrEmpty(reference) && !string.IsNullOrEmpty(referenceValue))
            {
                string targetTopSetType = reference;
                bool isEmbeddedSet = ConfigEditorUtility.IsBLEmbeddedRecord(reference);
                if (isEmbeddedSet)
                {
                    // Embedded set types are mapped to their parent top-level set category,
                    // because only top-level sets are looked up in the document below.
                    targetTopSetType = ConfigEditorServiceFactory.Instance.GetParentSetCategoryByEmbeddedSetInTeleport(reference).Name;
                }

                IRecSet relationSet = null;
                IList<IRecSet> topSetList = blDoc.GetTopSetList();
                // Takes the first top-level set whose name matches, or null when none does.
                var readResult = topSetList.FirstOrDefault(x => (x.Name == targetTopSetType));
                if (null != readResult)
                {
                    relationSet = readResult;
                }

                if (null != relationSet)
                {
                    if (relationSet.UIVisible)
                    {
                        if (ConfigEditorUtility.IsShareableSet(targetTopSetType))
                        {
                            resultItem = new InvalidResultItem(blRefField);
                            resultItem.Type = RfNodeType.Set;
                            resultItem.ArrayFieldPath = new[] {targetTopSetType};

                            string targetSetTitle =
                                PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + reference);
                            // The path is a backslash followed by the set title; for example, a
                            // title "Zones" gives "\Zones".
                            resultItem.Path = string.Format(CultureInfo.CurrentCulture, "\\{0}", targetSetTitle);

                            resultItem.Description = Resources.RMC_InvalidNode_UnloadSet;
                            resultItem.MessageLevel = MessageLevel.Warning;
                        }
                    }
                }

            }

            return resultItem;
        }

    }
}
