/*
 * Holds a device capability record: a string ID, a raw Response byte array, an integer IsHostID
 * and a file URL, all with public setters and no checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    public class DeviceCapability : IEntity
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public byte[] Response { get; set; }

        [DataMember]
        public int IsHostID { get; set; }

        [DataMember]
        public string FileUrl { get; set; }

    }
}
