/*
 * Pairs a device ID with a list of activation entries, each holding an ID and a count, and fills
 * both through its only constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract]
    public class SendDeviceRequest
    {                                   
        [DataMember]
        public List<ActivationInformation> ActivationInfo { get; set; }

        [DataMember]
        public string DeviceID { get; set; }

        public SendDeviceRequest(List<ActivationInformation> activationInfo, string deviceID)
        {
            ActivationInfo = activationInfo;
            DeviceID = deviceID;
        }

        /// <summary>
        /// A struct, so an entry read from the list is a copy, and changing it leaves the stored
        /// entry unchanged.
        /// </summary>
        public struct ActivationInformation
        {
            public string ID { get; set; }
            
            public int Count { get; set; }
        } 
    }
}
