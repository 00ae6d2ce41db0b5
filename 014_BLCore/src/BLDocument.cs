namespace BL.Core
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime;
    using System.Runtime.Serialization;

    using Utility;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Threading;
    using CommonUtility;
    using Interface;

    /// Business Document used by Business Layer.
    /// Business Document is a document used by Business Layer, aim to provide a operation platform for Business Model. It contains all the calling for Undo Redo.
    [Serializable, DataContract(IsReference = true)]
    public sealed class BLDocument : IBLDocumentHelper, IBLDocumentInternal, IBLDocument, IDisposable
    {
        #region fields

        /// Flag constant to identify the initial state of DL Object
        private const ulong CleanFlag = 0;

        /// Modify Flag used by Business Layer
        [NonSerialized]
        private ulong modifyFlag = BLDocument.CleanFlag;

        [DataMember]
        private ProductFamily _productLine;

        [DataMember]
        private readonly ConcurrentDictionary<Int64, bool> _lockFlagList = new ConcurrentDictionary<Int64, bool>();

        int countOfNewRecordsWhenEnterEditMode;

        HashSet<INode> _newInvalidNodes = null;

        HashSet<INode> newInvalidNodes
        {
            get
            {
                if (_newInvalidNodes == null)
                    _newInvalidNodes = new HashSet<INode>();
                return _newInvalidNodes;
            }
        }

        /// <summary>
        /// Root nodes within which editing is allowed while the document is in restricted edit
        /// </summary>
        [DataMember]
        private List<INode> resEditRootNodes;

        private const int NewInvalidNodes_Threshold = 1024;

        [DataMember]
        private bool _isCurConfiguationWiMVO;

        /// The root node of BL Document
        [DataMember]
        private BLNodeSet _rootNode;

        /// Flag indicating if the document is enabled to undo Redo
        [DataMember]
        private bool enableUndoRedo = false;

        /// The reference for constraint manger of the document
        [DataMember]
        private ConstraintManager _constraintManager;
        public ConstraintManager ConstraintManager
        {
            get { return _constraintManager; }
        }

        /// Mode of the document, only support BOthModel mode
        [DataMember]
        private DocMode _docMode;

        /// Operation mode of document, used when operate the document, access from internal only
        [DataMember]
        internal OperationMode _operationMode;

        [DataMember]
        internal OperationAddiMode OperationAddiMode;
        /// <summary>
        /// Gets the Operation Mode of Document 
        /// </summary>
        public OperationMode OperationMode
        {
            get { return _operationMode; }
        }
        
        [DataMember]
        private bool _logUserInput;

        #endregion
        #region properties

        public ProductFamily ProductLine
        {
            get { return _productLine; }
            set
            {
                _productLine = value;
            }
        }

        public DocMode DocMode
        {
            get { return _docMode; }
            private set { _docMode = value; }
        }

        public bool LogUserInput
        {
            get { return _logUserInput; }
            set { _logUserInput = value; }
        }

        [NonSerialized]
        private MessageManager _msgManager;
        private MessageManager msgManager
        {
            get
            {
                if (_msgManager == null)
                {
                    _msgManager = new MessageManager();
                }
                return _msgManager;
            }
        }

        public KeyFieldDocManager DocKeyManager
        {
            get { return _docKeyManager; }
        }

        public BLNodeSet RootNode
        {
            get { return _rootNode; }
            set { _rootNode = value; }
        }

        /// <summary>
        /// BL document's cp version, usually softpack's cp version
        /// </summary>
        [DataMember]
        private BLVersion _cpVersion = new BLVersion();
        public BLVersion CPVersion
        {
            get { return _cpVersion; }
        }

        [DataMember]
        private string _originalConfigurationVersion = string.Empty;

        public IRecord CurConfiguration
        {
            get
            {
                // assume their can not be more than one top record, true by far.
                return (_rootNode.ConfigsSet as IRecSetInternal)?.FirstRecordInternal;

            }
        }

        public bool IsCurConfiguationWiMVO
        {
            get { return this._isCurConfiguationWiMVO; }
            set { this._isCurConfiguationWiMVO = value; }
        }

        public IRecSet ConfigurationSet
        {
            get { return _rootNode.ConfigsSet as IRecSet;  }
        }

        public IRecSet RadioSet
        {
            get { return _rootNode.RadiosSet as IRecSet; }
        }

        public IRecord CurRadio
        {
            get { return (_rootNode.RadiosSet as IRecSetInternal)?.FirstRecordInternal; }
        }

        public ConstraintLevel DocConstraintLevel
        {
            get { return this._docConstraintLevel; }
            set { this._docConstraintLevel = value; }
        }

        [DataMember]
        private string _documentName = string.Empty;
        public string DocumentName
        {
            get { return _documentName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // An empty or null name leaves the current name unchanged. A name with invalid
                // path characters is replaced by "Unknown" rather than rejected.
                if (value.IndexOfAny(Path.GetInvalidPathChars()) != -1)
                {
                    this._documentName = "Unknown";
                    return;
                }
                this._documentName = value;
            }
        }

        public string CodeplugVersion
        {
            get { return this._cpVersion.ToString(); }
            set { this._cpVersion = new BLVersion(value); }
        }
        
        public string OriginalConfigurationVersion
        {
            get { return this._originalConfigurationVersion; }
            set { this._originalConfigurationVersion = value; }
        }

        #endregion

        [DataMember]
        private DocSetPathManager _docSetPath = new DocSetPathManager();

        [DataMember]
        private readonly KeyFieldDocManager _docKeyManager = new KeyFieldDocManager();

        [DataMember]
        private ConstraintLevel _docConstraintLevel = ConstraintLevel.TraceConstraints;
        
        private Stack<Command> _undoStack = new Stack<Command>();
        private Stack<Command> _redoStack = new Stack<Command>();

        /// <summary>
        /// Gets the change set number, changed whenever the document content changes
        /// </summary>
        public int Changeset { get; private set; } = ElementValueExtensions.ToGuidNumber(Guid.NewGuid());

        #region Constructor

        /// <summary>
        /// Document Construtor
        /// </summary>
        public BLDocument(DocMode editMode)
        {
            this._docMode = editMode;

            _constraintManager = new ConstraintManager();
            _rootNode = new BLNodeSet("Business_Model");
            _rootNode.SetDocument(this);
            _rootNode._IsRootNode = true;
        }
        #endregion

        #region operation method
        public bool IsSetInDocument(string setTypeName)
        {
            return _docSetPath.IsSetInDocument(setTypeName);
        }


        public bool IsEmSetUnderMasterSet(string masterSet, string emSet)
        {
            return _docSetPath.IsEmSetUnderMasterSet(masterSet, emSet);
        }

        public string GetDocSetPath(string setTypeName)
        {
            return _docSetPath.GetSetPath(setTypeName);
        }

        public bool DocSetDataAutoCheck()
        {
            return _docSetPath.CheckEmSetCurrentPoolData();
        }

        /// <summary>
        /// In SPMODE the threshold is -1 and the total count is returned. Sets that are not
        /// embedded get a threshold of 0. For embedded sets, the path manager supplies both values.
        /// </summary>
        public int GetCurrentEmSetPoolNumber(IRecSet set, out int topRecordThres)
        {
            if (set.Document.DocMode == DocMode.SPMODE)
            {
                topRecordThres = -1;
                return set.TotalNum;
            }
            else if (set.RecSetType == SetType.EmbeddedSet)
            {
                return _docSetPath.GetEmSetCurrentPoolNumber(this.Root, set.Name, out topRecordThres);
            }
            else
            {
                topRecordThres = 0;
                return set.TotalNum;
            }
        }
        #endregion
        #region Document funcitons
        public IList<IRecSet> GetTopSetList()
        {
            IList<IRecSet> retList = new List<IRecSet>();
            if (this.DocMode == DocMode.RDMODE)
            {
                foreach (var obj in CurConfiguration.Children)
                {
                    var recSet = obj as IRecSet;
                    if (recSet != null)
                    {
                        retList.Add(recSet);
                    }
                }
            }
            else
            {
                // Outside RDMODE only the first child of the root is returned, so the root must
                // have at least one child.
                retList.Add(this.Root.Children[0] as IRecSet);
            }
            return retList;
        }

        public void ValidateAllNodes()
        {
            try
            {
                // Low-latency garbage collection lasts only for the validation. If an exception
                // occurs, the reset below is skipped and the latency mode stays
                // SustainedLowLatency. The exception is logged and not rethrown.
                GCSettings.LatencyMode = GCLatencyMode.SustainedLowLatency;

                using (ValidateVisitor validatevistor = new ValidateVisitor(true)) // validate from top to bottom
                {
                    Root.Accept(validatevistor);
                }
                this.ConstraintManager.CheckConstraints();

                GCSettings.LatencyMode = GCLatencyMode.Interactive;
            }
            catch (Exception e)
            {
                BlLogManager.GetLogger("Core_Logger").Error(e, "ValidateAllNodes");
            }
        }

        public IList<IRefField> GetUnloadedRecordsByReferField()
        {
            IList<IRefField> list = null;
            using (ReferRecordNotLoadedVisitor visitor = new ReferRecordNotLoadedVisitor())
            {
                this.Root.Accept(visitor);
                list = visitor.LstUnloadSelRecordReferFields;
            }

            return list;
        }

        public DocChangedLog GetDocChangedLog()
        {
            DocModifiedLogHandler logHander = new DocModifiedLogHandler(this.undoStack, this);
            return logHander.Execute();
        }

        /// <summary>
        /// recover all the nodes from recover flag in validity, flag, and strvalue , all nodes in node to specific state
        /// </summary>
        /// <param name="node">root node to recover</param>
        public void CleanNodesData(INode node)
        {
            using (Visitor recoverVisitor = new RecoverVisitor())
            {
                node.Accept(recoverVisitor);
            }
        }

        public IList<IField> GetMVODynamicFields()
        {
            using (MvoDynamicFieldVisitor visitor = new MvoDynamicFieldVisitor())
            {
                Root.AcceptStructureOnly(visitor);
                return visitor.Result;
            }
        }

        /// <summary>
        /// If a record is created by UI instead of file-to-doc mechanism, the refer field may 
        /// have an Unknown Value. In this case, this function can be used to reset the refer 
        /// field on all descendant records to default value, or, BL may throw exception while 
        /// UI is doing refer field value check. 
        /// 
        /// Finding unavailable refer field values is important when BL check constraint on a 
        /// record or canvas created with refer value from default value.
        /// </summary>
        /// <param name="topRecord">top record on which this function is executed</param>
        public void ResetReferFieldToDefaultIfValueUnkonw(IRecord topRecord)
        {
            // Traversal has to start from a top-level record, so records of embedded sets are
            // refused before any visit.
            if (topRecord.RecSet.RecSetType == SetType.EmbeddedSet) 
            {
                throw new LegacyCommonException(CommonErrorCode.EmSetRecordCannotDoTraveralOnItself);
            }

            using (Visitor referFieldVisitor = new ReferRecordResetToDefaultIfUnknownVisitor())
            {
                topRecord.Accept(referFieldVisitor);
            }
        }

        /// <summary>
        /// If a record is created by UI instead of file-to-doc mechanism, the refer field may 
        /// have an Unknown Value. In this case, this function can be used to reset the refer 
        /// field on all descendant records to default value, or, BL may throw exception while 
        /// UI is doing refer field value check. 
        /// 
        /// Finding unavailable refer field values is important when BL check constraint on a 
        /// record or canvas created with refer value from default value.
        /// </summary>
        /// <remarks>
        /// This function is not going to change any field value of the input record, but if a record's 
        /// refer field value is not available yet, this function is going to find this refer field on the 
        /// input record itself or the input record's descendant records.
        /// </remarks>
        /// <param name="topRecord">top record on which this function is executed</param>
        /// <returns importance="required">the list of refer fields with value is unknown if such refer 
        /// fields exist on the input record itself or the input record's descendant record. 
        /// If input record has no any refer field whose value is unknown, returns an empty list.</returns>
        public IList<IRefField> FindReferFieldIfValueUnavailable(IRecord topRecord) 
        {
            List<IRefField> referFields = new List<IRefField>();

            if (topRecord.RecSet.RecSetType == SetType.EmbeddedSet)
            {
                throw new LegacyCommonException(CommonErrorCode.EmSetRecordCannotDoTraveralOnItself);
            }

            List<IRefField> tmpReferFields = new List<IRefField>();
            using (FindReferRecordIfUnavailableVisitor referVisitor = new FindReferRecordIfUnavailableVisitor(tmpReferFields))
            {
                topRecord.Accept(referVisitor);

                if (tmpReferFields.Count > 0)
                {
                    referFields.AddRange(tmpReferFields);
                }
            }
            tmpReferFields.Clear();

            return referFields;
        }

        public HOption[] LastUsedPCIs
        {
            get;
            set;
        }
        
        private Dictionary<string, List<string>> fieldPathMap;
        public Dictionary<string, List<string>> FieldPathMap
        {
            get
            {
                // The map is built once, on first access, and is never rebuilt here, so later
                // changes to the tree are not reflected. NodesInfo is cached the same way.
                if (fieldPathMap == null)
                {
                    using (FieldPathMapVisitor visitor = new FieldPathMapVisitor())
                    {
                        this.Root.Accept(visitor);
                        fieldPathMap = visitor.FieldPathMap;
                    }
                }
                return fieldPathMap;
            }
        }

        /// <summary>
        /// Gets the reference path of reference field
        /// </summary>
        /// <param name="refField">reference field</param>
        /// <param name="setName">set name</param>
        /// <returns>path string</returns>
        public string GetReferFieldDefaultReferPath(IRefField refField, string setName)
        {
            return _docSetPath.GetReferFieldDefaultReferPath(refField, setName);
        }

        /// <summary>
        /// add or update this set in document set dictionary, register handler to dotyperemoved event.
        /// </summary>
        /// <param name="name">set to be added or updated</param>
        public void UpdateDicSet(IRecSet name)
        {
            _docSetPath.UpdateDicSet(name);
        }

        public void RemoveTopSetFromDicSet(string setTypeName)
        {
            _docSetPath.RemoveTopSetFromDicSet(setTypeName);
        }
        #endregion

        #region general method to get set from document


        /// <summary>
        /// Gets the in document specific record set
        /// </summary>
        /// <param name="setTypeName">set type name</param>
        /// <returns>record set in document</returns>
        public IRecSet GetTopRecSet(string setTypeName)
        {
            return _docSetPath.GetTopRecSet(Root, setTypeName);
        }

        /// <summary>
        /// Gets all embedded record sets under top record
        /// this function only called by find setting value
        /// </summary>
        /// <param name="topRecord">top record which contains em set (such as grid code set)</param>
        /// <param name="setTypeName">em set type name</param>
        /// <returns>em set list </returns>
        public IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName)
        {
            return _docSetPath.GetEmbeddedSetFromTopRecord(topRecord, setTypeName);
        }

        public IList<IRecSet> GetSetCollectionInternal(INode rootNode, string setName)
        {
            return _docSetPath.GetSetCollectionInternal(rootNode, setName);
        }

        public void ReCalCulateSpeEmSetCurrentPoolNumber(IRecSet emSet)
        {
            _docSetPath.ReCalCulateSpeEmSetCurrentPoolNumber(emSet);
        }

        public IList<string> GeAlltEmSetstUnderParentSet(string setName)
        {
            return _docSetPath.GeAlltEmSetstUnderParentSet(setName);
        }

        /// <summary>
        /// says if the whole embedded set not be used, if at least one instance of the embedded set is found, the result is false
        /// </summary>
        /// <param name="setName"></param>
        /// <returns></returns>
        public bool IfEmbeddedSetNotFoundInDoc(string setName)
        {
            IList<IRecSet> setlist = _docSetPath.GetSetCollectionInternal(this.Root, setName);
            // True when no instance of the set exists or every instance is empty. A single
            // non-empty instance anywhere makes it false.
            if (setlist == null || setlist.Count == 0 || !setlist.Any(emSet => (emSet.TotalNum > 0)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// says if the whole embedded set not be used by other top record, if at least one instance of the embedded set is found, the result is false.
        /// </summary>
        /// <param name="setName"></param>
        /// <returns></returns>
        public bool IfEmbeddedSetNotFoundInOtherTopSet(string setName, IRecord topRecord)
        {
            IList<IRecSet> setlist = _docSetPath.GetSetCollectionInternal(this.Root, setName);
            if (setlist == null || setlist.Count == 0)
            {
                return true;
            }
            foreach (var emSet in setlist)
            {
                // Instances under the given top record are ignored, so only non-empty instances
                // elsewhere count.
                if (emSet.TotalNum > 0 && (emSet as BLNode).TopRecord != topRecord)
                {
                    return false;
                }
            }
            return true;
        }

        public IRecord GetDefaultRecordOfSet(string setName)
        {
            return _docSetPath.GetDefaultRecordOfSet(_rootNode, setName);
        }
        #endregion

        #region resetting method
        /// <summary>
        /// Sets the default dynamic field to MVO Default if value match MVO default value
        /// </summary>
        public void SetDefaultDynamicFieldToMVODefaultIfValueMatch()
        {
            // Both checks throw the same sequence error: the document needs a current MVO
            // configuration and must already be in Edit mode.
            if (!this.IsCurConfiguationWiMVO)
            {
                throw new LegacyCommonException(CommonErrorCode.COMError, "calling sequence error");
            }

            if (this.OperationMode != OperationMode.Edit)
            {
                throw new LegacyCommonException(CommonErrorCode.COMError, "calling sequence error");
            }

            using (Visitor mvoDrivenFieldVisitor = new SetMVODefaultVisitor())
            {
                _rootNode.Accept(mvoDrivenFieldVisitor);
            }
        }

        /// <summary>
        /// Resets to default if value tiered out
        /// </summary>
        public void ResetToDefaultValueIfTieredOut()
        {
            using (Visitor resetToDefaultVisitor = new ResetToDefaultVisitor())
            {
                _rootNode.Accept(resetToDefaultVisitor);
            }
        }

        public string GetTopSetNameOfEmSet(string emSetType)
        {
            return _docSetPath.GetTopSetNameOfEmSet(emSetType);
        }

        #endregion

        #region for test
        public string GetSetPathForTest(string setTypeName)
        {
            return _docSetPath.GetSetPathForTest(setTypeName);
        }

        public bool IfSetIsEmbeddedSet(string setTypeName)
        {
            return _docSetPath.IfSetIsEmbeddedSet(setTypeName);
        }

        /// <summary>
        /// Get basic document information, CP Version, Radio Model, and current configuration record count.
        /// </summary>
        /// <returns>A string value include basic Information of BL document.</returns>
        public string GetBasicDocumentInformation()
        {
            StringBuilder ret = new StringBuilder();
            if (!this.IsCurConfiguationWiMVO)
            {
                return ret.ToString();
            }

            ret.AppendLine(string.Format(CultureInfo.InvariantCulture, "CP Version {0}", this.CPVersion.ToString()));            

            IRecord radioModelRecord = Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel");
            if (radioModelRecord != null)
            {
                foreach (INode node in radioModelRecord.Children)
                {
                    IField field = node as IField;
                    if (field != null)
                    {
                        ret.AppendLine(string.Format(CultureInfo.InvariantCulture, " Field: [{0}] Value: [{1}] ", field.URIName(), field.StrValueCultureInsensitive));
                    }
                }
            }

            return ret.ToString();
        }

        private Dictionary<string, List<INode>> nodesInfo;
        public Dictionary<string, List<INode>> NodesInfo
        {
            get
            {
                if (nodesInfo == null)
                {
                    using (NodeInfoVisitor visitor = new NodeInfoVisitor())
                    {
                        Root.Accept(visitor);
                        nodesInfo = visitor.FieldPathMap;
                    }
                }
                return nodesInfo;
            }
        }
        #endregion

        #region Modify flag

        /// <summary>
        /// Undo Stack used by Business Layer
        /// </summary>
        public Stack<Command> undoStack
        {
            get 
            {
                if(_undoStack == null)
                {
                    _undoStack = new Stack<Command>();
                }
                return _undoStack;
            }
        }

        /// <summary>
        /// Redo Stack used by Business Layer
        /// </summary>
        public Stack<Command> redoStack
        {
            get 
            {
                if(_redoStack == null)
                {
                    _redoStack = new Stack<Command>();
                }
                return _redoStack;
            }
        }

        /// <summary>
        /// Gets the value of modify flag. This flag stand for how many operations have been done on the document
        /// </summary>
        public ulong ModifyFlag
        {
            get { return modifyFlag; }
            private set { modifyFlag = value; }
        }

        #endregion

        /// <summary>
        /// Gets the root node of this document.
        /// </summary>
        public INodeSet Root
        {
            get { return _rootNode; }
        }

        /// <summary>
        /// Clear Undoable commands that has be done by Undo, then set the modify flag
        /// </summary>
        public void SetModifyFlag()
        {
            // Any modification clears the AddiSetDataInEditMode bit of the additional mode and
            // drops volatile messages posted for the earlier state.
            OperationAddiMode = OperationAddiMode & ~OperationAddiMode.AddiSetDataInEditMode;

            msgManager.ClearVolatileMessage();
            ModifyFlag++;
            this.Changeset++;
        }

        #region undo redo
        /// <summary>
        /// Check the operation start status to avoid the begin action is invoked more than twice.
        /// </summary>
        private Boolean AvoidMutilpleInvokeFlag = false;

        /// <summary>
        /// Operation flag, which represent the action id.
        /// </summary>
        ulong OperationFlag = 0;
        /// <summary>
        /// Start an action, set modify flag and operation flag.
        /// </summary>
        public void BeginAction()
        {
            // Actions do not nest. A second BeginAction before EndAction throws, and the flag is
            // left set.
            if (AvoidMutilpleInvokeFlag)
            {
                throw new InvalidOperationException();
            }

            AvoidMutilpleInvokeFlag = true;
            // Each action advances the modify flag, so commands recorded inside it share a new
            // CmdFlag and undo together.
            SetModifyFlag();
            ++OperationFlag;
        }

        /// <summary>
        /// End an action.
        /// </summary>
        public void EndAction()
        {
            AvoidMutilpleInvokeFlag = false;
        }

        /// <summary>
        /// Do rollback action in validation failed situation.
        /// </summary>
        public void RollBackAction()
        {
            this.UndoAction();
        }

        /// <summary>
        /// Disables Undo Redo feature.
        /// </summary>
        public void DisableUndoRedo()
        {
            this.ClearUndoRedo();
            this.enableUndoRedo = false;
        }

        /// <summary>
        /// Enables the Undo Redo function of Document, which would create undoable commands for posted operations.
        /// </summary>
        public void EnableUndoRedo()
        {
            this.enableUndoRedo = true;
        }

        /// <summary>
        /// Return whether document can undo now.
        /// </summary>
        /// <returns>return true if undo stack is not empty</returns>
        public bool CanUndo()
        {
            return this.undoStack.Count > 0;
        }

        /// <summary>
        /// Return whether document can redo now.
        /// </summary>
        /// <returns>return true if redo stack is not empty</returns>
        public bool CanRedo()
        {
            return this.redoStack.Count > 0;
        }

        /// <summary>
        /// Undo all of the operations
        /// </summary>
        public void UndoAllOperations()
        {
            if (this.OperationMode != OperationMode.Edit)
            {
                throw new LegacyCommonException( CommonErrorCode.InternalError, "Doc mode Error when try undo");
            }

            (Root as INodeInternal).OperationalAction_Start();

            try
            {
                if (undoStack.Count == 0)
                {
                    // Returning from inside the try still runs the finally block, so
                    // OperationalAction_End is called even when there is nothing to undo.
                    return;
                }

                while (undoStack.Count > 0)
                {
                    // Execute may re-enter the document and change the stack. The popped command
                    // is compared with the peeked one, and any mismatch is reported as an error
                    // instead of silently losing a command.
                    Command topRecord = undoStack.Peek();
                    Command tmpCommand = topRecord;

                    this.Execute(topRecord, false);

                    Command tmpRedoCommand = undoStack.Pop();

                    if (tmpCommand != tmpRedoCommand)
                    {
                        throw new LegacyCommonException(CommonErrorCode.COMError);
                    }

                    redoStack.Push(tmpRedoCommand);
                }

                // After undoing everything, the document counts as unmodified again and action ids
                // restart from zero. The redo stack still holds every undone command.
                ModifyFlag = BLDocument.CleanFlag;
                OperationFlag = 0;
                this.Changeset++;
            }
            finally
            {
                (Root as BLNode).OperationalAction_End(true);
            }
        }

        /// <summary>
        /// Undo on Doc Level, all commands with same cmdflag will be revoked.
        /// </summary>
        /// <returns>
        /// The Node which was modified by the last set operation.
        /// </returns>
        public INode Undo()
        {
            ulong currentOperateFlag;
            Command refCmd;
            Command lastTargetCommand;
            if (undoStack.Count == 0)
            {
                return null;
            }

            // All commands on top of the stack with the same CmdFlag as the topmost one form a
            // single undo step.
            currentOperateFlag = undoStack.Peek().CmdFlag;
            lastTargetCommand = null;
            while (undoStack.Count > 0)
            {
                refCmd = undoStack.Peek();

                if (refCmd.CmdFlag != currentOperateFlag)
                {
                    break;
                }
                lastTargetCommand = refCmd;
                // Each command is executed while it is still on the stack and is popped
                // afterwards, matching the order used in UndoAction, where execution may re-enter
                // the document.
                this.Execute(refCmd, false);

                this.redoStack.Push(undoStack.Pop());
            }

            // The modify flag goes back one step for the whole group, so ModifyFlag tracks the
            // number of undoable steps rather than the number of commands. Redo raises it by one
            // in the same way.
            this.ModifyFlag--;
            this.Changeset++;

            // Returns the deepest command in the group, which is the first one recorded for that
            // step, or null when the stack was empty.
            return lastTargetCommand?.TargetObject;
        }

        /// <summary>
        /// Must invoke between BeginAction and EndAction
        /// </summary>
        public void UndoAction()
        {
            Command refCmd;

            if (undoStack.Count == 0)
            {
                return;
            }

            while (undoStack.Count > 0)
            {
                refCmd = undoStack.Peek();

                // Only commands stamped with the current OperationFlag are undone, so commands
                // from earlier actions stay on the stack.
                if (refCmd.OperationFlag == OperationFlag)
                {
                    // Peek before pop
                    Execute(refCmd, false); // should invoke after peek as this call maybe reenter.
                    this.redoStack.Push(undoStack.Pop());
                }
                else
                {
                    break;
                }
            }

            // The decrement happens even when nothing was popped. The next BeginAction increments
            // it again, so the same action id is reused.
            --OperationFlag;
        }
        /// <summary>
        /// Redo on Doc Level, all commands with same cmdflag will be reperformed.
        /// </summary>
        /// <returns>
        /// The Node which was modified by the redone action.
        /// </returns>
        public INode Redo()
        {
            ulong currentOperateFlag;
            Command refCmd;
            if (redoStack.Count == 0)
            {
                return null;
            }

            refCmd = this.redoStack.Peek();
            currentOperateFlag = refCmd.CmdFlag;
            while (this.redoStack.Count > 0)
            {
                Command cmd = this.redoStack.Peek();
                if (cmd.CmdFlag != currentOperateFlag)
                {
                    break;
                }
                this.Execute(cmd, true);
                undoStack.Push(this.redoStack.Pop());
            }

            this.ModifyFlag++;
            this.Changeset++;

            // refCmd is the first command redone, which is the last one undone, so this is the
            // node touched by the outermost command of the group.
            return refCmd.TargetObject;
        }

        private void ClearUndoRedo()
        {
            this.ConstraintManager.CheckConstraints();

            while (this.undoStack.Count > 0)
            {
                // Each command's Clear() is called as it is discarded, and pending constraints are
                // checked first so no deferred check is lost along with the history.
                this.undoStack.Pop().Clear();
            }

            while (this.redoStack.Count > 0)
            {
                this.redoStack.Pop().Clear();
            }

            this.undoStack.TrimExcess();
            this.redoStack.TrimExcess();
        }

        /// <summary>
        /// Determines whether is document dirty. chech the modify flag and undo command existence
        /// </summary>
        /// <param name="ignoreRedoUndo">if set to true [ignore redo undo].</param>
        /// <returns>
        ///   <c>true</c> if this instance document is dirty; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDocumentDirty(bool ignoreRedoUndo = false)
        {
            // Operator precedence matters here: '|' binds tighter than '&&', so this reads
            // ModifyFlag != 0 && (CanUndo() | ignoreRedoUndo). A document with a nonzero flag but
            // an empty undo stack counts as dirty only when ignoreRedoUndo is true.
            return this.ModifyFlag != 0 && this.CanUndo() | ignoreRedoUndo;
        }

        public bool IsEnterEditModeWithNewData()
        {
            return countOfNewRecordsWhenEnterEditMode > 0;
        }

        /// <summary>
        /// Sets the document clean.
        /// </summary>
        public void SetDocumentClean()
        {
            ClearUndoRedo();

            using (ClearRecordRelationshipChangeVisitor visitor = new ClearRecordRelationshipChangeVisitor())
            {
                this.Root.Accept(visitor);
            }
            using (RecordOrderBackUpVisitor visitor = new RecordOrderBackUpVisitor())
            {
                this.Root.Accept(visitor);
            }

            // Cleaning resets the modify flag but not OperationFlag or Changeset. Changeset keeps
            // rising across saves.
            ModifyFlag = BLDocument.CleanFlag;

            countOfNewRecordsWhenEnterEditMode = 0;

            newInvalidNodes.Clear();
        }

        public IList<INode> GetInvalidNodeList()
        {
            this.ConstraintManager.CheckConstraints();

            HashSet<INode> invalidSetOut = new HashSet<INode>();
            using (InvalidNodeVisitor visitor = new InvalidNodeVisitor(invalidSetOut))
            {
                this.Root.Accept(visitor);
                return new List<INode>(invalidSetOut);
            }
        }

        public IList<INode> GetInvalidNodeListFromRecord(IRecord record)
        {
            if (record == null)
            {
                return new List<INode>();
            }

            this.ConstraintManager.CheckConstraints();

            HashSet<INode> invalidSetOut = new HashSet<INode>();
            using (InvalidNodeVisitor visitor = new InvalidNodeVisitor(invalidSetOut))
            {
                record.Accept(visitor);
                return new List<INode>(invalidSetOut);
            }
        }
        #endregion

        public bool MarkForUndo { get { return this.enableUndoRedo; } }

        /// <summary>
        /// When a command exectuion done, it will invoke this api to record the command for undo redo.
        /// </summary>
        /// <param name="com"></param>
        public void RecordCmd(Command com)
        {
            TagCmdFlag(com);

            // The command is pushed before it executes, so any ValidCommand that execution records
            // through RecordValidValue lands above it with the same flags. Undo then reverts the
            // validity change before the value change.
            this.undoStack.Push(com);
            Execute(com, true);

            // A newly recorded command makes the redo history meaningless, so it is discarded. The
            // discarded commands are not given Clear() here, unlike in ClearUndoRedo.
            this.redoStack.Clear();
        }

        public void RecordValidValue(BLNode node, bool oldValid, bool newValid, CPSMessage oldInvalidError, CPSMessage newInvalidError)
        {
            // Only a real change of validity is recorded, so an unchanged result adds nothing to
            // the undo stack.
            if (oldValid != newValid)
            {
                ValidCommand vc = new ValidCommand(node, oldValid, newValid, oldInvalidError, newInvalidError);
                TagCmdFlag(vc);
                this.undoStack.Push(vc);
            }
        }

        // used by Refresh
        // if undoStack.Count==0, empty return will be got.
        // if undoStack.Count>0, the elements in undoStack.Peek()'s CmdFlag group will be got.

        /// <summary>
        /// Gets the latest DL object that be updated.
        /// </summary>
        /// <returns></returns>
        internal List<BLNode> GetLatestUpdateDLObject()
        {
            this.ConstraintManager.CheckConstraints();

            List<BLNode> returnList = new List<BLNode>();
            ulong currentOperateFlag;
            Command tmpObject;
            if (this.undoStack.Count > 0)
            {
                currentOperateFlag = undoStack.Peek().CmdFlag;
                // Enumerating a Stack runs from top to bottom, so this collects the most recent
                // group of commands sharing one CmdFlag.
                foreach (Command command in undoStack)
                {
                    tmpObject = command;
                    if (currentOperateFlag != tmpObject.CmdFlag)
                    {
                        break;
                    }

                    returnList.Add(tmpObject.TargetObject);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Tag command flag for undo or redo.
        /// </summary>
        /// <param name="cmd">
        /// Command on which the flag is set.
        /// </param>
        private void TagCmdFlag(Command cmd)
        {
            // Commands recorded in one action share the current ModifyFlag as CmdFlag, and Undo
            // and Redo treat each run of equal CmdFlag values on top of a stack as one step. For
            // example, three commands recorded after the flag reached 5 are undone together.
            cmd.CmdFlag = this.ModifyFlag;
            // OperationFlag is stamped separately so UndoAction can roll back only the commands of
            // the current BeginAction, even if they share a CmdFlag with earlier ones.
            cmd.OperationFlag = this.OperationFlag;
        }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="com">The command</param>
        /// <param name="flag">if is within a set operation.</param>
        private void Execute(Command com, bool flag)
        {
            com.Execute(flag);
        }

        public bool IsDisposed { get; private set; }

        #region IDisposable implementation
        #region  dispose calling interface

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            // Repeated Dispose calls are no-ops. After disposal, the undo and redo accessors
            // create fresh empty stacks on demand.
            if (this.IsDisposed)
            {
                return;
            }
            if (disposing)
            {
                if (_undoStack != null)
                {
                    _undoStack.Clear();
                    _undoStack.TrimExcess();
                    _undoStack = null;
                }
                if (_redoStack != null)
                {
                    _redoStack.Clear();
                    _redoStack.TrimExcess();
                    _redoStack = null;
                }
                _constraintManager = null;
                _msgManager = null;

                if (_rootNode != null)
                {
                    _rootNode.Dispose();
                }
                _rootNode = null;
                if (_docSetPath != null)
                {
                    _docSetPath.Clear();
                }
                _docSetPath = null;
                _cpVersion = null;
            }

            this.IsDisposed = true;
        }
        #endregion
        #endregion

        public void PostVolatileMessage(INode BLNode, CPSMessage msg)
        {
            msgManager.PostVolatileMessage(BLNode, msg);
        }

        public List<CPSMessage> RetrieveMessage()
        {
            return msgManager.RetrieveMessage();
        }

        public void RegisterConcreteMessage(INode BLNode, CPSMessage msg)
        {
            msgManager.RegisterConcreteMessage(BLNode, msg);
        }

        public void UnRegisterConcreteMessage(INode BLNode)
        {
            msgManager.UnregisterConcreteMessage(BLNode);
        }

        #region dependency refers


        public IDictionary<INode, List<INode>> GetDependencyRelationship(bool latternOnly)
        {
            using (NodeDependsVisitor visitor = new NodeDependsVisitor())
            {
                visitor.LaterReferOnly = latternOnly;
                this._rootNode.Accept(visitor);
                return visitor.DepRefList;
            }
        }

        public void ResetWeakTypeTieredOutFieldsUponPacking(PackActions packActions)
        {
            if (!this.IsCurConfiguationWiMVO)
            {
                return;
            }

            // Weak-type fields are reset only for dynamic-enum packing on conventional product
            // lines. Other packing leaves them unchanged.
            if ((packActions & PackActions.APDynEnumPack) == PackActions.APDynEnumPack && ProductFamilyConverter.Instance.ToPacType(this.ProductLine) == PACType.Conventional)
            {
                using (Visitor weakTypeVisitor = new ResetWeakTypeTieredOutFieldsVisitor())
                {
                    this.Root.Accept(weakTypeVisitor);
                }
            }
        }

        #endregion

        public void Lock()
        {
            lock (_lockFlagList)
            {
                // Locks are keyed by managed thread id and are not counted. A second Lock on the
                // same thread is a no-op, and one Unlock releases it.
                int id = GetUniqueLockIDOfCurrentThread();

                if (_lockFlagList.ContainsKey(id))
                {
                    return;
                }
                _lockFlagList.TryAdd(id, false);
            }
        }

        public void Unlock()
        {
            lock (_lockFlagList)
            {
                int id = GetUniqueLockIDOfCurrentThread();
                if (_lockFlagList.ContainsKey(id))
                {
                    bool value = false;
                    _lockFlagList.TryRemove(id, out value);
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                lock (_lockFlagList)
                {
                    // True when any thread, including the caller's, holds the lock.
                    return _lockFlagList.Count > 0;
                }
            }
        }

        public void CheckIfLockByOthers()
        {
            // This check runs without taking the monitor used by Lock and Unlock. It throws only
            // when another thread holds a lock and the current thread does not.
            if (_lockFlagList.Count > 0)
            {
                int id = GetUniqueLockIDOfCurrentThread();
                if (!_lockFlagList.ContainsKey(id))
                {
                    throw new LegacyCommonException(CommonErrorCode.FieldIsLocked, "Other thread is change value");
                }
            }
        }

        private int GetUniqueLockIDOfCurrentThread()
        {
            return Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Restrict Edit, only allow the value be edited among specific node, restricted it to be edit in all the nodes out of specific node
        /// </summary>
        /// <param name="node">can be edited within this node. based on this node reset related others to their default.</param>
        public void BeginRestrictEdit(INode node)
        {
            // Only one restriction can be active at a time. A second Begin call throws until the
            // restriction has been ended.
            if (resEditRootNodes == null)
            {
                resEditRootNodes = new List<INode>();
                resEditRootNodes.Add(node);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.RestrictedEditError, "the document has been in restricted edit");
            }
        }

        public void EndRestrictEdit()
        {
            resEditRootNodes = null;
        }

        /// <summary>
        /// Restrict Edit, only allow the value be edited among specific node, restricted it to be edit in all the nodes out of specific node
        /// </summary>
        /// <param name="setNames">can be edited within this node. based on this node reset related others to their default.</param>
        public void BeginRestrictEditOnTopSets(List<string> setNames)
        {
            if (resEditRootNodes == null)
            {
                resEditRootNodes = new List<INode>();
                // If a name is missing, the exception leaves resEditRootNodes non-null and partly
                // filled, so the document stays restricted to the sets added before it.
                setNames.ForEach(s =>
                {
                    IRecSet topSet = this.Root.GetRecSetOfTopLevel(s);
                    if (topSet == null)
                    {
                        throw new LegacyCommonException(CommonErrorCode.RestrictedEditError, "the document do not contain top set: " + s);
                    }
                    resEditRootNodes.Add(topSet);;
                });
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.RestrictedEditError, "the document has been in restricted edit");
            }
        }

        public void EndRestrictEditOnTopSets()
        {
            resEditRootNodes = null;
        }

        public bool CheckIfSatisfyRestrictedEditRule(INode node)
        {
            if (resEditRootNodes == null)
            {
                // do nothing
                return true;
            }

            var curNode = node;
            var root = node.Document.Root;
            // The walk stops at the document root and the root itself is never compared. A
            // restricted set containing only the root therefore rejects every node.
            while (curNode != null && curNode != root)
            {
                if (resEditRootNodes.Contains(curNode))
                {
                    return true;
                }
                curNode = curNode.Parent;
            }
            // A node outside every permitted subtree causes an exception rather than a false
            // result.
            throw new LegacyCommonException(CommonErrorCode.COMError, "not follow restricted rule");
        }

        /// <summary>
        /// If a record is invalid in Edit mode due to embedded set pool overflow
        /// FP need to mark the record as "Error node"
        /// Core FW should place notification when parent set creates
        /// </summary>
        /// <param name="setName">name of the embedded set whose first instance is marked as "Error node"</param>
        public void NotifyNewEMSetExceedsMaxPoolNum(string setName)
        {
            IRecSet emSet = _docSetPath.GetFirstRecordOfEmSet(Root, setName);
            if (emSet != null)
            {
                NotifyNewValidChangeNodes(emSet as BLNode, false);
            }
        }

        public void NotifyNewValidChangeNodes(BLNode blNode, bool validate)
        {
            // Tracking applies only while the node's document is in Edit mode, so construct and
            // setup phases never fill this set.
            if ((blNode.DocOperationMode & OperationMode.Edit) != OperationMode.Edit)
            {
                return;
            }
            // Once more than 1024 nodes have been marked newly invalid, further invalid marks are
            // ignored, but marking a node valid again still removes it.
            if (!validate && newInvalidNodes.Count > NewInvalidNodes_Threshold)
            {
                // if there are too many new invalid nodes, they are introduced by new versions of libraries
                // instead of users
                return;
            }

            if (validate)
            {
                if (newInvalidNodes.Contains(blNode))
                {
                    newInvalidNodes.Remove(blNode);
                }
            }
            else // mark as new invalid
            {
                if (!newInvalidNodes.Contains(blNode))
                {
                    newInvalidNodes.Add(blNode);
                }
            }
        }

        /// <summary>
        /// During editing procesure, if UI valid change notification comes,
        /// user shall check if document has new invalid nodes appears.
        /// </summary>
        /// <returns></returns>
        public bool CheckIfNewUIInvalidNodesNotificationComing()
        {
            if (this.OperationMode != OperationMode.Edit)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidOperationMode, "Call mode Error");
            }

            // Pending constraint checks run first, so UIValid reflects the current state.
            this.ConstraintManager.CheckConstraints();

            if (newInvalidNodes.Count == 0)
            {
                return false;
            }

            bool result = false;
            foreach (BLNode node in newInvalidNodes.OfType<BLNode>())
            {
                if (!node.UIValid)
                {
                    result = true;
                }
            }

            // The set is cleared on every call, so each newly invalid node is reported at most
            // once. Nodes in the set that are not BLNode are dropped without being checked.
            newInvalidNodes.Clear();
            return result;
        }

        public bool IsPacking
        {
            get { return (this.OperationAddiMode & OperationAddiMode.AddiPack) == OperationAddiMode.AddiPack; }
            set
            {
                if (value)
                {
                    this.OperationAddiMode |= OperationAddiMode.AddiPack;
                }
                else
                {
                    this.OperationAddiMode &= ~OperationAddiMode.AddiPack;
                }
            }
        }

        public bool IsUnpacking
        {
            get { return (this.OperationAddiMode & OperationAddiMode.AddiUnpack) == OperationAddiMode.AddiUnpack; }
            set
            {
                if (value)
                {
                    this.OperationAddiMode |= OperationAddiMode.AddiUnpack;
                }
                else
                {
                    this.OperationAddiMode &= ~OperationAddiMode.AddiUnpack;
                }
            }
        }

        public bool IsEditMode
        {
            get { return this.OperationMode == OperationMode.Edit; }
        }

        public bool IsConstraintSuspended
        {
            get
            {
                return this.ConstraintManager.IsSuspended;
            }
        }

        public bool IsInConstruct
        {
            get { return this.OperationMode == OperationMode.Construct; }
        }

        public bool IsInEditSuspendMode
        {
            get { return (this.OperationAddiMode & OperationAddiMode.AddiSuspend) == OperationAddiMode.AddiSuspend; }
        }
        public bool IsStatusThatShallNotVisitMVODynamic
        {
            get { return (this.OperationAddiMode & OperationAddiMode.AddiMVODynInhibit) == OperationAddiMode.AddiMVODynInhibit; }
            set
            {
                if (value)
                {
                    this.OperationAddiMode |= OperationAddiMode.AddiMVODynInhibit;
                }
                else
                {
                    this.OperationAddiMode &= ~OperationAddiMode.AddiMVODynInhibit;
                }
            }
        }

        public bool IsTestMode
        {
            get
            {
                return (this.OperationAddiMode & OperationAddiMode.AddiTestMode) == OperationAddiMode.AddiTestMode;
            }
            set
            {
                if (value)
                {
                    this.OperationAddiMode |= OperationAddiMode.AddiTestMode;
                }
                else
                {
                    this.OperationAddiMode &= ~OperationAddiMode.AddiTestMode;
                }
            }
        }

        public void EnterConstructMode()
        {
            this._operationMode = OperationMode.Construct;
            this.ConstraintManager.Disable();
            this.DisableUndoRedo();
            using (Visitor tempVisitor = new ResetToBeginLoadVisitor())
            {
                _rootNode.Accept(tempVisitor);
            }
        }

        /// <summary>
        /// Enters to edit mode.
        /// </summary>
        /// <param name="unpackActions"></param>
        public void EnterEditMode(UnpackActions unpackActions)
        {
            if (unpackActions != UnpackActions.Nothing && !this.IsCurConfiguationWiMVO)
            {
                throw new LegacyCommonException(CommonErrorCode.COMError, "Document Error");
            }

            if (this.IsEditMode)
            {
                BlLogManager.GetLogger("Core_Logger").Debug("Document has be in Edit Mode, but enter edit mode again");
            }

            try
            {
                // The default-value resets are skipped in performance test runs. The rest of the
                // edit-mode setup still runs.
                if (GlobalConst.TestCategories != Utility.TestCategory.PerformanceTest)
                {
                    // Reset to Tiered Out/default value first, then set default dynamic. 
                    if ((unpackActions & UnpackActions.APResetToDefaultVal) == UnpackActions.APResetToDefaultVal)
                    {
                        this.ResetToDefaultValueIfTieredOut();
                    }

                    if ((unpackActions & UnpackActions.APResetMVODefaultVal) == UnpackActions.APResetMVODefaultVal)
                    {
                        this.SetDefaultDynamicFieldToMVODefaultIfValueMatch();
                    }
                }
                // Nodes are visited while the mode is SetupDependency, which is neither Construct
                // nor Edit. Edit-only paths such as NotifyNewValidChangeNodes do nothing during
                // this phase.
                this._operationMode = OperationMode.SetupDependency;

                using (RecordOrderBackUpVisitor visitor = new RecordOrderBackUpVisitor())
                {
                    this.Root.Accept(visitor);
                }
                using (FindRecordRelationshipChangeVisitor visitor = new FindRecordRelationshipChangeVisitor())
                {
                    this.Root.Accept(visitor);
                    if (visitor.LstAddRecords != null && visitor.LstAddRecords.Count>0)
                    {
                        // The count is kept only when records were added, so a value from an
                        // earlier entry survives until SetDocumentClean resets it to zero.
                        this.countOfNewRecordsWhenEnterEditMode = visitor.LstAddRecords.Count;
                    }
                }

                using (Visitor staticPBAUsedPropertyVisitor = new SetStaticPBAUsedPropertyVisitor(this))
                {
                    this.Root.AcceptStructureOnly(staticPBAUsedPropertyVisitor);
                }

                this.ConstraintManager.Enable();
                // A first full validation in ValidateOnly mode checks the loaded values. The
                // value-setter mode is switched on only after the document is in Edit.
                this.ConstraintManager.ConsValidationMode = ValidationMode.ValidateOnly;
                this.ValidateAllNodes();
                this._operationMode = OperationMode.Edit;
                this.ConstraintManager.ConsValidationMode = ValidationMode.ValidateAndValueSetter;
            }
            catch (Exception e)
            {
                string msg = FormattableString.Invariant($"[ConsChecking- BC2014] Check constraint error when loading. {e.Message}");
                LegacyCommonException exception = new LegacyCommonException(CommonErrorCode.ConstraintCheckingFailed, msg, e);
                BlLogManager.GetLogger("Core_Logger").Error(exception);
                // Outside test mode, a failure while entering edit mode is only logged. The
                // finally block still forces Edit mode, so callers carry on with a partly
                // validated document.
                if (this.IsTestMode)
                {
                    // let it throw exception only in test mode
                    throw exception;
                }
            }
            finally
            {
                this._operationMode =OperationMode.Edit;
                this.ConstraintManager.ConsValidationMode = ValidationMode.ValidateAndValueSetter;
                // The undo history is cleared and re-enabled, so nothing done while loading or
                // validating can be undone. New-invalid tracking also starts empty from here.
                ClearUndoRedo();
                EnableUndoRedo();

                newInvalidNodes.Clear();
            }
        }

        public void EnterEditSuspendModeValidateOnly()
        {
            this.OperationAddiMode |= OperationAddiMode.AddiSuspend;
            this.ConstraintManager.Suspend();
            this.ConstraintManager.ConsValidationMode = ValidationMode.ValidateOnly;
        }

        public void ExitEditSuspendModeValidateOnly()
        {
            this.OperationAddiMode &= ~OperationAddiMode.AddiSuspend;
            this.ConstraintManager.Resume();

            // The validation mode is restored even when the deferred constraint check throws.
            try
            {
                this.ConstraintManager.CheckConstraints();
            }
            finally
            {
                this.ConstraintManager.ConsValidationMode = ValidationMode.ValidateAndValueSetter;
            }
        }

        public void EnterEditSuspendModeValidateAndValueSetter()
        {
            this.OperationAddiMode |= OperationAddiMode.AddiSuspend;
            this.ConstraintManager.Suspend();
            // The document is suspended before the mode is checked, so a wrong validation mode
            // throws with the suspension already in place.
            if (ConstraintManager.ConsValidationMode != ValidationMode.ValidateAndValueSetter)
            {
                throw new LegacyCommonException(CommonErrorCode.COMError, "Document Error");
            }
        }

        public void ExitEditSuspendModeValidateAndValueSetter()
        {
            this.OperationAddiMode &= ~OperationAddiMode.AddiSuspend;
            this.ConstraintManager.Resume();
            this.ConstraintManager.CheckConstraints();
        }
    }
}
