/*
 * Holds one shared set of connection settings: remote IP, port, cipher suite text, subscription
 * mode, entity type and value, and timeout text. Callers fill it through the setters or
 * SetAllConnectionParam. LinkManager later reads the getters through its mConnConfig field when it
 * connects and sends subscriptions. Only the IP and the port are checked on the way in; every
 * other value is stored as given.
 */
using System;
using SSLMangrComp.Packets;
using System.Net;


namespace SSLMangrComp
{
    public sealed class ConnectionConfig
    {
        public static ConnectionConfig Instance
        {
            get
            {
                return CCInstance;
            }
        }
        /// <summary>
        /// This is the instance that Instance returns. The constructor is still public, so objects
        /// created separately hold their own settings, which are not shared.
        /// </summary>
        private static readonly ConnectionConfig CCInstance = new ConnectionConfig();

        private IPAddress mIP;
        private UInt32 mPort;
        private string mCipherSuite = string.Empty;
        private SubscriptionType mMode;
        private EntitiesTypes mEntityType;
        private string mEntityValue = string.Empty;
        /// <summary>
        /// Kept as text. ConnectionManager turns it into milliseconds with Convert.ToInt32 times
        /// 1000, so "30" becomes a 30000 ms wait, and non-numeric text fails there.
        /// </summary>
        private string mTimeout = string.Empty;

        public IPAddress ConCfgIP
        {
            get{return mIP;}
        }

        //lint -e{1922}  ints are ok, cast them in the caller
        public int ConCfgPort 
        {
            // The cast fits because SetPort stores only values below 65535; until a port is
            // accepted the value is 0.
            get { return (int)mPort; }
        }

        public string ConCfgCipherSuite
        {
            get
            {
                return mCipherSuite;
            }
        }

        public SubscriptionType ConCfgMode
        {
            get { return mMode; }
        }
        public string ConCfEntityValue
        {
            get
            {
                return mEntityValue;
            }
        }
        public EntitiesTypes ConCfEntityTypes
        {
            get
            {
                return mEntityType; 
            }
        }
        public string ConCfTimeout
        {
            get
            {
                return mTimeout; 
            }
        }
        public ConnectionConfig()
        {
 
        }

        public void SetIP(string sIP)
        {
            try
            {
                // A string that does not parse leaves mIP at its earlier value, which is null
                // before any success. The error is only written to the console and is not thrown.
                mIP = IPAddress.Parse(sIP);
            }
            catch (Exception anyex)
            {
                Console.WriteLine("Invalid IP -mIP SetIP()- " + anyex.Message);
            }
        }

        public void SetPort(UInt32 sPort)
        {
            // Values of 65535 and up are dropped silently and the old port stays: 8443 is kept,
            // 70000 is ignored.
            if (sPort < UInt16.MaxValue) mPort = sPort;
        }

        public void SetCipherSuiteString(string sCipherSuite)
        {
            mCipherSuite = sCipherSuite;
        }

        public void SetConnectionType(int sMode)
        {
            mMode = (SubscriptionType)sMode;
        }
        public void SetEntityType(int sEntityType)
        {
            mEntityType = (EntitiesTypes)sEntityType;
        }
        public void SetEntityValue(string sEntityValue)
        {
            mEntityValue = sEntityValue;
        }
        public void SetTimeout(string strTimeout)
        {
            mTimeout = strTimeout;
        }


        /// <summary>
        /// A bad IP does not stop the sequence, so every other setting is still replaced while the
        /// old address stays.
        /// </summary>
        public void SetAllConnectionParam(string IP, UInt32 Port, string CipherSuite, int Mode, int EntityType, 
            string mEntityValue, string strTimeout)
        {
            SetIP(IP);
            SetPort(Port);
            SetCipherSuiteString(CipherSuite);
            SetConnectionType(Mode);
            SetEntityType(EntityType);
            SetEntityValue(mEntityValue);
            SetTimeout(strTimeout);
        }
 
    }
}
