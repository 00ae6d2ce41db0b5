/*
 * Plain query option holders: one names a column and a sort direction, the other carries search
 * text with the client's time zone and time style.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class OrderByOption
    {
        [DataMember]
        public string OrderByColumn { get; set; }
        [DataMember]
        public OrderOption Option { get; set; }
    }

    public class SearchOption
    {
        [DataMember]
        public string SearchString { get; set; }
        [DataMember]
        public string ClientTimeZone { get; set; }
        [DataMember]
        public string ClientTimeStyle { get; set; }
    }
}
