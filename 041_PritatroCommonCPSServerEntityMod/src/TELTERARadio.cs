/*
 * Radio entity for TELTERA devices that adds an IMEI, product identifier and manufacturer name to
 * Radio and implements IPBBRadio.
 */
using System;
using System.Runtime.Serialization;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable()]
    [DataContract(IsReference = true)]
    public class TELTERARadio : Radio, IPBBRadio
    {
        [DataMember]
        public string IMEI { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

    }   
}
