/*
 * Exposes the component to COM callers through an IUnknown-based interface with a fixed GUID,
 * offering connection subscription with address, security and timeout settings, and certificate
 * validation, each returning an int.
 */
using System.Runtime.InteropServices;

namespace SSLMangrComp
{
    [Guid("bb4ac7d2-223e-3d37-973e-dc93f456a062"),
	ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISSLMngrCompFromPatriarch
	{
		
		int SubscribeConnection(string IP, uint Port, string CipherSuite, int Mode, int EntityType, string EntityValue, string strTimeout, string CACertFile, string ClientCertFile, string PasswordPhrase, out string RadioIP, out uint ErrorCat);
		int GetCertificateValidation(string strRawCertData, string strRawCertPass, string strCertPath, string strServerName, bool isClientCertificate);
	}
}
