using System;
using System.Runtime.Serialization;

namespace SSLMangrComp
{
    /// <summary>
    /// Class contains secure connector information for client
    /// </summary>
    [Serializable]
    [DataContract]
    public class SecureClientConfiguration
	{
        /// <summary>
        /// DataContractSerializer skips field initializers. A deserialized instance gets this
        /// default only if CipherSuites is absent and the constructor ran.
        /// </summary>
        private string cipherSuite = "AES:3DES:!DSS:SHA:!aNULL:!eNULL:!DES:!MD5:!IDEA:!RC2:!RC4:@STRENGTH";

        /// <summary>
        /// location of the CA certificate
        /// </summary>
        [DataMember]
        public string CACertificate { get; set; }

        /// <summary>
        /// This is the public key and certificate the client will provide to the
        /// server during a handshake
        /// </summary>

        [DataMember]
        public string ClientCertificate { get; set; }

        /// <summary>
        /// The client password used to unlock their private key file on the filesystem
        /// </summary>
        [DataMember]
        public string ClientKeyPassphrase { get; set; }

        /// <summary>
        /// private cipher suite enforced once SSL connection has been established
        /// </summary>
        [DataMember]
        public string CipherSuites
        {
            get { return cipherSuite; }
            // Values of three characters or fewer are ignored and the previous suite kept; null
            // throws NullReferenceException.
            set { if (value.Length > 3) cipherSuite = value; }
        }
        
	}
}
