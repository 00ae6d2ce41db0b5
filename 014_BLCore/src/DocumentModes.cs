using System;

namespace BL.Core
{
    /// <summary>
    /// The phase a document is in. A new document has no operation yet; EnterConstructMode puts
    /// it in Construct, where its records are loaded, and EnterEditMode walks it through
    /// SetupDependency to Edit. MemoryConstruct is the phase in which no validity may be read.
    /// </summary>
    [Flags]
    public enum OperationMode
    {
        NoOperation = 0,
        MemoryConstruct = 1,
        Construct = 2,
        SetupDependency = 4,
        Edit = 8,
        // Records are loaded with their values while the document is in construct mode.
        DataLoading = Construct,
    }

    /// <summary>
    /// States a document is in besides its OperationMode; each is a bit set and cleared on its own.
    /// </summary>
    [Flags]
    public enum OperationAddiMode
    {
        None = 0,
        AddiSuspend = 1,
        AddiPack = 2,
        AddiUnpack = 4,
        AddiMVODynInhibit = 8,
        AddiTestMode = 16,
        AddiSetDataInEditMode = 32,
    }

    /// <summary>
    /// Which fields of appended records are set back to their defaults.
    /// </summary>
    [Flags]
    public enum AppendResetOperation
    {
        None = 0,
        ResetAllFields = 1,
        ResetVirtualAndRadioField = 2,
        ResetFixTableTypeField = 4,
        ResetKeyFieldIfValOutOfRangeAndModifyDate = 8,
        ResetOutOfRangeField = 16,
    }

    /// <summary>
    /// What changed in a record set, handed to BLRecSet.OnRecSetChanged.
    /// </summary>
    [Flags]
    public enum RecSetOperationAction
    {
        None = 0,
        Add = 1,
        AddFromZero = 2,
        Del = 4,
        ChangeOrder = 8,
        InnerAdd = 16,
    }

    /// <summary>
    /// How a reference field picks the set it refers to: one fixed set, the set its master field
    /// refers to, or one of several set types.
    /// </summary>
    public enum ReferRelationshipType
    {
        Fixed,
        Master,
        MultipleTable,
    }

    /// <summary>
    /// The kind of node a constraint read, for ConsChecking.CheckIfDependsSetCorrect.
    /// </summary>
    public enum ConsCheckType
    {
        Field,
        Record,
        RecSet,
        SelRecord,
    }

    /// <summary>
    /// Whether a validation only checks values or may also run the value setters.
    /// </summary>
    [Flags]
    public enum ValidationMode
    {
        ValidateOnly = 1,
        ValidateAndValueSetter = 2,
    }

    /// <summary>
    /// The kind of text a string field holds.
    /// </summary>
    public enum SubTypeOfStrField
    {
        General,
        Localization,
        Ipaddr,
    }

    /// <summary>
    /// What an undo command changed, read by DocModifiedLogHandler.
    /// </summary>
    public enum ModifyInfoType
    {
        None,
        ValueChange,
        AddRecords,
        DelRecords,
        OrderChange,
    }

    /// <summary>
    /// A handler run when a node is validated.
    /// </summary>
    public delegate void NodeEventDelegate(BL.Core.Interface.INode node);
}
