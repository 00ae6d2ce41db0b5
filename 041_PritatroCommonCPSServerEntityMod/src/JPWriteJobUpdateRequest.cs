using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Result of a write job: the package that was written plus data to store afterwards.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JPWriteJobUpdateRequest : ExecutorJobBase
    {
        /// <summary>
        /// The Uuid of the Pacakge file that we used for Write
        /// </summary>
        [DataMember]
        public Guid PbaFileUuid { get; set; }

        /// <summary>
        /// The encrypted string of the exchange data to write in the radio
        /// </summary>
        [DataMember]
        public string FeaturesExchangeData { get; set; }

        /// <summary>
        /// The DTO help to pass some datad need to update during executed the job
        /// </summary>
        [DataMember]
        public JPWriteJobUpdateData JPWriteJobUpdateData { get; set; }
    }

     /// <summary>
     /// The base type is declared with KnownType entries so the ASTRO and PCR subtypes can be sent
     /// where the base is declared.
     /// </summary>
     [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(JPASTROWriteJobUpdateData))]
    [KnownType(typeof(JPPCRWriteJobUpdateData))]
    public class JPWriteJobUpdateData
    {
         /// <summary>
         /// Fields that need to update after executed the job
         /// </summary>
         [DataMember]
         public string CodeplugPassword { get; set; }

         /// <summary>
         /// Tells whether CodeplugPassword applies to this device alone.
         /// </summary>
         [DataMember]
         public bool IsPasswordPerDevice { get; set; }
    }

    /// <summary>
    /// ASTRO-specific fields stored after a write.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JPASTROWriteJobUpdateData : JPWriteJobUpdateData
    {
        /// <summary>
        /// Carried as a raw int.
        /// </summary>
        [DataMember]
        public int ExtendedFlags { get; set; }
        [DataMember]
        public ASTROPasswordPolicy PasswordPolicy { get; set; }
    }

    /// <summary>
    /// PCR-specific fields stored after a write; every nullable member may be absent.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JPPCRWriteJobUpdateData : JPWriteJobUpdateData
    {
        /// <summary>
        /// Kept separate from the FeaturesExchangeData on JPWriteJobUpdateRequest; both are
        /// serialized.
        /// </summary>
        [DataMember]
        public string FeaturesExchangeData_need_rename { get; set; }
        [DataMember]
        public DateTime? LastProgramDate { get; set; }
        [DataMember]
        public PCRPasswordPolicy PasswordPolicy { get; set; }
        [DataMember]
        public int? CAI { get; set; }
        [DataMember]
        public int? RadioId { get; set; }
        [DataMember]
        public string FiveToneId { get; set; }
        [DataMember]
        public string WAVEACTIVATIONCODE { get; set; }
        [DataMember]
        public string WAVEUSERID { get; set; }
        [DataMember]
        public string WAVEUSERPASSWORD { get; set; }
        [DataMember]
        public string AccessoryIP { get; set; }
        [DataMember]
        public string SubscriberIP { get; set; }
        [DataMember]
        public string RadioAlias { get; set; }
        [DataMember]
        public string ExtendedFields { get; set; }
        /// <summary>
        /// Null means no value was supplied.
        /// </summary>
        [DataMember]
        public int? MaxAttempts { get; set; }
        [DataMember]
        public string CallerAlias { get; set; }
    }
}
