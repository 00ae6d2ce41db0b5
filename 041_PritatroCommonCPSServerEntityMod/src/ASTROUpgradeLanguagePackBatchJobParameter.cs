/*
 * Builds the parameter record for a batch job that applies a language pack to radios. The
 * constructor stores the container id, template summary, language pack id, target entity summaries
 * and validation sets, and tags the job as RadioProgramLanguagePack. It uses the template name as
 * the job description. The base receives ProductFamily.ALL, so no single family is selected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class ASTROUpgradeLanguagePackBatchJobParameter : BatchJobParameterBase
    {

        [DataMember]
        public EntitySummary TemplateInfo { set; get; }


        [DataMember]
        public Guid LPGuid { set; get; }


        [DataMember]
        public List<EntitySummary> EntitySummaryList { set; get; }

        [DataMember]
        public List<ValidateEntitySet> ValidateSetList { set; get; }


		public ASTROUpgradeLanguagePackBatchJobParameter(
            Guid batchJobContainerUuid,
            EntitySummary templateInfo,
			Guid LPGuid,
            List<EntitySummary> entitySummaryList,
            List<ValidateEntitySet> validateSetList
             )
            : base(ProductFamily.ALL)
        {
			BatchJobContainerUuid = batchJobContainerUuid;
			this.TemplateInfo = templateInfo;
			this.LPGuid = LPGuid;
			this.EntitySummaryList = entitySummaryList;
			this.ValidateSetList = validateSetList;
			// templateInfo must be non-null, because it is dereferenced here.
			JobDescription = templateInfo.Name;
			JobType = JobType.RadioProgramLanguagePack;
        }
    }
}
