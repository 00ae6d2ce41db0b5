using System;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.ServiceModel.CallBack;

namespace Pritatro.CommonCPS.Server.EntityModel.CallBacks
{
    /// <summary>
    /// A server event as the client handles it: its type and its payload.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ClientEventEntry
    {
        public ClientEventEntry(ServerEventType eventType, object eventArgs)
        {
            EventType = eventType;
            EventArgs = eventArgs;
        }

        [DataMember]
        public ServerEventType EventType { get; set; }

        [DataMember]
        public object EventArgs { get; set; }
    }

    /// <summary>
    /// Payload of a data model migration event: a status change, or an error when ErrorCode is
    /// set (ErrorId names the message resource, ErrorParameters fill it).
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBMigrationEventArgs
    {
        [DataMember]
        public MigrationStatus MigrationStatus { get; set; }

        [DataMember]
        public int? ErrorCode { get; set; }

        [DataMember]
        public string ErrorId { get; set; }

        [DataMember]
        public string[] ErrorParameters { get; set; }
    }

    /// <summary>
    /// Payload of a data model migration progress event.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class DBMigrationProgress
    {
    }
}
