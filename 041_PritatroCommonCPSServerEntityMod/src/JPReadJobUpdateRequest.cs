using System;
using System.Linq;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Result of a read job, carrying what was read from the radio back to the server.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class JPReadJobUpdateRequest:ExecutorJobBase
    {
        /// <summary>
        /// The Radio that was read via JP
        /// </summary>
        [DataMember]
        public Radio ReadingRadio { get; set; }

        /// <summary>
        /// The read codeplug that was read via JP
        /// </summary>
        [DataMember]
        public Codeplug ReadingCodeplug { get; set; }

        /// <summary>
        /// The template that was read via JP
        /// </summary>
        [DataMember]
        public Template ReadingTemplate { get; set; }

        /// <summary>
        /// The configuration read from the radio, alongside the codeplug and template.
        /// </summary>
        [DataMember]
        public Configuration ReadingConfiguration { get; set; }

        /// <summary>
        /// The encrypted string of the exchange data from the radio
        /// </summary>
        [DataMember]
        public string FeaturesExchangeData { get; set; }
        /// <summary>
        /// Null when the read produced no UE file.
        /// </summary>
        [DataMember]
        public Guid? UEFileUuid { get; set; }

        /// <summary>
        /// The name of the log file retrieved during the read.
        /// </summary>
        [DataMember]
        //provide the retrieved log file name, to avoid duplicate.
        public string RetrievedLogFileName { get; set; }
    }
}
