using System;
using System.Runtime.Serialization;

namespace SSLMangrComp
{
    /// <summary>
    /// Class contains secure connector information for server
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(SecureClientConfiguration))]
    public class SecureServerConfiguration : SecureClientConfiguration
    {
        /// <summary>
        /// Diffie Hellman parameters
        /// This byte array can be created by executing a command prompt: openssl gendh 1024 > dh1024.pem
        /// </summary>
        [DataMember]
        public byte[] DHParameters { get; set; }
    }
}
