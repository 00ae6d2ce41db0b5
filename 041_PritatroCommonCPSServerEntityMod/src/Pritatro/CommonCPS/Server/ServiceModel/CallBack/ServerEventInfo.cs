/*
 * Batches server event entries into one notification, together with a client id, a source marker,
 * a fire time and an agency id. FireDatetime is a non-nullable DateTime, so it reads
 * DateTime.MinValue if never set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.ServiceModel.CallBack
{
    /// <summary>
    /// 服务器主动通知的信息体
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class ServerEventInfo
    {
        /// <summary>
        /// Direct construction gives an empty EventEntries list and an empty AgencyId.
        /// DataContractSerializer runs neither this constructor nor the AgencyId initializer, so
        /// either one is null after deserializing a message that omits it.
        /// </summary>
        public ServerEventInfo()
        {
            EventEntries = new List<ServerEventEntry>();
        }

        /// <summary>
        /// 发送给指定的客户端
        /// </summary>
        [DataMember]
        public string SenderId { get; set; }


        /// <summary>
        /// 数据来源 UI / 数据库
        /// </summary>
        [DataMember]
        public Pritatro.CommonCPS.Server.CommonDBConstants.SendFrom SendFrom { get; set; }

        /// <summary>
        /// 事件条目
        /// </summary>
        [DataMember]
        public List<ServerEventEntry> EventEntries { get; set; }


        /// <summary>
        /// 事件触发时间
        /// </summary>
        [DataMember]
        public DateTime FireDatetime { get; set; }

        /// <summary>
        /// 多个代理商之间进行数据隔离
        /// </summary>
        [DataMember]
        public string AgencyId { get; set; } = string.Empty;
    }
}
