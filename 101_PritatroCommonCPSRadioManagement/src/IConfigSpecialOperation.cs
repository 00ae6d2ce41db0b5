/*
 * Declares record-level checks over BL record sets: whether a reference field may point at a
 * target, whether a record is editable for a named command, and the condition maps exchanged
 * around adding a record.
 */
using BL.Core.Interface;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IConfigSpecialOperation
    {
        bool CanAddReferenceInConfig(IRecSet recSet, string refFieldName, IRecord targetRec);
        bool CanAddReferenceInConfig(IRecSet recSet, string refFieldName, IRecord targetRec, INode[] sortedChildren);
        bool CanAddReferenceInTeleport(IRecSet recSet, string refFieldName, System.Guid targetRecUuid);
        bool IsReferPool(IRecSet recSet, string refFieldName);
        bool IsEditable(IRecord rec, string commandName);

        string GetIDs(IBLDocument doc);
        void PostOnFinishedAddRecord(IRecord referredRecord, Dictionary<string, string> conditionMaps);

        /// <summary>
        /// Returns the same dictionary type that PostOnFinishedAddRecord takes as its conditionMaps
        /// argument.
        /// </summary>
        Dictionary<string, string> GetConditionMaps(IRecord referringRecord);
    }
}
