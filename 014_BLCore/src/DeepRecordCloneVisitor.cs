/*
 * Builds a deep copy of a record. The constructor clones the source record into DestRecord with a
 * fresh UUID. The visitor is then walked over the source and copies the records of each non-empty
 * record set into the set at the same relative path inside the copy. Each copied record gets a new
 * UUID, LoadCreate status and a record number taken from the destination set's count.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core
{
    internal class DeepRecordCloneVisitor : Visitor
    {
        readonly string _relativeRootPath;

        public BLRecord SourceCloneNode { get; }

        internal BLRecord DestRecord { get; }

        internal DeepRecordCloneVisitor(BLRecord cloneNode)
        {
            this.SourceCloneNode = cloneNode;
            var newRecord = cloneNode.Clone() as BLRecord;
            newRecord.ResetUuid();
            newRecord._createRelationship = CreateRelationship.LoadCreate;
            this.DestRecord = newRecord;
            _relativeRootPath = SourceCloneNode.FullRelPath;
        }

        public override void VisitRecSet(IRecSet set)
        {
            if (set.TotalNum == 0)
                return;
            // Replacing the source root's path with "." turns the set's full path into a path
            // relative to DestRecord, which GetNode then resolves.
            string NeedToCloneRecSetRelativePath = set.FullRelPath.Replace(_relativeRootPath, ".");
            var newRecSet = DestRecord.GetNode(NeedToCloneRecSetRelativePath) as BLRecSet;            
            if (newRecSet == null)
            {
                // A set that exists in the source but cannot be found in the copy means the two
                // structures differ, and the copy is abandoned.
                throw new LegacyCommonException(CommonErrorCode.CS_ModelInitializationError, "Document Error");
            }
            int totalnum = set.TotalNum;
            for (int i = 0; i < totalnum; i++)
            {
                var recordNeedToCopy = set[i] as BLRecord;
                var newRecord = recordNeedToCopy.Clone() as BLRecord;
                newRecord.ResetUuid();
                newRecord._createRelationship = CreateRelationship.LoadCreate;
                // RecNum is the destination set's record count before this add.
                newRecord.RecNum = newRecSet.recArray.Count;
                newRecord.Parent = newRecSet;
                newRecSet.AddRecord(newRecord);
            }
        }
    }
}
