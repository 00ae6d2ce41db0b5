/*
 * Carries the identifiers of a device to be added as a radio. The constructor requires the device
 * id and starts CodeplugPasswordExists as false, while the product identifier and model number
 * stay null until they are set.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract]
    public class AutoAddRadioRequest
    {
        public AutoAddRadioRequest(string deviceID)
        {
            DeviceID = deviceID;
            CodeplugPasswordExists = false;
        }

        [DataMember]
        public string DeviceID { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ModelNumber { get; set; }

        [DataMember]
        public bool CodeplugPasswordExists { get; set; }
    }
}
