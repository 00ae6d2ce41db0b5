/*
 * Describes a radio read/write batch job and a restore variant built on it. Both full constructors
 * read the product family from the job request, pass it to the base and copy it into the
 * ProductFamily property, so jobRequest must be non-null. The parameterless constructor gives the
 * base ProductFamily.ALL and assigns nothing else. The restore class calls the flag-taking
 * constructor and adds only a history id.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference=true)]
    public class AddReadWriteBatchJobParameter : BatchJobParameterBase
    {
        [DataMember]
        public Guid? RWJobContainerUuid { set; get; }

        [DataMember]
        public ValidateEntitySet ValidateEntitySet { set; get; }

        [DataMember]
        public JobRequest JobReq { set; get; }

        [DataMember]
        public string ProductID { set; get; }

        [DataMember]
        public bool NeedCheckClient { set; get; }

        [DataMember]
        public ProductFamily ProductFamily { set; get; }

        /// <summary>
        /// The ProductFamily property is not set here and keeps the enum's default value; only the
        /// base receives ALL.
        /// </summary>
        public AddReadWriteBatchJobParameter() : base(ProductFamily.ALL)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productID">productId</param>
        /// <param name="batchJobUuid">batchJob UUID</param>
        /// <param name="rwJobContainerUuid">ReadWrite Request Container Uuid</param>
        /// <param name="jobRequest">jobRequest</param>
        public AddReadWriteBatchJobParameter(string productID, Guid batchJobUuid, Guid? rwJobContainerUuid, JobRequest jobRequest, ValidateEntitySet validateSet)
            : base(jobRequest.RadioProductFamily)
        {
            ProductID = productID;
            BatchJobContainerUuid = batchJobUuid;
            RWJobContainerUuid = rwJobContainerUuid;
            JobReq = jobRequest;
            ValidateEntitySet = validateSet;
            JobType = JobType.RadioReadWrite;
            // This overload sets ProductID but leaves NeedCheckClient false and does not assign
            // JobDescription, unlike the overload below.
            ProductFamily = jobRequest.RadioProductFamily;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="batchJobUuid">batchJob UUID</param>
        /// <param name="rwJobContainerUuid">ReadWrite Request Container Uuid</param>
        /// <param name="jobRequest">jobRequest</param>
        public AddReadWriteBatchJobParameter(Guid batchJobUuid, Guid? rwJobContainerUuid, JobRequest jobRequest, ValidateEntitySet validateSet, bool needCheckClient = true)
            : base(jobRequest.RadioProductFamily)
        {
            BatchJobContainerUuid = batchJobUuid;
            RWJobContainerUuid = rwJobContainerUuid;
            JobReq = jobRequest;
            ValidateEntitySet = validateSet;
            JobType = JobType.RadioReadWrite;
            NeedCheckClient = needCheckClient;
            ProductFamily = jobRequest.RadioProductFamily;
            // The job description is the radio serial number taken from the request.
            JobDescription = jobRequest.SerialNumber;
        }
    }

    public class AddRestoreBatchJobParameter : AddReadWriteBatchJobParameter
    {
        public Guid HistoryCPUuid { get; set; }

        /// <summary>
        /// The base call omits needCheckClient, so the default applies and NeedCheckClient is true
        /// for every restore job.
        /// </summary>
        public AddRestoreBatchJobParameter(
            Guid batchJobContainerUuid,
            Guid? rwJobContainerUuid,
            JobRequest jobRequest,
            Guid histroyCPUuid,
            ValidateEntitySet validateSet) : base(
                batchJobContainerUuid,
                rwJobContainerUuid,
                jobRequest,
                validateSet)
        {
            HistoryCPUuid = histroyCPUuid;
        }


    }

}
