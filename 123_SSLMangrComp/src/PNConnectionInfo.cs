/*   DESCRIPTION

    This file contains PNConnectionInfo class
    It is core Configurator for SSLManager Watcher
*/

using System;

namespace SSLMangrComp
{
    /// <summary>
    /// Class contains PN config information used by Watcher
    /// </summary>
    [Serializable]
    public class PNConnectionInfo
    {
        /// <summary>
        /// Common Connection config for Watcher
        /// </summary>
        public ConnectionConfig PNConnectionConfig;
        /// <summary>
        /// Client SSL Config
        /// </summary>
        public SecureClientConfiguration TLSClientConfig;
        /// <summary> 
        /// Server SSL Config
        /// </summary>
        public SecureServerConfiguration TLSServerConfig;


        /// <summary>
        /// NO-ARG Constructor
        /// </summary>
        public PNConnectionInfo()
        {

        }
    }
}
