/*
 * Declares what a resolver works with during a database upgrade. IResolverConext hands over the
 * master record and target version, and it finds other loaded records. Each record comes as an
 * IRecordAccessor, through which its fields, child records and the record itself are read and
 * changed. UpdateType flags combine, and DBNodeTreeNodeAction is a callback taking one
 * DBNodeTreeNode.
 */
using System;
using System.Collections.Generic;

namespace BL.DBUpgrade
{
    /// <summary>
    /// What a resolver may read and change of one record while upgrading it.
    /// </summary>
    public interface IRecordAccessor
    {
        string UUID { get; }

        /// <summary>
        /// Index and NewIndex are separate members, so the two positions can differ.
        /// </summary>
        int Index { get; }

        int NewIndex { get; }

        string Name { get; }

        List<string> GetFieldNamesList();

        List<string> GetRefSetsList();

        bool IsFieldExist(string fieldId);

        bool IsRecSetExist(string setName);

        Type GetNodeType(string fieldId);

        string GetFieldValue(string fieldId);

        bool GetFieldUseMvoDefault(string fieldId);

        int GetFieldIntValue(string fieldId);

        bool GetFieldBoolValue(string fieldId);

        /// <summary>
        /// Gives the value through an out parameter and reports success as a bool, beside the plain
        /// GetFieldBoolValue.
        /// </summary>
        bool TryGetFieldBoolValue(string fieldId, out bool result);

        decimal GetFieldDecimalValue(string fieldId);

        /// <summary>
        /// UpdateFieldValue is overloaded for bool, int, decimal, string and ReferRecordInfo. Only
        /// UpdateField also takes the MVO default flag that GetFieldUseMvoDefault reads.
        /// </summary>
        void UpdateFieldValue(string fieldId, bool value);

        void UpdateFieldValue(string fieldId, int value);

        void UpdateFieldValue(string fieldId, decimal value);

        void UpdateFieldValue(string fieldId, string value);

        void UpdateField(string fieldId, string value, bool useMvoDefault);

        IRecordAccessor GetFieldReferRecord(string fieldId);

        void UpdateFieldValue(string fieldId, ReferRecordInfo value);

        ReferRecordInfo GetFieldReferValue(string fieldId);

        List<IRecordAccessor> GetEmbeddedSets(string setName);

        /// <summary>
        /// Takes the set name and returns an accessor; AddChildRecord and InsertChildRecord then
        /// take that accessor without a set name.
        /// </summary>
        IRecordAccessor CreateNewChildRecord(string setName);

        void AddChildRecord(IRecordAccessor childRecord);

        void InsertChildRecord(IRecordAccessor childRecord, int index);

        void SortChildRecords(string setName, Comparison<IRecordAccessor> comparison);

        void RemoveChildRecord(IRecordAccessor childRecord);

        void RemoveTopFromConfig();

        void AddTopInConfig();

        void Delete();
    }

    /// <summary>
    /// What a resolver method ([DBResolver]) is given: the master record it upgrades and the
    /// records loaded with it.
    /// </summary>
    public interface IResolverConext
    {
        IRecordAccessor Master { get; }

        Pritatro.CommonCPS.Server.EntityModel.DataModelVersions.DataModelVersionInfo ToVersion { get; }

        IRecordAccessor FindRecordByUUID(string uuid);

        List<IRecordAccessor> FindRecordByName(string name);

        IRecordAccessor CreateTopRecord(string name);

        List<IRecordAccessor> FindRecordReferToUUID(string hostSetName, string hostFieldName, IRecordAccessor referToRecord);
    }

    /// <summary>
    /// How a resolver changed a record; flags add up.
    /// </summary>
    [Flags]
    public enum UpdateType
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags combine without overlap; for example,
        /// Modify | Order is 36, and None, zero, means no change.
        /// </summary>
        None = 0,
        Create = 1,
        Add = 2,
        Modify = 4,
        Remove = 8,
        Delete = 16,
        Order = 32
    }

    public delegate void DBNodeTreeNodeAction(DBNodeTreeNode node);
}
