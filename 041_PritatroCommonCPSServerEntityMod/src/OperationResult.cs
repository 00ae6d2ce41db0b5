/*
 * Reports an operation outcome as a Guid, an integer status and a CommonErrorCode. IsReference
 * lets a shared instance serialize once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class OperationResult
    {
        [DataMember]
        public Guid Uuid { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public CommonErrorCode ErrorCode { get; set; }
    }
}
