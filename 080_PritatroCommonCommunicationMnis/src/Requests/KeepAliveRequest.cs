using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Requests
{
    /// <summary>
    /// Sent every keep-alive interval; the server answers with a KeepAliveResponse.
    /// </summary>
    public class KeepAliveRequest : RequestBase
    {
        public KeepAliveRequest() : base(OpCodeEnum.KeepAliveRequest)
        {
        }
    }
}
