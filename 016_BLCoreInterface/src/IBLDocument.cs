using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Service;
namespace BL.Core.Interface
{
    /// <summary>
    /// We may implement document with different form (MemoryDocument or DatabaseSetDocument)
    /// Here IBLDocument works as an encapsulation of a database sets document implementation.
    /// </summary>
    public interface IBLDocument : System.IDisposable
    {
        /// <summary>
        /// A document holds a node tree under Root. It is IDisposable, and DocumentController
        /// disposes it when the document is removed from tracking.
        /// </summary>
        INodeSet Root { get; }
        IRecord CurConfiguration { get; }
        IRecSet ConfigurationSet { get; }
        IRecSet RadioSet { get; }
        IRecord CurRadio { get; }
        /// <summary>
        /// DocumentContainer copies DocMode when the document is registered, so the mode can still
        /// be read after the document itself is collected.
        /// </summary>
        DocMode DocMode { get; }

        bool IsEditMode { get; }
        bool IsConstraintSuspended { get; } //It represent whether or not the constraint inside of node tree is suspended 

        // Meta data
        string DocumentName { get; set; }
        string CodeplugVersion { get; set; }
        /// <summary>
        /// CodeplugVersion is a settable string and CPVersion is read-only. They are separate
        /// members and nothing here keeps them in step.
        /// </summary>
        BLVersion CPVersion { get; }
        ProductFamily ProductLine { get; set; }

        /// <summary>
        /// GetInvalidNodeListFromRecord returns the same kind of list, limited to one record.
        /// </summary>
        System.Collections.Generic.IList<INode> GetInvalidNodeList();
        System.Collections.Generic.IList<INode> GetInvalidNodeListFromRecord(IRecord record);
        bool IsDocumentDirty(bool ignoreRedoUndo = false);
        bool IsEnterEditModeWithNewData();
        void ValidateAllNodes();

        //Undo/Redo service.
        int Changeset { get; }
        /// <summary>
        /// Undo and Redo return a node, not a flag. CanUndo and CanRedo report beforehand whether a
        /// step is available.
        /// </summary>
        INode Undo();
        INode Redo();
        void UndoAllOperations();
        bool CanUndo();
        bool CanRedo();
        void SetModifyFlag();
        void BeginAction();
        void EndAction();
        void RollBackAction();
        void SetDocumentClean();
        /// <summary>
        /// Get doc change log that after current edit mode entered.
        /// </summary>
        /// <returns>doc change log that after current edit mode entered.</returns>
        DocChangedLog GetDocChangedLog();
        bool LogUserInput { get; set; }

        bool IsTestMode { get; set; }
        bool IsStatusThatShallNotVisitMVODynamic { get; set; }
        IList<IRecSet> GetTopSetList();
        bool IsCurConfiguationWiMVO { get; set; }

        bool IsPacking { get; set; }

        bool IsUnpacking { get; set; }

        List<CPSMessage> RetrieveMessage();

        string OriginalConfigurationVersion { get; set; }
        bool IsDisposed { get; }
        bool CheckIfNewUIInvalidNodesNotificationComing();
        HOption[] LastUsedPCIs { get; set; }
    }

    /// <summary>
    /// Consuming layer may have internal document operation expose from BusinessLibrary
    /// For some different implement of document, some interface may not have meaning, then cast or delegate based on target implement
    /// </summary>
    
    [System.ServiceModel.ServiceContract]
    public interface IBLDocumentInternal : IBLDocument
    {
        /// <summary>
        /// Internal operations added on top of IBLDocument. Every IBLDocumentInternal is also an
        /// IBLDocument and can be passed wherever the public contract is expected.
        /// </summary>
        string GetDocSetPath(string setTypeName);
        bool IsSetInDocument(string setTypeName);
        bool IsEmSetUnderMasterSet(string masterSet, string emSet);
        void CleanNodesData(INode node);
        bool IfSetIsEmbeddedSet(string setTypeName);
        /// <summary>
        /// Returns a pool number and reports topRecordThres through the out parameter. Callers must
        /// supply a variable for it even if they ignore it.
        /// </summary>
        int GetCurrentEmSetPoolNumber(IRecSet set, out int topRecordThres);
        bool DocSetDataAutoCheck();
        IList<IRefField> GetUnloadedRecordsByReferField();
        void EnterEditMode(UnpackActions unpackActions);
        /// <summary>
        /// Suspend modes come as Enter/Exit pairs: one pair for validation only, one for validation
        /// plus value setters.
        /// </summary>
        void EnterEditSuspendModeValidateOnly();
        void ExitEditSuspendModeValidateOnly();
        void EnterEditSuspendModeValidateAndValueSetter();
        void ExitEditSuspendModeValidateAndValueSetter();
        void EnterConstructMode();
        /// <summary>
        /// ConstraintLevel runs from None (0) to TraceConstraints (7). The values are ordered, so two levels
        /// can be compared as numbers.
        /// </summary>
        ConstraintLevel DocConstraintLevel { get; set; }
        IList<IField> GetMVODynamicFields();
        /// <summary>
        /// BeginRestrictEdit and BeginRestrictEditOnTopSets each have an End counterpart that takes
        /// no arguments.
        /// </summary>
        void BeginRestrictEdit(INode node);
        void EndRestrictEdit();
        void BeginRestrictEditOnTopSets(List<string> setNames);
        void EndRestrictEditOnTopSets();
        /// <summary>
        /// Maps each node to a list of nodes. latternOnly is passed through as a flag.
        /// </summary>
        IDictionary<INode, List<INode>> GetDependencyRelationship(bool latternOnly);
        IList<IRecSet> GetSetCollectionInternal(INode rootNode, string setName);
        void SetDefaultDynamicFieldToMVODefaultIfValueMatch();
        string GetTopSetNameOfEmSet(string emSetType);
        string GetSetPathForTest(string setTypeName);
        void ResetReferFieldToDefaultIfValueUnkonw(IRecord topRecord);
        IList<IRefField> FindReferFieldIfValueUnavailable(IRecord topRecord);
        IList<IRecSet> GetEmbeddedSetFromTopRecord(IRecord topRecord, string setTypeName);
        void ResetWeakTypeTieredOutFieldsUponPacking(PackActions packActions);
        IList<string> GeAlltEmSetstUnderParentSet(string setName);
        string GetBasicDocumentInformation();
    }
}
