using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Job summary handed to the executor: the radio, its codeplugs, the tasks and the last package
    /// and archive files used.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JPJobSummary : ExecutorJobBase
    {
        public JPJobSummary():base()
        {
            // Explicit default; a migration job must set it after construction.
            IsMigrationJob = false;
        }
        #region Attributes

        /// <summary>
        /// The name of the job
        /// </summary>
        [DataMember]
        public String JobName { get; set; }
        /// <summary>
        /// Indicated whether it is a job that need to generate document
        /// </summary>
        [DataMember]
        public Boolean IsGenerateDocument { get; set; }
        /// <summary>
        /// Indicated whether this job is for a template
        /// </summary>
        [DataMember]
        public bool IsTemplateModeJob{ get; set;}
        #endregion

        #region Main Entities

        /// <summary>
        /// The Radio participating in this Job
        /// </summary>
        [DataMember]
        public Radio Radio { get; set; }

        /// <summary>
        /// The original codeplug
        /// </summary>
        [DataMember]
        public Codeplug Codeplug { get; set; }

        /// <summary>
        /// The last Executed codeplug
        /// </summary>
        [DataMember]
        public Codeplug LastCodeplug { get; set; }

        #endregion
        /// <summary>
        /// Not initialized by the constructor, so it is null until assigned.
        /// </summary>
        [DataMember]
        public List<Task> Tasks { get; set; }

        [DataMember]
        public Guid LastPbaFileUuid { get; set; }

        /// <summary>
        /// Nullable because a job may have no archive file.
        /// </summary>
        [DataMember]
        public Guid? LastArchiveFileUuid { get; set; }

        [DataMember]
        public bool IsMigrationJob { get; set; }

        [DataMember]
        public bool IsRestoreJob { get; set; }

        /// <summary>
        /// Nullable here, while JobRequest stores the connection method as a plain int.
        /// </summary>
        [DataMember]
        public int? ConnectionMethod { get; set; }

        [DataMember]
        public string PCRKeysIdAndValue { get; set; }

        [DataMember]
        public Template Template { set; get; }

        [DataMember]
        public Configuration Configuration { set; get; }

        [DataMember]
        public List<string> AppLicenses{ set; get; }

        [DataMember]
        public byte[] ProvTables { set; get; }

        [DataMember]
        public bool IsSROJob { set; get; }
    }
}
