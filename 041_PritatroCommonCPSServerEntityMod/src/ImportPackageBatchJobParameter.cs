/*
 * Holds the inputs of a package import batch job, built either from one Package or from a list of
 * ASTRO firmwares. Both constructors leave ASTROFirmwares non-null, so readers can iterate it
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    public class ImportPackageBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Package Package { get; set; }

        [DataMember]
        public IList<ASTROFirmware> ASTROFirmwares { get; set; }

        public ImportPackageBatchJobParameter( Guid batchJobContainerUuid,Package package)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;      
            Package = package;
            // The Package form starts with an empty firmware list.
            ASTROFirmwares = new List<ASTROFirmware>();
        }

        public ImportPackageBatchJobParameter(Guid batchJobContainerUuid, IList<ASTROFirmware> AstroFirmwares)
            : base(ProductFamily.None)
        {
            BatchJobContainerUuid = batchJobContainerUuid;
            Package = null;
            // In the firmware form, Package stays null. A null firmware list becomes an empty
            // list; otherwise the caller's list is stored as given.
            if(AstroFirmwares == null)
            {
                ASTROFirmwares = new List<ASTROFirmware>();
            }
            else
            {
                ASTROFirmwares = AstroFirmwares;
            }
        }
    }
}
