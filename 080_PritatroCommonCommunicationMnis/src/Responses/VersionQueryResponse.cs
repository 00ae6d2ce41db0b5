/*
 * Holds the server's answer to a version query: after the header comes the two-byte control
 * interface version, then the system release number.
 */
using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    public class VersionQueryResponse : ResponseBase
    {
        [SerializeOrder(3)]
        public ushort CurrentControlInterfaceVersionNumber { get; set; }

        [SerializeOrder(4)]
        public MnisVersion SystemReleaseNumber { get; set; }
    }
}
