using System;
using System.Text;
using System.Text.RegularExpressions;
using Pritatro.Common.Communication.CommonUtil;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.TLS
{
    /// <summary>
    /// Holds either pre-shared key material or certificate material in the same two byte arrays.
    /// The PSK_* and CERT_* properties read and write the same fields, so setting one overwrites
    /// the other.
    /// </summary>
    public class AuthenticationMaterials
    {
        byte[] AuthMaterials1;// Pre-shared key ID or Certificate File path
        byte[] AuthMaterials2;// Pre-shared key or certificate Pswd
        #region Constructor

        /// <summary>
        /// The constructor for TLS v1.0
        /// </summary>
        /// <param name="authMaterials1">Pre-shared key ID</param>
        /// <param name="authMaterials2">Pre-shared key value as hex string</param>
        public AuthenticationMaterials(SecurityEndpointMode mode, string authMaterials1, string authMaterials2)
        {
            // The check runs before any field is set, so invalid input never yields a half-built
            // object. A null id throws NullReferenceException instead of PSK_ERROR.
            if (IsPskValid(authMaterials1, authMaterials2))
            {
                // The ID is stored as UTF-8 bytes because FindPskByKeyId compares it against the
                // UTF-8 bytes of the key id. Changing the encoding here would break that lookup.
                this.AuthMaterials1 = System.Text.Encoding.UTF8.GetBytes(authMaterials1);
                this.AuthMaterials2 = UtilityMethods.HexString2ByteArray(authMaterials2);
                // CERTTYPE is not set here and keeps the default AuthenticationType value.
                // FindPskByKeyId only considers entries whose CERTTYPE is TYPE_0.
                Mode = mode;

            }
            else
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.PSK_ERROR);
            }
        }

        /// <summary>
        /// The constructor for TLS v1.2
        /// </summary>
        /// <param name="authMaterials1">Certificate File</param>
        /// <param name="authMaterials2">Certificate Password</param>
        public AuthenticationMaterials(SecurityEndpointMode mode, AuthenticationType certType, string authMaterials1, string authMaterials2)
        {
            CERTTYPE = certType;
            // ASCII encoding turns every non-ASCII character into '?', so a path or password
            // containing one is altered. The PSK constructor uses UTF-8 instead.
            this.AuthMaterials1 = System.Text.Encoding.ASCII.GetBytes(authMaterials1);
            this.AuthMaterials2 = System.Text.Encoding.ASCII.GetBytes(authMaterials2);
            Mode = mode;
        }


        /// <summary>
        /// Constructor for Authentication Type 2 :TLS v1.2 and certificate based authentication
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="certType"></param>
        /// <param name="strType"></param>
        /// <param name="certFile"></param>
        /// <param name="publicKey"></param>
        /// <param name="pswd"></param>
        public AuthenticationMaterials(SecurityEndpointMode mode, AuthenticationType certType, StreamType strType, string certFile, string publicKey, string pswd)
        {
            // Only the string properties are filled. AuthMaterials1/2 stay null, so the byte-array
            // properties return null and the *_LEN properties throw.
            Mode = mode;
            CERTTYPE = certType;
            STREAMTYPE = strType;
            CERTIFICATE_FILE = certFile;
            PUBLIC_KEY = publicKey;
            PASSWORD = pswd;

        }

        /// <summary>
        /// Return a bool value inidicating whether the id and value follows the rule
        /// </summary>
        public static bool IsPskValid(string id, string value)
        {
            // The id must be non-empty. A null value makes Regex.IsMatch throw
            // ArgumentNullException.
            return id.Length > 0 && Regex.IsMatch(value, "[0-9A-Fa-f]{2,32}");
        }
        #endregion

        #region Properties
        /// <summary>
        /// The pre-shared key ID 
        /// is only the valid for the TLSv1.0
        /// </summary>
        public byte[] PSK_ID
        {
            get
            {
                return AuthMaterials1;
            }
            set
            {
                AuthMaterials1 = value;
            }
        }

        /// <summary>
        /// The pre-shared key 
        /// is only the valid for the TLSv1.0
        /// </summary>
        public byte[] PSK_VALUE
        {
            get
            {
                return AuthMaterials2;
            }
            set
            {
                AuthMaterials2 = value;
            }
        }

        /// <summary>
        /// The pre-shared key ID length
        /// is only the valid for TLSv1.0 
        /// </summary> 
        public int KEY_ID_LEN
        {
            get
            {
                // This is the UTF-8 byte count, not the character count; for example "é" gives 2.
                return AuthMaterials1.Length;
            }
        }

        /// <summary>
        /// The pre-shared key length
        /// is only the valid for TLSv1.0 
        /// </summary> 
        public int KEY_LEN
        {
            get
            {
                return AuthMaterials2.Length;
            }
        }

        /// <summary>
        /// The certificate file
        /// is only the valid for TLSv1.2 
        /// </summary>
        public byte[] CERT_FILE
        {
            // Same storage as PSK_ID, so this only has meaning when the certificate constructor
            // was used.
            get
            {
                return AuthMaterials1;
            }
            set
            {
                AuthMaterials1 = value;
            }
        }

        /// <summary>
        /// The certificate Password
        /// is only the valid for TLSv1.2 
        /// </summary>
        public byte[] CERT_PSWD
        {
            get
            {
                return AuthMaterials2;
            }
            set
            {
                AuthMaterials2 = value;
            }
        }

        /// <summary>
        /// The certificate file length
        /// is only the valid for TLSv1.2 
        /// </summary>
        public int CERT_FILE_LEN
        {
            get
            {
                return AuthMaterials1.Length;
            }
        }

        /// <summary>
        /// The certificate password length
        /// is only the valid for TLSv1.2 
        /// </summary> 
        public int CERT_PSWD_LEN
        {
            get
            {
                return AuthMaterials2.Length;
            }
        }

        /// <summary>
        /// Security endpoint mode (host/client)
        /// </summary>
        public SecurityEndpointMode Mode
        {
            get; set;
        }

        /// <summary>
        /// Authentication type
        /// </summary>
        public AuthenticationType CERTTYPE
        {
            get; set;
        }

        /// <summary>
        /// Certificate Stream Type
        /// </summary>
        public StreamType STREAMTYPE
        {
            get; set;
        }

        /// <summary>
        /// TLS V1.2 Certificate file 
        /// </summary>
        public string CERTIFICATE_FILE
        {
            get; set;
        }

        /// <summary>
        /// TLS V1.2 Public Key
        /// </summary> 
        public string PUBLIC_KEY
        {
            get; set;
        }

        /// <summary>
        /// TLS V1.2 Certificate Password
        /// </summary>
        public string PASSWORD
        {
            get; set;
        }
        #endregion
    }
}
