/*
 * Shared COM-visible error report, callback delegates and code enumerations for the whole
 * component. Connectors fill an ErrorReport with an ErrorCategory value and an ErrorID value, both
 * cast to uint, and pass it to registered error handlers. The two delegates here hand their
 * argument by ref.
 */
using System;
using System.Runtime.InteropServices;
using SSLMangrComp.Packets;
using System.Runtime.ExceptionServices;
using SSLMangrComp.ConnectionLayer;

namespace SSLMangrComp
{
	[ComVisible(true)]
	public struct ErrorReport
	{
		/// <summary>
		/// Holds an ErrorCategory value cast to uint, e.g. 300 for ProtocolError.
		/// </summary>
		public UInt32 ErrCat;
		/// <summary>
		/// Holds an ErrorID value cast to uint; in every report built in the shown code its
		/// hundreds match ErrCat, e.g. 305 MutualAuthenticationFail goes with 300.
		/// </summary>
		public UInt32 ErrorID;
	}

	public delegate void PresenceInfo_CallBack(ref PresenceNotification Pn);


	/// <summary>
	/// The report is passed by ref, so the callback sees the caller's struct rather than a copy.
	/// </summary>
	public delegate void ReportOnError_CallBack(ref ErrorReport ErrorRep);


	[ComVisible(true)]
	public enum RequestEvent:int
	{
		Ack		= 0,
		Presence = 1,
		Absence	= 2,	
		Unknown =3,
	}


	[ComVisible(true)]
	public enum PresenceState:int
	{
		Unknown=0,
		Present=1,
		Absent=2
	}


	[ComVisible(true)]
	public enum ErrorCategory : int
	{
		InternalError = 100,
		LinkEstablishmentError = 200,
		ProtocolError = 300,
		CertificateError = 400,
	}



	/// <summary>
	/// Codes are grouped by hundreds so that id / 100 * 100 gives the category: 307 / 100 = 3,
	/// times 100 = 300, ProtocolError.
	/// </summary>
	[ComVisible(true)]
	public enum ErrorID : int 
	{
		//Internal Error
		Unknown = 101,
		InvalidIP = 102,
		InvalidSubscriptionType = 103,
		UnhandledLinkMgrException = 104,
		ListenerThreadFailed = 105,
		TLSClientInternalFailure = 106, 
		TLSServerThreadFailed = 107,
		TLSServerInternalfailure = 108,
		UDPPortOutOfRange = 109,
		TCPPortOutOfRange = 110,
		MessageCouldNotBeParsed = 111,
		MessageInvalidFormat = 112,
		IncompleteNotify = 113,
		NotiyfyParametersOutOfRange = 114,
		NativeError = 115,
		CouldNotOpenFile = 116,
		InvalidPathString = 117,
		//Link Establishment
		UnableToOpenSocket = 201,
		UDPArgumentException = 202,
		PNServerNotResponding = 203,
		Disconnected = 204,
		LinkShutdownFail = 205,
		//Protocol Error
		TLSProtocolFailed = 301,
		UDPDataSendFail = 302,
		UDPPackageError = 303,
		PackageTimeout = 304,
		MutualAuthenticationFail = 305,
		CipherStrengthFail = 306,
		AESCipherFail = 307,
		InvalidHandshakeSequence = 308,
		ConnectionTerminatedByServer = 309,
		ConnectionTerminatedByClient = 310,
		// Certificate  Error
		CertificateExpired = 401,
		CertificateNotYetActive = 402,
		CertificateRevoked = 403,
		EncryptionFailed = 404,
		ClientCertificateRequestDenied = 405,
		InvalidPhrase = 406,
		PublicKeyError = 407,
		CertificateNotSigned = 408,
		DHNotFound  = 409,
		PrivateKeyGenError = 410,

	}

}	
