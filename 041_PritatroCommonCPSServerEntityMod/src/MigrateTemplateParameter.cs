/*
 * Bundles a template, a radio and a per-radio list of apply-template details for a template
 * migration job. The constructor fills these plus the container id and the job description.
 * CodeplugPassword, PasswordPerDevice, both password policies and RadioData keep their defaults
 * until a caller assigns them, and JobType is not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class MigrateTemplateParameter : BatchJobParameterBase
    {
        #region DataMember
        [DataMember]
        public Template Template { get; set; }
        [DataMember]
        public string CodeplugPassword { get; set; }
        [DataMember]
        public Boolean PasswordPerDevice { get; set; }
        [DataMember]
        public ASTROPasswordPolicy ASTROPasswordPolicy { get; set; }
        [DataMember]
        public PCRPasswordPolicy PCRPasswordPolicy { get; set; }
        [DataMember]
        public RadioDataForMigration RadioData { get; set; }
        [DataMember]
        public Radio RadioInfo { get; set; }
        [DataMember]
        public List<RadioInfoForApplyTemplate> ApplyTemplateInfoLst { get; set; }
        #endregion

        /// <summary>
        /// The apply list is stored as the caller's own reference, and the radio argument is stored
        /// in RadioInfo.
        /// </summary>
        public MigrateTemplateParameter(Guid batchJbcUuid, Template template, Radio radio, 
            List<RadioInfoForApplyTemplate> applyTemplateInfoLst, String jobDescription) 
            : base(ProductFamily.ASTRO25)
        {
            this.BatchJobContainerUuid = batchJbcUuid;
            this.Template = template;
            this.JobDescription = jobDescription;
            this.RadioInfo = radio;
            this.ApplyTemplateInfoLst = applyTemplateInfoLst;
        }     
    }
}
