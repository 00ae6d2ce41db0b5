/*
 * Parameter for a MIGRATE_TEMPLATE_DATA_TO_RADIO batch job. The constructor records the container
 * id, the radio and template uuids, the job name, which becomes the job description, and a flag.
 * It also creates empty lists for radio systems and data profiles, which callers fill before the
 * job runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateTemplateDataToRadioParameter : BatchJobParameterBase
    {
        #region DataMemebers
        [DataMember]
        public Guid TemplateUuid { get; set; }
        [DataMember]
        public Guid RadioUuid { get; set; }
        [DataMember]
        public List<APXRadioSystem> RadioSystems { get; set; }
        [DataMember]
        public List<APXDataProfile> DataProfiles { get; set; }
        [DataMember]
        public Boolean ApplyToCurrentCPDirectly { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// applyToCurrentCP defaults to false, so a caller that omits it gets
        /// ApplyToCurrentCPDirectly set to false.
        /// </summary>
        public MigrateTemplateDataToRadioParameter(Guid batchJobContainerUuid,
            Guid radioUuid, Guid templateUuid, string batchOpJobName, Boolean applyToCurrentCP = false) : base(
                CommonDBConstants.ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJobContainerUuid;
            this.TemplateUuid = templateUuid;
            this.JobDescription = batchOpJobName;
            this.RadioUuid = radioUuid;
            this.ApplyToCurrentCPDirectly = applyToCurrentCP;
            this.JobType = CommonDBConstants.JobType.MIGRATE_TEMPLATE_DATA_TO_RADIO;

            // Both lists start empty rather than null, so callers can call Add on them right away
            // without checking for null first.
            this.RadioSystems = new List<APXRadioSystem>();
            this.DataProfiles = new List<APXDataProfile>();
        }
        #endregion


    }
}
