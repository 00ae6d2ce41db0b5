using System;
using System.Collections.Generic;
using System.Linq;
using BL.ConfigurationEditor.SpecialOperations;
using BL.Core.Interface;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The configuration editor's special operations for PCR: whether a reference list may take a
    /// record follows the list's rule in BL.ConfigurationEditor.SpecialOperations (a list without
    /// a rule takes any record).
    /// </summary>
    internal class PcrConfigSpecialOperation : IConfigSpecialOperation
    {
        public bool CanAddReferenceInConfig(IRecSet recSet, string refFieldName, IRecord targetRec)
        {
            return CanAddReferenceInConfig(recSet, refFieldName, targetRec, recSet.Children);
        }

        public bool CanAddReferenceInConfig(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren)
        {
            BaseSpecialOperations operations = OperationsFactory.GetSpecialOperationsInstance(refFieldName);
            return operations == null || operations.CanAddReference(recSet, refFieldName, targetRec, sortedChildren);
        }

        /// <summary>
        /// A set of the pool that the configuration holds is judged by the same rule; one that it
        /// doesn't hold is judged once it is referred to in a configuration.
        /// </summary>
        public bool CanAddReferenceInTeleport(IRecSet recSet, string refFieldName, Guid targetRecUuid)
        {
            IRecord targetRec = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetBLRecordByUUID(recSet.Document, targetRecUuid.ToString());
            return targetRec == null || CanAddReferenceInConfig(recSet, refFieldName, targetRec);
        }

        /// <summary>
        /// Whether the list's reference field refers to records of the pool rather than of the
        /// configuration (IRefField.IsRerferPool), read on its first record or else its definition.
        /// </summary>
        public bool IsReferPool(IRecSet recSet, string refFieldName)
        {
            IRecord record = recSet.ChildRecords.FirstOrDefault() ?? (recSet as IRecSetInternal)?.DefRecord;
            IRefField refField = record?.GetChild(refFieldName) as IRefField;
            return refField != null && refField.IsRerferPool;
        }

        /// <summary>
        /// The voice file commands set or clear the record's reference fields: they may run while
        /// one of those may be edited.
        /// </summary>
        public bool IsEditable(IRecord rec, string commandName)
        {
            return rec != null && rec.Children.OfType<IRefField>().Any(field => field.UIEditable);
        }

        /// <summary>
        /// No file shows which identifiers a Capacity Plus voice list names, and nothing reads them.
        /// </summary>
        public string GetIDs(IBLDocument doc)
        {
            return string.Empty;
        }

        /// <summary>
        /// No PCR rule fills a record from the one it is added under: it keeps its defaults.
        /// </summary>
        public void PostOnFinishedAddRecord(IRecord referredRecord, Dictionary<string, string> conditionMaps)
        {
        }

        /// <summary>
        /// The values of the record's fields by field name; empty for a top set, which has no record
        /// above it.
        /// </summary>
        public Dictionary<string, string> GetConditionMaps(IRecord referringRecord)
        {
            Dictionary<string, string> conditionMaps = new Dictionary<string, string>();
            if (referringRecord != null)
            {
                foreach (IField field in referringRecord.Children.OfType<IField>())
                {
                    conditionMaps[field.Name] = field.StrValueCultureInsensitive;
                }
            }

            return conditionMaps;
        }
    }
}
