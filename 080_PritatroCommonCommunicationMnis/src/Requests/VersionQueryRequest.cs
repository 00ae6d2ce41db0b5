using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Requests
{
    /// <summary>
    /// Asks the server for the control interface version it speaks.
    /// </summary>
    public class VersionQueryRequest : RequestBase
    {
        public VersionQueryRequest() : base(OpCodeEnum.VersionQueryRequest)
        {
        }
    }
}
