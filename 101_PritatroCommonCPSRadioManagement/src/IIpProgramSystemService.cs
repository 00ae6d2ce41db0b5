/*
 * Declares the IP program system contract, which extends IService. Because UIModels is imported as
 * well, the IPProgramSystem and Group aliases decide that those names mean the server entity model
 * types. Its seven Validate members have the same signatures as those of
 * IIpProgramSystemValidationService, but this interface does not inherit that one, so they are
 * declared again here.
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
using IPProgramSystem = Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The IP programming system service.
    /// </summary>
    public interface IIpProgramSystemService : IService
    {
        IPProgramSystem AddIPProgramSystem(IPProgramSystem sys);
        /// <summary>
        /// The result pairs the radio summary with the IP program system, so one call returns both
        /// updated sides of the assignment.
        /// </summary>
        KeyValuePair<RadioSummaryDTO, IPProgramSystem> AssignIPProgramSystemToRadio(Guid batchJobContainerUuid, IPProgramSystem sys, Radio radio);
        /// <summary>
        /// Unlike AddIPProgramSystem, deleting takes a batch job container id.
        /// </summary>
        bool DeleteIPProgramSystem(Guid batchJobContainerUuid,IPProgramSystem sys);
        IPProgramSystem GetIPProgramSystem(Guid sysUuid);
        IList<IPProgramSystem> ListIPProgramSystems();
        /// <summary>
        /// An update takes the old and the new system plus one edited field name, and returns any
        /// error text through error.
        /// </summary>
        IPProgramSystem UpdateIPProgramSystem(IPProgramSystem oldSys, IPProgramSystem newSys, string editedFieldName, out string error);
        /// <summary>
        /// port here, and networkID below, are nullable, so null reaches the check as a case of its
        /// own.
        /// </summary>
        bool ValidateDMR3IPProgramSystemPort(int? port, out string err);
        bool ValidateIPProgramSystemAlias(string sysAlias, out string err);
        bool ValidateIPProgramSystemAuthenticationKey(string keyValue, out string err);
        bool ValidateIPProgramSystemHostNameOrIPv4Address(string hostNameOrAddress, out string err);
        bool ValidateIPProgramSystemIPv4Address(string hostNameOrAddress, out string err);
        bool ValidateIPProgramSystemNetworkID(int? networkID, out string err);
        bool ValidateLEIPProgramSystemPort(int? port, out string err);
    }
}
