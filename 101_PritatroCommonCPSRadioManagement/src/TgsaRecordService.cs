/*
 * Provides talk group TGSA record operations by passing each call to the IServerAccessor from
 * ServiceBase. Bulk add and delete take a list of records under a batch job container and return
 * the accessor's list. Lookup is by system and talk group id. The edit methods check their
 * arguments and build a validation set from the record, then send only the record's Uuid with the
 * field changes. The clone method runs that edit under a batch job container.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class TgsaRecordService : ServiceBase, ITgsaRecordService
    {
        public TgsaRecordService(IServerAccessor serverAccessor) :base(serverAccessor)
        {
        }

        public System.Collections.Generic.List<TGSARecord> AddTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> records, Guid sysUUID)
        {
            // The records go to the accessor in one call, together with the system UUID; the
            // caller receives the accessor's list.
            return this.ServerAccessor.AddTGSARecords(batchJobContainerUuid, records, sysUUID);
        }

        public System.Collections.Generic.List<TGSARecord> DeleteTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> records)
        {
            // Unlike adding, deletion takes no system UUID, only the batch container and the
            // records.
            return this.ServerAccessor.DeleteTGSARecords(batchJobContainerUuid, records);
        }

        public TGSARecord EditTGSARecordFields(TGSARecord tgsaRecord, System.Collections.Generic.IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues)
        {
            // A null argument fails here, before the validation helper or the server call is
            // reached.
            if (tgsaRecord == null)
                throw new ArgumentNullException("tgsaRecord");
            if (fieldValues == null)
                throw new ArgumentNullException("fieldValues");

            // The set is tied to this record's Uuid and marked as a TGSA record validation; its
            // list starts empty and the next call fills it.
            var validateEntitySet = new ValidateEntitySet()
            {
                RelatedObject = tgsaRecord.Uuid,
                Type = ValidateFieldType.TgsaRecord,
                ValidateEntityList = new List<ValidatedField>()
            };

            // Must run before the server call, since the set travels with the field changes.
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, tgsaRecord);

            // Only tgsaRecord.Uuid is passed as the target, so the record object reaches the
            // server only through the validation set built from it.
            return this.ServerAccessor.EditTGSARecord(tgsaRecord.Uuid, fieldValues, validateEntitySet);
        }

        public TGSARecord CloneTGSARecordFields(Guid batchJobContainerUuid, TGSARecord tgsaRecord, System.Collections.Generic.IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues)
        {
            if (tgsaRecord == null)
                throw new ArgumentNullException("tgsaRecord");
            if (fieldValues == null)
                throw new ArgumentNullException("fieldValues");

            var validateEntitySet = new ValidateEntitySet()
            {
                RelatedObject = tgsaRecord.Uuid,
                Type = ValidateFieldType.TgsaRecord,
                ValidateEntityList = new List<ValidatedField>()
            };

            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, tgsaRecord);

            // Does the same as EditTGSARecordFields, but calls the accessor's batch edit under the
            // given batch job container.
            return this.ServerAccessor.EditTGSARecordBat(batchJobContainerUuid, tgsaRecord.Uuid, fieldValues, validateEntitySet);
        }

        public System.Collections.Generic.List<TGSARecord> GetTGSARecordsByTalkGroupID(Guid systemUuid, int talkGroupID)
        {
            // The talk group id is passed as given; the accessor decides what an unknown id
            // returns.
            return this.ServerAccessor.GetTGSARecordsByTalkGroupID(systemUuid, talkGroupID);
        }

        public TGSARecord ImportTGSAFromCSV(Guid batchJobContainerUuid, ImportTGSAFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
        {
            // The caller supplies the validation set here; this method neither builds nor fills
            // one.
            return this.ServerAccessor.ImportTGSAFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
        }
    }
}
