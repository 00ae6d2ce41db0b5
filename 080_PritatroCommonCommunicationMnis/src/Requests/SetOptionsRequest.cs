using System;
using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Requests
{
    /// <summary>
    /// Sets the options of the connection: the interval in which keep-alives are sent.
    /// </summary>
    public class SetOptionsRequest : RequestBase
    {
        public SetOptionsRequest() : base(OpCodeEnum.SetOptionsRequest)
        {
        }

        /// <summary>
        /// Milliseconds; the field holds at most 65535.
        /// </summary>
        [SerializeOrder(3)]
        public ushort KeepAliveInterval { get; set; }

        public SetOptionsRequest WithKeepAliveInterval(uint intervalMs)
        {
            KeepAliveInterval = (ushort)Math.Min(intervalMs, ushort.MaxValue);
            return this;
        }
    }
}
