/*
 * Exposes the TLS layer to callers only through its interface. Each call returns a new,
 * uninitialized BouncyCastle adapter over the given pipe.
 */
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication.TLS
{
    public class TransportLayerSecurityFactory
    {
        public static ITransportLayerSecurity Create(ICommunicationPipe pipe)
        {
            return new TransportLayerSecurityBouncyCastleAdapter(pipe);
        }
    }
}
