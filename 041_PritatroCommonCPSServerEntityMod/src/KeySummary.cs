using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Entity class to hold generic key information
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class KeySummary
    {
        /// <summary>
        /// The members are public fields rather than properties, and each one is serialized by the
        /// data contract.
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Value is nullable, so a summary can be sent with no key value at all.
        /// </summary>
        [DataMember]
        public long? Value;

        [DataMember]
        public string Alias;

        [DataMember]
        public int ReferenceCount;
    }
}
