/*
 * Parameter for a PCR_STUDIO_PASSWORD_DELETE batch job that identifies the password by its uuid.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class DeleteTELTERAPasswordBatchJobParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Guid TELTERAPasswordUuid { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The passwordID argument is not kept in a field of its own; it ends up only as the job
        /// description on Job.
        /// </summary>
        public DeleteTELTERAPasswordBatchJobParameter(Guid batchJobContainerUuid,
            Guid passwordUuid,string passwordID) : base(CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.TELTERAPasswordUuid = passwordUuid;
            this.JobType = CommonDBConstants.JobType.PCR_STUDIO_PASSWORD_DELETE;
            this.JobDescription = passwordID;
        }
        #endregion

    }
}
