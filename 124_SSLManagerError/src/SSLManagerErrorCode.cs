using System.Runtime.Serialization;

namespace SSLManagerError
{
    /// <summary>
    /// SSL Manager specific error codes.
    /// </summary>
    [DataContract]
    public enum SSLManagerErrorCode
    {
        /// <summary>
        /// SSL_Unknown = 1050,
        /// Error Code:  1050
        /// </summary>
        [EnumMember]
        SSL_Unknown = 1050,
        
        /// <summary>
        /// SSL_InvalidIP = 1051,
        /// Error Code:  1051
        /// </summary>
        [EnumMember]
        SSL_InvalidIP = 1051,
        
        /// <summary>
        /// SSL_InvalidSubscriptionType = 1052,
        /// Error Code:  1052
        /// </summary>
        [EnumMember]
        SSL_InvalidSubscriptionType = 1052,
        
        /// <summary>
        /// SSL_UnhandledLinkMgrException = 1053,
        /// Error Code:  1053
        /// </summary>
        [EnumMember]
        SSL_UnhandledLinkMgrException = 1053,
        
        /// <summary>
        /// SSL_ListenerThreadFailed = 1054,
        /// Error Code:  1054
        /// </summary>
        [EnumMember]
        SSL_ListenerThreadFailed = 1054,
        
        /// <summary>
        /// SSL_TLSClientInternalFailure = 1055,
        /// Error Code:  1055
        /// </summary>
        [EnumMember]
        SSL_TLSClientInternalFailure = 1055,
        
        /// <summary>
        /// SSL_TLSServerThreadFailed = 1056,
        /// Error Code:  1056
        /// </summary>
        [EnumMember]
        SSL_TLSServerThreadFailed = 1056,
        
        /// <summary>
        /// SSL_TLSServerInternalfailure = 1057,
        /// Error Code:  1057
        /// </summary>
        [EnumMember]
        SSL_TLSServerInternalfailure = 1057,
        
        /// <summary>
        /// SSL_UDPPortOutOfRange = 1058,
        /// Error Code:  1058
        /// </summary>
        [EnumMember]
        SSL_UDPPortOutOfRange = 1058,
        
        /// <summary>
        /// SSL_TCPPortOutOfRange = 1059,
        /// Error Code:  1059
        /// </summary>
        [EnumMember]
        SSL_TCPPortOutOfRange = 1059,
        
        /// <summary>
        /// SSL_MessageCouldNotBeParsed = 1060,
        /// Error Code:  1060
        /// </summary>
        [EnumMember]
        SSL_MessageCouldNotBeParsed = 1060,
        
        /// <summary>
        /// SSL_MessageInvalidFormat = 1061,
        /// Error Code:  1061
        /// </summary>
        [EnumMember]
        SSL_MessageInvalidFormat = 1061,
        
        /// <summary>
        /// SSL_IncompleteNotify = 1062,
        /// Error Code:  1062
        /// </summary>
        [EnumMember]
        SSL_IncompleteNotify = 1062,
        
        /// <summary>
        /// SSL_NotiyfyParametersOutOfRange = 1063,
        /// Error Code:  1063
        /// </summary>
        [EnumMember]
        SSL_NotiyfyParametersOutOfRange = 1063,
        
        /// <summary>
        /// SSL_NativeError = 1064,
        /// Error Code:  1064
        /// </summary>
        [EnumMember]
        SSL_NativeError = 1064,
        
        /// <summary>
        /// SSL_LE_UnableToOpenSocket = 1065,
        /// Error Code:  1065
        /// </summary>
        [EnumMember]
        SSL_LE_UnableToOpenSocket = 1065,
        
        /// <summary>
        /// SSL_LE_UDPArgumentException = 1066,
        /// Error Code:  1066
        /// </summary>
        [EnumMember]
        SSL_LE_UDPArgumentException = 1066,
        
        /// <summary>
        /// SSL_LE_PNServerNotResponding = 1067,
        /// Error Code:  1067
        /// </summary>
        [EnumMember]
        SSL_LE_PNServerNotResponding = 1067,
        
        /// <summary>
        /// SSL_LE_Disconnected = 1068,
        /// Error Code:  1068
        /// </summary>
        [EnumMember]
        SSL_LE_Disconnected = 1068,
        
        /// <summary>
        /// SSL_LE_LinkShutdownFail = 1069,
        /// Error Code:  1069
        /// </summary>
        [EnumMember]
        SSL_LE_LinkShutdownFail = 1069,
        
