/*
 * Provides SAC record operations for a radio system by passing each call to the IServerAccessor
 * held by ServiceBase. Lookups, delete and CSV import go straight through to the accessor.
 * AddSACRecord first converts the summary into a full SACRecord. The edit and clone methods check
 * their arguments and build a validation set from the record before calling the server. The clone
 * method differs only in taking a batch job container id and calling the batch edit.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Keeps no state of its own; every member uses the accessor given to the constructor.
    /// </summary>
    internal class SacRecordService : ServiceBase, ISacRecordService
    {
        public SacRecordService(IServerAccessor serverAccessor) : base(serverAccessor) { }

        public SACSiteSelection GetSACSiteSelection(Guid systemUUID, Guid siteSelUuid)
        {
            return this.ServerAccessor.GetSACSiteSelection(systemUUID, siteSelUuid);
        }

        public List<SACRecordSummary> GetSACRecordsByDeviceID(Guid systemUUID, int deviceID)
        {
            return this.ServerAccessor.GetSACRecordsByDeviceID(systemUUID, deviceID);
        }

        public SACRecordSummary AddSACRecord(SACRecordSummary sys)
        {
            // The accessor's add takes the full entity, so the summary is converted first; the
            // caller gets back whatever summary the accessor returns.
            SACRecord sacRecord = sys.ConvertTo();
            return this.ServerAccessor.AddSACRecord(sacRecord);
        }

        public bool DeleteSACRecord(Guid batchJobContainerUuid, SACRecordSummary sys)
        {
            // Unlike AddSACRecord, deletion passes the summary to the accessor without converting
            // it.
            return this.ServerAccessor.DeleteSACRecord(batchJobContainerUuid,sys);
        }

        public SACRecordSummary EditSACRecordFields(SACRecord sacRecord, System.Collections.Generic.IList<KeyValuePair<SACRecordFieldType, object>> fieldValues)
        {
            // A null argument fails here, before the validation helper or the server call is
            // reached.
            if (sacRecord == null)
                throw new ArgumentNullException("sacRecord");
            if (fieldValues == null)
                throw new ArgumentNullException("fieldValues");

            // The set is tied to this record's Uuid and marked as a SAC validation; its list
            // starts empty and the next call fills it.
            var validateEntitySet = new ValidateEntitySet()
            {
                RelatedObject = sacRecord.Uuid,
                Type = ValidateFieldType.Sac,
                ValidateEntityList = new List<ValidatedField>()
            };

            // Must run before the server call, because the set is sent along with the field
            // changes.
            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, sacRecord);

            // The whole record goes to the server together with the requested field/value pairs,
            // not just its Uuid as in the TGSA service.
            return this.ServerAccessor.EditSACRecord(sacRecord, fieldValues, validateEntitySet);
        }

        public SACRecordSummary CloneSACRecordFields(Guid batchJobContainerUuid, SACRecord sacRecord, System.Collections.Generic.IList<KeyValuePair<SACRecordFieldType, object>> fieldValues)
        {
            if (sacRecord == null)
                throw new ArgumentNullException("sacRecord");
            if (fieldValues == null)
                throw new ArgumentNullException("fieldValues");

            var validateEntitySet = new ValidateEntitySet()
            {
                RelatedObject = sacRecord.Uuid,
                Type = ValidateFieldType.Sac,
                ValidateEntityList = new List<ValidatedField>()
            };

            Utility.AppendValidatedField(validateEntitySet.ValidateEntityList, sacRecord);

            // Builds the same validation set as EditSACRecordFields, but the edit runs under the
            // given batch job container through the accessor's batch method.
            return this.ServerAccessor.EditSACRecordBat(batchJobContainerUuid, sacRecord, fieldValues, validateEntitySet);
        }

        public SACRecordSummary ImportSACFromCSV(Guid batchJobContainerUuid, ImportSACFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet)
        {
            // Unlike the edit methods, this method does not build the validation set; the caller
            // supplies it.
            return this.ServerAccessor.ImportSACFromCSV(batchJobContainerUuid, csvRequest, validateEntitySet);
        }
    }
}
