/*
 * Creates records for a record set and checks whether records may be added or deleted. New records
 * are cloned from the set's default record with a fresh UUID. Their creation relationship follows
 * the document state: LoadCreate while unpacking or in edit mode, and Create otherwise, including
 * when there is no document. One creation method also clears string and list values and fills
 * nested sets with default records; the other returns the bare clone. The two checks report a
 * refusal through an error code.
 */
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;

namespace BL.Core
{
    public class RecSetOperation
    {
        public BLRecord NewOneDefaultRecordData(BLRecSet recSet)
        {
            BLRecord newRecord = recSet.defRecord.Clone() as BLRecord;
            newRecord.ResetUuid();
            // Unpacking is tested before edit mode, although both give LoadCreate.
            if (recSet.Document == null)
            {
                newRecord._createRelationship = CreateRelationship.Create;
            }
            else if (recSet.Document.IsUnpacking)
            {
                newRecord._createRelationship = CreateRelationship.LoadCreate;
            }
            else if (recSet.Document.IsEditMode)
            {
                //新建记录
                newRecord._createRelationship = CreateRelationship.LoadCreate;
            }
            else
            {
                newRecord._createRelationship = CreateRelationship.Create;
            }
            // Only the top record is cleared here; InternalSetAddVisitor clears each nested record
            // it creates.
            ClearValueOfNewRecord(newRecord);
            using (Visitor V = new InternalSetAddVisitor())
            {
                newRecord.Accept(V);
            }
            return newRecord;
        }

        /// <summary>
        /// Only string and list fields are cleared, by setting their internal value to null. Other
        /// field types and nested sets keep their cloned values.
        /// </summary>
        public static void ClearValueOfNewRecord(BLRecord defRecord)
        {
            foreach (INode child in defRecord.Children)
            {
                if (child is IField)
                {
                    if (child is IStrField)
                    {
                        (child as BLStringField).InternalValue = null;
                    }
                    else if (child is IListField)
                    {
                        (child as BLListField).InternalValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike NewOneDefaultRecordData, this keeps the values as cloned and does not fill nested
        /// sets.
        /// </summary>
        public BLRecord NewOneDefaultRecordEmptyData(BLRecSet recSet)
        {
            BLRecord newRecord = recSet.defRecord.Clone() as BLRecord;
            newRecord.ResetUuid();
            if (recSet.Document == null)
            {
                newRecord._createRelationship = CreateRelationship.Create;
            }
            else if (recSet.Document.IsUnpacking)
            {
                newRecord._createRelationship = CreateRelationship.LoadCreate;
            }
            else if (recSet.Document.IsEditMode)
            {
                //新建记录
                newRecord._createRelationship = CreateRelationship.LoadCreate;
            }
            else
            {
                newRecord._createRelationship = CreateRelationship.Create;
            }
            return newRecord;
        }

        /// <summary>
        /// Apart from the fixed-record rule, test mode skips every check. For dynamic sets and
        /// non-shareable pools, the remaining count must stay at MinNum or above. For example, with
        /// TotalNum 5 and MinNum 3, deleting 2 records passes and deleting 3 fails.
        /// </summary>
        internal MagResult CheckIfAllowToDelete(BLRecSet recSet, IRecord[] newRecords)
        {
            // Success starts as true, so an early return of this unchanged result means the
            // deletion is allowed.
            MagResult rs = new MagResult { Success = true };
            //固定记录表不允许删除
            if (recSet.IsPerFixedTypeTable && !recSet.Document.IsTestMode)
            {
                rs.ErrorID = CommonErrorCode.CS_GetRecordNumberError;
                rs.Success = false;
                return rs;
            }
            //测试模式不受约束
            if (recSet.Document.IsTestMode) { return rs; }
            if (recSet.RecSetType == SetType.Dynamic || (recSet.RecSetType == SetType.Pool && !recSet.IsShareableSet))
            {
                if (recSet.TotalNum - newRecords.Length < recSet.MinNum)
                {
                    rs.ErrorID = CommonErrorCode.CS_DeleteRecordNumberError;
                    rs.Success = false;
                    return rs;
                }
            }
            return rs;
        }

        internal MagResult CheckIfAllowToAdd(BLRecSet recSet, int moreNum)
        {
            MagResult rs = new MagResult();
            // A default record with no children cannot produce records, so the add is refused.
            if (recSet.defRecord == null
                || recSet.defRecord.Children == null
                || recSet.defRecord.Children.Length == 0)
            {
                rs.Success = false;
                rs.ErrorID = CommonErrorCode.CS_GetRecordNumberError;
                return rs;
            }

            // Pool sets in an offline document skip the threshold check.
            if (recSet.RecSetType == SetType.Pool && recSet.Document.DocMode == DocMode.Offline)
                return rs;

            // The request fails only when it asks for more records than the set's threshold
            // allows; for example, a threshold of 4 allows 4 records but not 5.
            int thresholdNum = recSet.GetNewNumThresOfSet();
            if (moreNum > thresholdNum)
            {
                rs.Success = false;
                rs.ErrorID = CommonErrorCode.CS_InsertRecordNumberError;
                return rs;
            }
            return rs;
        }
    }
}
