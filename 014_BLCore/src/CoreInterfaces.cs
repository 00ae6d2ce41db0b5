using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core
{
    /// <summary>
    /// What the nodes of a document use of it: its mode, undo recording, the edit lock, messages
    /// and the set paths. BLDocument implements it.
    /// </summary>
    public interface IBLDocumentHelper
    {
        OperationMode OperationMode { get; }
        bool IsInConstruct { get; }
        ConstraintManager ConstraintManager { get; }
        ConstraintLevel DocConstraintLevel { get; set; }
        KeyFieldDocManager DocKeyManager { get; }
        IRecord CurConfiguration { get; }

        bool MarkForUndo { get; }
        void RecordCmd(Command com);
        void RecordValidValue(BLNode node, bool oldValid, bool newValid, CPSMessage oldInvalidError, CPSMessage newInvalidError);

        bool IsLocked { get; }
        void Lock();
        void Unlock();
        void CheckIfLockByOthers();
        bool CheckIfSatisfyRestrictedEditRule(INode node);

        void PostVolatileMessage(INode BLNode, CPSMessage msg);
        void RegisterConcreteMessage(INode BLNode, CPSMessage msg);
        void UnRegisterConcreteMessage(INode BLNode);
        void NotifyNewValidChangeNodes(BLNode blNode, bool validate);
        void NotifyNewEMSetExceedsMaxPoolNum(string setName);

        IRecSet GetTopRecSet(string setTypeName);
        string GetReferFieldDefaultReferPath(IRefField refField, string setName);
        void UpdateDicSet(IRecSet name);
        void RemoveTopSetFromDicSet(string setTypeName);
        void ReCalCulateSpeEmSetCurrentPoolNumber(IRecSet emSet);
        bool IfEmbeddedSetNotFoundInDoc(string setName);
        bool IfEmbeddedSetNotFoundInOtherTopSet(string setName, IRecord topRecord);
    }

    /// <summary>
    /// Marks the document nodes (BLNode).
    /// </summary>
    public interface INodeHelper
    {
    }

    /// <summary>
    /// What the business logic uses of a field beyond IField.
    /// </summary>
    public interface IFieldHelper : IField
    {
        bool IsCurValueIsDefaultValue { get; }
        void SetMVODefaultInternal(bool newValue);
        bool CallWeakTypeConsIfHas(ref bool ret);
        bool CheckIfFieldValueInRange();

        /// <summary>
        /// Makes the default the stored value, with no undo step and no constraint run.
        /// </summary>
        void ResetValueToDefaultInternal();
    }

    /// <summary>
    /// Marks the document fields (BLField).
    /// </summary>
    public interface IBLField
    {
    }

    /// <summary>
    /// The rules on what a running constraint may read, change and depend on; ConsChecking
    /// implements them, and each check throws (or logs) when a constraint breaks one.
    /// </summary>
    public interface IConsChecking
    {
        void DisableConsChecking();
        void EnableConsChecking();
        void LogAccessValue(IField field);
        void CheckIfAllowToAccessTopRecSet(BLNode node, string setName);
        void CheckIfAllowToAccessRecSetByAbsPath(BLNode node, string setName);
        void CheckIfAllowToDependsOnSelfMultipleTopRecords(INode checkNode, INode depNode, ConsMethodInfo consMethodInfo);
        void CheckIfAllowToCallListAllRefer(BLNode hostNode, ConsMethodInfo consMethodInfo, string consType);
        void CheckIfAllowToRegisterForChange(BLNode node);
        void CheckIfAllowToDependsOnSameTopSetTypeOtherInstance(INode checkNode, INode depNode, ConsMethodInfo consMethodInfo);
        void CheckIfAllowToDependsOnLargeSet(INode checkNode, IRecSet depRecSet, ConsMethodInfo consMethodInfo, string consProperty);
        void CheckIfAllowForceValueSetterBaseOnSelfValueOnly(ConsMethodInfo method, INode checkNode);
        void CheckIfAllowToAccessMVOApplicableProperty(ConsMethodInfo lastConsMethodInfo, string lastConsProperty, IFieldHelper blField);
        void CheckIfAllowToAccessFieldsValueByElementChecking(IField blField);
        void CheckIfAllowToChangeFieldsValueByElementChecking(IField blField);
        void CheckIfAllowToAccessValueOfValueMaskField(IField blField, ConsMethodInfo lastConsMethodInfo);
        void checkIfAccessFromConsMethod(BLNode depNode, BLNode runNode, ConsMethodInfo mi, string property);
        void CheckIfAllowToSendWarningMessage(BLNode hostNode, ConsMethodInfo mi, string property);
        void CheckIfAllowToAccessValue(BLNode node, BLNode checkNode, ConsMethodInfo mi, string miProperty);
        void CheckIfDependsSetCorrect(BLNode hostNode, BLNode checkNode, ConsCheckType consCheckType, ConsMethodInfo mi, string consProperty);
        void CheckIfAllowToChangeValue(INode curNode, INode checkNode, ConsMethodInfo mi, string consMethodProperty);
    }
}
