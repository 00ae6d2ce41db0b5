/*
 * Serializable data-contract settings for a single connection: the target IP and port, host name,
 * subscription expiration and mode, the entity to subscribe to, and the connection-attempt
 * timeout.
 */
using SSLMangrComp.Packets;
using System.Net;
using System.Runtime.Serialization;

namespace SSLMangrComp
{
    [System.Serializable]
    [DataContract]
    public class ConnectionConfig
    {
        [DataMember]
        public IPAddress PnIp { get; set; }
        [DataMember]
        public int PnPort { get; set; }
        [DataMember]
        public string hostName { set; get; }
        [DataMember]
        public int Expiration { set; get; }
        [DataMember]
        public SubscriptionType SubscriptionMode { get; set; }
        [DataMember]
        public EntitiesTypes EntityType { set; get; }
        [DataMember]
        public string EntityValue { set; get; }
        /// <summary>
        /// Read by ConnectionManager as seconds: it multiplies the value by 1000 before waiting, so
        /// 30 gives a 30000 ms wait.
        /// </summary>
        [DataMember]
        public int ConnectionAttemptTimeout { get; set; }
    }
}