        /// <summary>
        /// SSL_PE_TLSProtocolFailed = 1070,
        /// Error Code:  1070
        /// </summary>
        [EnumMember]
        SSL_PE_TLSProtocolFailed = 1070,
        
        /// <summary>
        /// SSL_PE_UDPDataSendFail = 1071,
        /// Error Code:  1071
        /// </summary>
        [EnumMember]
        SSL_PE_UDPDataSendFail = 1071,
        
        /// <summary>
        /// SSL_PE_UDPPackageError = 1072,
        /// Error Code:  1072
        /// </summary>
        [EnumMember]
        SSL_PE_UDPPackageError = 1072,
        
        /// <summary>
        /// SSL_PE_PackageTimeout = 1073,
        /// Error Code:  1073
        /// </summary>
        [EnumMember]
        SSL_PE_PackageTimeout = 1073,
        
        /// <summary>
        /// SSL_PE_MutualAuthenticationFail = 1074,
        /// Error Code:  1074
        /// </summary>
        [EnumMember]
        SSL_PE_MutualAuthenticationFail = 1074,
        
        /// <summary>
        /// SSL_PE_CipherStrengthFail = 1075,
        /// Error Code:  1075
        /// </summary>
        [EnumMember]
        SSL_PE_CipherStrengthFail = 1075,
        
        /// <summary>
        /// SSL_PE_AESCipherFail = 1076,
        /// Error Code:  1076
        /// </summary>
        [EnumMember]
        SSL_PE_AESCipherFail = 1076,
        
        /// <summary>
        /// SSL_PE_InvalidHandshakeSequence = 1077,
        /// Error Code:  1077
        /// </summary>
        [EnumMember]
        SSL_PE_InvalidHandshakeSequence = 1077,
        
        /// <summary>
        /// SSL_PE_ConnectionTerminatedByServer = 1078,
        /// Error Code:  1078
        /// </summary>
        [EnumMember]
        SSL_PE_ConnectionTerminatedByServer = 1078,
        
        /// <summary>
        /// SSL_PE_ConnectionTerminatedByClient = 1079,
        /// Error Code:  1079
        /// </summary>
        [EnumMember]
        SSL_PE_ConnectionTerminatedByClient = 1079,
        
        /// <summary>
        /// SSL_CE_CertificateExpired = 1080,
        /// Error Code:  1080
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateExpired = 1080,
        
        /// <summary>
        /// SSL_CE_CertificateNotYetActive = 1081,
        /// Error Code:  1081
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateNotYetActive = 1081,
        
        /// <summary>
        /// SSL_CE_CertificateRevoked = 1082,
        /// Error Code:  1082
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateRevoked = 1082,
        
        /// <summary>
        /// SSL_CE_EncryptionFailed = 1083,
        /// Error Code:  1083
        /// </summary>
        [EnumMember]
        SSL_CE_EncryptionFailed = 1083,
        
        /// <summary>
        /// SSL_CE_ClientCertificateRequestDenied = 1084,
        /// Error Code:  1084
        /// </summary>
        [EnumMember]
        SSL_CE_ClientCertificateRequestDenied = 1084,
        
        /// <summary>
        /// SSL_CE_InvalidPhrase = 1085,
        /// Error Code:  1085
        /// </summary>
        [EnumMember]
        SSL_CE_InvalidPhrase = 1085,
        
        /// <summary>
        /// SSL_CE_PublicKeyError = 1086,
        /// Error Code:  1086
        /// </summary>
        [EnumMember]
        SSL_CE_PublicKeyError = 1086,
        
        /// <summary>
        /// SSL_CE_CertificateNotSigned = 1087,
        /// Error Code:  1087
        /// </summary>
        [EnumMember]
        SSL_CE_CertificateNotSigned = 1087,
        
        /// <summary>
        /// SSL_CE_DHNotFound = 1088,
        /// Error Code:  1088
        /// </summary>
        [EnumMember]
        SSL_CE_DHNotFound = 1088,
        
        /// <summary>
        /// SSL_CE_PrivateKeyGenError = 1089,
        /// Error Code:  1089
        /// </summary>
        [EnumMember]
        SSL_CE_PrivateKeyGenError = 1089,
        
        /// <summary>
        /// SSL_NoCertificate = 1090,
        /// Error Code:  1090
        /// </summary>
        [EnumMember]
        SSL_NoCertificate = 1090,
        
        /// <summary>
        /// SSL_GenericError = 1149,
        /// Error Code:  1149
        /// </summary>
        [EnumMember]
        SSL_GenericError = 1149
    }
}
