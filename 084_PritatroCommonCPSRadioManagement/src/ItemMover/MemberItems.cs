/*
 * Snapshots, for each child record of a record set, the record together with its two named
 * reference fields, so a master/slave UUID pair can be looked up without walking the set again.
 * Refresh must run before the other members, and it replaces the whole snapshot. The fields are
 * held by reference, so IsItemExist reads their current values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.ItemMover
{
    public class MemberItems : IMemberItems
    {
        private readonly string _masterRefFieldName;
        private readonly string _slaveRefFieldName;

        private readonly List<(IRecord, IRefField masterRefField, IRefField slaveRefField)> _memberFields = new();


        public MemberItems(string masterRefFieldName, string slaveRefFieldName)
        {
            this._masterRefFieldName = masterRefFieldName;
            this._slaveRefFieldName = slaveRefFieldName;
        }
        public void Refresh(IRecSet recSet)
        {
            _memberFields.Clear();
            foreach (IRecord record in recSet.ChildRecords)
            {
                IRefField masterRefField = record.GetChildNotNull<IRefField>(_masterRefFieldName);
                IRefField slaveRefField = record.GetChildNotNull<IRefField>(_slaveRefFieldName);

                _memberFields.Add((record, masterRefField, slaveRefField));

            }
        }
        public bool IsItemExist(string masterRefRecordUuid, string slaveRefRecordUuid)
        {
            // A null or empty UUID on either side never counts as an existing pair.
            if (String.IsNullOrEmpty(masterRefRecordUuid) || String.IsNullOrEmpty(slaveRefRecordUuid))
            {
                return false;
            }

            return _memberFields.Any(m => (masterRefRecordUuid.Equals(m.masterRefField.Value, StringComparison.Ordinal) && slaveRefRecordUuid.Equals(m.slaveRefField.Value, StringComparison.Ordinal)));
        }
        /// <summary>
        /// Yields from the live list, so calling Refresh while enumerating throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<(IRecord, IRefField masterRefField, IRefField slaveRefField)> EnumerateMemberFields()
        {
            foreach (var tuple in _memberFields)
            {
                yield return tuple;
            }
        }
    }
}
