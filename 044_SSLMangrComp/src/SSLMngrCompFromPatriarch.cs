using System;
using System.Runtime.InteropServices;
using SSLMangrComp.Connectors;
using SSLMangrComp.ConnectionLayer;
using SSLMangrComp.Packets;
using OpenSSL.X509;
using System.Globalization; // for Datetime.Day

namespace SSLMangrComp
{
    [Guid("228a28c6-7379-30c5-a2ca-e5c8aa4e77d1"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SSLMngrCompFromPatriarch : ISSLMngrCompFromPatriarch
    {
        /// <summary>
        /// Every instance shares the same singletons through SSLMangrComp, so all COM clients in
        /// the process see one configuration and one connection manager.
        /// </summary>
        private SSLMangrComp sslman = new SSLMangrComp();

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
            ErrorReport err = new ErrorReport();
			
			// Returns 1 present, 2 absent, 0 unknown or -7 timeout from InitiateConnection, or -1
			// if an exception escapes it.
			int iConnRetVaue = -7; // timeout
            try
            {
                 sslman.mConnConfig.SetAllConnectionParam(IP, Port, CipherSuite, Mode, EntityType, EntityValue, strTimeout);

                // Certificate settings are stored only in Reliable mode. Other modes keep whatever
                // was set before.
                if (Mode == (int)SubscriptionType.Reliable)
                {
                    sslman.mPathConfig.SetCACertPath(CACertFile);
                    sslman.mPathConfig.SetClientCertPath(ClientCertFile);
                    sslman.mPathConfig.SetPhrase(PasswordPhrase);
                }
                iConnRetVaue = sslman.mConnMangr.InitiateConnection(ref presNot, ref err);
            }
            catch
            {
                iConnRetVaue = -1;
            }
            // RadioIP stays null when no notification was read.
            RadioIP = presNot.IPAddr;
            ErrorCat = err.ErrCat;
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
            X509Certificate RadioCertificate;
            DateTime dEntryDateTime = DateTime.Now;
            try
            {
                // Server certificates arrive as Base64 DER. Client certificates arrive as Base64
                // PKCS#12 and are opened with strRawCertPass.
                if (isClientCertificate != true)
                {
                    RadioCertificate = X509Certificate.FromDER(new OpenSSL.Core.BIO(Convert.FromBase64String(strRawCertData)));
                }
                else // Converting to PKCS12 if it is a Client Certificate
                {
                    RadioCertificate = X509Certificate.FromPKCS12(new OpenSSL.Core.BIO(Convert.FromBase64String(strRawCertData)), strRawCertPass);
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
