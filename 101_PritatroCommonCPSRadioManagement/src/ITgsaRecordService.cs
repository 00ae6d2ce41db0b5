/*
 * Declares the TGSA record service: adding, cloning, editing and deleting records, looking them up
 * by talk group, and importing from CSV. Batch operations carry a job container Guid.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The TGSA record service.
    /// </summary>
    public interface ITgsaRecordService : IService
    {
        /// <summary>
        /// The records are added under the system named by sysUUID.
        /// </summary>
        System.Collections.Generic.List<TGSARecord> AddTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> records, Guid sysUUID);
        /// <summary>
        /// Takes the source record plus field-value pairs keyed by TGSARecordFieldType, and returns
        /// one record.
        /// </summary>
        TGSARecord CloneTGSARecordFields(Guid batchJobContainerUuid, TGSARecord tgsaRecord, System.Collections.Generic.IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues);
        System.Collections.Generic.List<TGSARecord> DeleteTGSARecords(Guid batchJobContainerUuid, List<TGSARecord> records);
        /// <summary>
        /// Unlike the clone, editing takes no job container.
        /// </summary>
        TGSARecord EditTGSARecordFields(TGSARecord tgsaRecord, System.Collections.Generic.IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues);
        /// <summary>
        /// The lookup is scoped to one system and matches a single talk group ID.
        /// </summary>
        System.Collections.Generic.List<TGSARecord> GetTGSARecordsByTalkGroupID(Guid systemUuid, int talkGroupID);
        /// <summary>
        /// One CSV request yields one record. The caller supplies the ValidateEntitySet used with
        /// it.
        /// </summary>
        TGSARecord ImportTGSAFromCSV(Guid batchJobContainerUuid, ImportTGSAFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);
    }
}
