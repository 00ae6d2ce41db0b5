/*
 * Extends the PCR text-to-speech entity with a Name that is serialized as a data contract member.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Runtime.Serialization;

namespace BL.Core.Interface
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class PcrCps20TextToSpeech : PCRTextToSpeech
    {
        [DataMember]
        public string Name { get; set; }
    }
}
