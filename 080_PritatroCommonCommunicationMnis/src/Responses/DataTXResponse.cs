/*
 * Reads the gateway's answer to a DataTX request: after the common header come a one-byte status
 * type and then a one-byte status code, in that order.
 */
using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    public class DataTXResponse : ResponseBase
    {
        [SerializeOrder(3)]
        public StatusType StatusType { get; set; }

        [SerializeOrder(4)]
        public StatusCode StatusCode { get; set; }
    }

    public enum StatusType : byte
    {
        Success,
        Failure
    }

    /// <summary>
    /// Why the gateway could not deliver a DataTX request; read when StatusType is Failure.
    /// </summary>
    public enum StatusCode : byte
    {
        /// <summary>
        /// Members take the values 0 to 15 in declaration order, and the received byte selects the
        /// member by that position, so 0 is RepeaterNetworkUnreachable and 15 is NACK. Reordering
        /// or inserting members changes how received codes are read.
        /// </summary>
        RepeaterNetworkUnreachable,
        SiteUnreachable,
        InactiveGW,
        DestinationUnknown,
        RouteNotFound,
        InternalBufferFull,
        LifetimeExpire,
        AllChannelsBusy,
        AllCallOngoing,
        BufferFull,
        SARQexhausted,
        MessageTimerExpired,
        AccessTimeout,
        NumberOfAttemptsExceeded,
        RaceCondition,
        NACK
    }
}
