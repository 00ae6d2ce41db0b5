/*
 * Declares the SAC record service contract: lookup by system and device, add, batch delete, field
 * edit and clone, fetching a site selection, and CSV import within a batch job container.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// SacRecordService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "SacRecordService")]
    public interface ISacRecordService : IService
    {
        /// <summary>
        /// Get SAC Records by device ID
        /// </summary>
        /// <param name="systemUUID"></param>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        List<SACRecordSummary> GetSACRecordsByDeviceID(Guid systemUUID, int deviceID);

        SACRecordSummary AddSACRecord(SACRecordSummary sys);
        /// <summary>
        /// Deletion is tied to a batch job container UUID and reports its outcome as a bool.
        /// </summary>
        bool DeleteSACRecord(Guid batchJobContainerUuid, SACRecordSummary sys);
        /// <summary>
        /// Edits arrive as an ordered list of field-type and untyped value pairs, the same shape
        /// CloneSACRecordFields takes along with a batch container UUID.
        /// </summary>
        SACRecordSummary EditSACRecordFields(SACRecord sacRecord, IList<KeyValuePair<SACRecordFieldType, object>> fieldValues);
        
        /// <summary>
        /// The site selection is looked up under its owning system UUID, not by its own UUID alone.
        /// </summary>
        SACSiteSelection GetSACSiteSelection(Guid systemUUID, Guid siteSelUuid);

        SACRecordSummary CloneSACRecordFields(Guid batchJobContainerUuid, SACRecord sacRecord, IList<KeyValuePair<SACRecordFieldType, object>> fieldValues);

        /// <summary>
        /// Takes a ValidateEntitySet alongside the CSV request and returns a single
        /// SACRecordSummary.
        /// </summary>
        SACRecordSummary ImportSACFromCSV(Guid batchJobContainerUuid, ImportSACFromCSVRequest csvRequest, ValidateEntitySet validateEntitySet);
    }
}
