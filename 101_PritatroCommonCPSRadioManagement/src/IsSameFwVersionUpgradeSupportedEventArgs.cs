using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// IsSameFwVersionUpgradeSupportedEventArgs
    /// </summary>
    [Serializable()]
    [DataContract]
    public class IsSameFwVersionUpgradeSupportedEventArgs : EventArgs
    {
        /// <summary>
        /// Init Instance.
        /// </summary>
        public IsSameFwVersionUpgradeSupportedEventArgs(Codeplug codeplug, byte[] codeplugContent)
        {
            // The setters are private, so after construction only this constructor or
            // deserialization sets these values.
            Codeplug = codeplug;
            // The array reference is stored as passed, so later changes made by the caller show
            // through this property.
            CodeplugContent = codeplugContent;
        }
        /// <summary>
        /// Get codeplug
        /// </summary>
        [DataMember]
        public Codeplug Codeplug { get; private set; }
        /// <summary>
        /// Get codeplugContent
        /// </summary>
        [DataMember]
        public byte[] CodeplugContent { get; private set; }
        /// <summary>
        /// Get & Set isSupported
        /// </summary>
        [DataMember]
        public bool IsSupported { get; set; }
    }
}
