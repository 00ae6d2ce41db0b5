/*
 * For each record the master reference field can point at, builds the record set inside that
 * record from which the slave reference field draws. Refresh rebuilds only when the document's
 * Changeset differs from the one recorded at the last completed rebuild. EnumerateReferredRecords
 * yields the pairs from that rebuild.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Util;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.ItemMover
{
    public class MemberReferredRecordCandidates : IMemberReferredRecordCandidates
    {
        private readonly string _masterRefFieldName;
        private readonly string _slaveRefFieldName;

        private int _lastChangesetWhenRefresh;

        private readonly List<(IRecord masterRefRecord, IRecSet slaveRefRecSet)> _referredRecords = new();

        public MemberReferredRecordCandidates(string masterRefFieldName, string slaveRefFieldName)
        {
            this._masterRefFieldName = masterRefFieldName;
            this._slaveRefFieldName = slaveRefFieldName;
        }

        public void Refresh(IRecSet recSet)
        {            
            var currentDocumentChangeset = recSet.Document.Changeset;
            if (currentDocumentChangeset == _lastChangesetWhenRefresh)
            {
                return;
            }

            _referredRecords.Clear();
            IList<IRecord> masterRefRecords = ConfigEditorUtility.GetRefSetAviRecordList(recSet, _masterRefFieldName);
            IList<string> members_MasterRefSetPaths = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetRefFieldOriginalRefSetPaths(recSet, _masterRefFieldName);
            IList<string> members_SlaveRefSetPaths = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetRefFieldOriginalRefSetPaths(recSet, _slaveRefFieldName);

            string masterRefFieldOriginalSetPath = members_MasterRefSetPaths[0];
            string slaveRefFieldOriginalSetPath = members_SlaveRefSetPaths[0];
            // The slave path is made relative to the master record by removing the master path and
            // trimming slashes: master "A/B" and slave "A/B/C/D" give "C/D". Only the first path
            // of each field is used.
            string rel_slaveRefFieldOriginalSetPath = slaveRefFieldOriginalSetPath.Replace(masterRefFieldOriginalSetPath, "").Trim(new char[] { '/' });

            foreach (IRecord record in masterRefRecords)
            {
                var slaveRefRecSet = record.GetRecSetByAbsOrRelPath(rel_slaveRefFieldOriginalSetPath);
                if (slaveRefRecSet == null)
                {
                    // A throw here leaves the list partly filled and the changeset unrecorded, so
                    // the next Refresh rebuilds from scratch.
                    throw new LegacyCommonException(CommonErrorCode.NullArgumentOfMethodParameter, "slaveRecSet");
                }
                _referredRecords.Add((record, slaveRefRecSet));
            }

            _lastChangesetWhenRefresh = currentDocumentChangeset;
        }

        public IEnumerable<(IRecord, IRecSet)> EnumerateReferredRecords()
        {
            foreach (var tuple in _referredRecords)
            {
                yield return tuple;
            }
        }
    }
}
