/*
 * Carries one server's raw CA and client certificate text, passphrase and name from the store.
 */
namespace SSLAdminTool
{
    public class RawData
    {
        public string mRawCACert { set; get; }
        public string mRawCliCert { set; get; }
        public string mPassPhrase { set; get; }
        public string mServerName { set; get; }        
    }
}
