/*
 * Holds a settable fatal flag that defaults to false; IsBatchOpJobFatalError reads it from
 * CommonErrorCode members.
 */
namespace Pritatro.Common.LegacyCustomException
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class BatchOperationErrorAttribute : Attribute
    {
        [DataMember]
        public bool IsFatal { get; set; }

        public BatchOperationErrorAttribute(bool isFatal = false)
        {
            IsFatal = isFatal;
        }
    }
}
