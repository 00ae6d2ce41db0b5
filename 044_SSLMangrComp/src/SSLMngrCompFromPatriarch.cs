using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using SSLMangrComp.Packets;

namespace SSLMangrComp
{
    [Guid("228a28c6-7379-30c5-a2ca-e5c8aa4e77d1"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SSLMngrCompFromPatriarch : ISSLMngrCompFromPatriarch
    {
        /// <summary>
        /// DH parameters kept by the SSL admin tool; the TLS listener uses them when the file is there.
        /// </summary>
        private static readonly string DHkeyPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Pritatro\ARSDataAdmin\Pritatro Default Certificate\dhparam.pem";

        /// <summary>
        /// This function is called from the Patriarch to subscribe to the radio
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="Port"></param>
        /// <param name="CipherSuite"></param>
        /// <param name="Mode"></param>
        /// <param name="EntityType"></param>
        /// <param name="EntityValue"></param>
        /// <param name="strTimeout"></param>
        /// <param name="RadioIP"></param>
        /// <param name="ErrorCategory"></param>
        /// <returns></returns>
        public int SubscribeConnection(string IP, UInt32 Port, string CipherSuite, int Mode, int EntityType,
            string EntityValue, string strTimeout, string CACertFile, string ClientCertFile, string PasswordPhrase, out string RadioIP, out UInt32 ErrorCat)
        {
            PresenceNotification presNot = new PresenceNotification();
            ConnectionManager connMangr = null;
			
			// Returns 1 present, 2 absent, 0 unknown or -7 timeout from InitiateConnection, or -1
			// if an exception escapes it.
			int iConnRetVaue = -7; // timeout
            try
            {
                var connInfo = new PNConnectionInfo
                {
                    PNConnectionConfig = new ConnectionConfig
                    {
                        PnIp = IPAddress.Parse(IP), PnPort = (int)Port, SubscriptionMode = (SubscriptionType)Mode,
                        EntityType = (EntitiesTypes)EntityType, EntityValue = EntityValue, ConnectionAttemptTimeout = int.Parse(strTimeout)
                    }
                };

                // Certificates arrive as Base64 and are used only in Secure mode, the TLS mode of
                // the connection manager.
                if (Mode == (int)SubscriptionType.Secure)
                {
                    connInfo.TLSServerConfig = new SecureServerConfiguration
                    {
                        CACertificate = CACertFile, ClientCertificate = ClientCertFile, ClientKeyPassphrase = PasswordPhrase, CipherSuites = CipherSuite,
                        DHParameters = File.Exists(DHkeyPath) ? File.ReadAllBytes(DHkeyPath) : null
                    };
                    connInfo.TLSClientConfig = connInfo.TLSServerConfig;
                }
                connMangr = new ConnectionManager(connInfo, true);
                iConnRetVaue = connMangr.InitiateConnection(ref presNot);
            }
            catch
            {
                iConnRetVaue = -1;
            }
            finally
            {
                connMangr?.StopListener();
            }
            // RadioIP stays empty when no notification was read.
            RadioIP = presNot.IPAddr;
            ErrorCat = (uint)(connMangr?.NErrorCategory ?? 0);
            return iConnRetVaue;
        }

        /// <summary>
        /// This funciton provides remaining number of days since the certificate was not yet expired. 
        /// </summary>
        /// <param name="strRawCertData"></param>
        /// <param name="strRawCertPass"></param>
        /// <param name="strCertPath"></param>
        /// <param name="strServerName"></param>
        /// <param name="isClientCertificate"></param>
        /// <returns></returns>
        public int GetCertificateValidation(string strRawCertData, string strRawCertPass, string strCertPath, string strServerName, bool isClientCertificate)
        {
            int noOfRemainingValidationDays = 0;
            X509Certificate2 RadioCertificate;
            DateTime dEntryDateTime = DateTime.Now;
            try
            {
                // Server certificates arrive as Base64 DER. Client certificates arrive as Base64
                // PKCS#12 and are opened with strRawCertPass.
                if (isClientCertificate != true)
                {
                    RadioCertificate = CertificateLoader.LoadCertificate(Convert.FromBase64String(strRawCertData));
                }
                else // Converting to PKCS12 if it is a Client Certificate
                {
                    RadioCertificate = CertificateLoader.LoadPfxCertificate(Convert.FromBase64String(strRawCertData), strRawCertPass);
                }

                // TimeSpan.Days truncates toward zero: 10 days 23 hours left gives 10, and expiry
                // 36 hours ago gives -1.
                noOfRemainingValidationDays = ((TimeSpan)RadioCertificate.NotAfter.Subtract(dEntryDateTime)).Days;
            }
            catch
            {
				// Bad Base64, an unreadable certificate or a wrong password all give this value.
				noOfRemainingValidationDays = -50000; // invalid certificate format or password

            }
            return noOfRemainingValidationDays;
        }
    }
}
