using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Compile.Interface
{
    /// <summary>
    /// Finds the BL record sets (and record index) a codeplug record unpacks into.
    /// </summary>
    public delegate List<BLRecordDescriptor> FindMappedBLRecsetForCPRecord(ICPRecord cpRec, IBLDocument blDoc);

    /// <summary>
    /// Finds the BL record sets a codeplug list entry unpacks into.
    /// </summary>
    public delegate List<BLRecordDescriptor> FindMappedBLRecsetForCPListEntry(ICPListEntry cpListEntry, IBLDocument blDoc);

    /// <summary>
    /// Finds the codeplug blocks a BL record packs into.
    /// </summary>
    public delegate List<CPRecordDescriptor> FindMappedCPStructureForBLRecord(IRecord blRec, ICPDocument cpDoc);

    /// <summary>
    /// Sets the identifying values of the codeplug record or entry a BL record packs into.
    /// </summary>
    public delegate void ClassifyCPStructureByIdentifiers(IRecord blRec, ICPFieldContainer cpRec);

    /// <summary>
    /// Sets up the BL records a codeplug record unpacked into.
    /// </summary>
    public delegate void BLRelationshipSetupForCPRecord(ICPRecord cpRec, List<IRecord> blRecords);

    /// <summary>
    /// Sets up the BL records a codeplug list entry unpacked into.
    /// </summary>
    public delegate void BLRelationshipSetupForCPListEntry(ICPListEntry cpListEntry, List<IRecord> blRecords);

    /// <summary>
    /// Layout settings (property name and value) that change for this record of this document.
    /// </summary>
    public delegate List<CPLayoutModifierDescriptor> GetCPLayoutModifier(ICPRecord record, IBLDocument blDoc);

    /// <summary>
    /// An operation logic ([OperationLogic]) run against a BL or codeplug document.
    /// </summary>
    public delegate void OperationLogicFunc<Document>(Document doc, IFixupService sender);

    /// <summary>
    /// What an operation logic reports through: messages on nodes, and flags of the run.
    /// </summary>
    public interface IFixupService : IMessageSender
    {
        bool OperateEvenWhenInvisible { get; }

        object GetFixupFlagByKey(string name);

        void AddFixupFlag(string name, object value);

        void Log(string msg);
    }

    /// <summary>
    /// Something that messages about document nodes are sent to.
    /// </summary>
    public interface IMessageSender
    {
        void SendMessage(INode node, MessageLevel level, params string[] parameters);

        void SendMessage(INode node, MessageLevel level, CPSErrorCodes errorCode, params string[] parameters);
    }
}
