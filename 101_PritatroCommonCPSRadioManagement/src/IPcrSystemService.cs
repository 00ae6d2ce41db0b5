/*
 * Declares a service contract, named PcrSystemService in configuration, for editing PCR radio
 * system fields and for reading raw PCR radio data by device ID.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// PcrSystemService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "PcrSystemService")]
    public interface IPcrSystemService : IService
    {
        /// <summary>
        /// systemID is nullable, and the edits arrive as an ordered list of field-type and untyped
        /// value pairs.
        /// </summary>
        PCRRadioSystemSummary EditSystemFields(Radio matrixRadio, Guid? systemID, IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues);

        MatrixRadio GetPCRRadioRawData(Guid deviceID);
    }
}
