/*
 * Builds MNIS requests and stamps each with a sequence number taken from the injected
 * ISequenceNumberManager when the request is created. ToByteArray defers to the request's own
 * Serialize. SequenceNumberExtensions supplies the chaining WithSequenceNumber used by the
 * Generate methods. Reset tells the manager to restart numbering and does nothing when the manager
 * is null.
 */
using Pritatro.Common.Communication.Mnis.Internals;
using Pritatro.Common.Communication.Mnis.Requests;
using Pritatro.Common.Communication.Mnis.Requests.Builders;
using System.Net;
using System.Runtime.CompilerServices;

namespace Pritatro.Common.Communication.Mnis.Factory
{
    public class RequestFactory
    {
        private readonly ISequenceNumberManager _sequenceNumberManager;
         
        public RequestFactory(ISequenceNumberManager sequenceNumberManager)
        {
            _sequenceNumberManager = sequenceNumberManager;
        }
        internal SetOptionsRequest GenerateSetOptionsRequest()
        {
            // The keep-alive interval comes from MnisConstants.KeepAliveIntervalMs (5000 ms). Each
            // Generate call asks the manager for a sequence number exactly once.
            return new SetOptionsRequest()
                .WithKeepAliveInterval(MnisConstants.KeepAliveIntervalMs)
                .WithSequenceNumber(_sequenceNumberManager.GetSequenceNumber());
        }

        internal VersionQueryRequest GenerateVersionQueryRequest()
        {
            return new VersionQueryRequest()
                .WithSequenceNumber(_sequenceNumberManager.GetSequenceNumber());
        }

        internal DataTXRequest GenerateDataTXRequest(byte[] payload, IPEndPoint radioEndpoint)
        {
            // DataTX requests are built through DataTXRequestBuilder, unlike the other two. The
            // payload, destination and sequence number are all set on the builder before Build
            // produces the request.
            return new DataTXRequestBuilder()
                    .WithPayload(payload)
                    .WithDestinationAddress(radioEndpoint)
                    .WithSequenceNumber(_sequenceNumberManager.GetSequenceNumber())
                    .Build();
        }

        internal byte[] ToByteArray(RequestBase request)
        {
            return request.Serialize();
        }

        public void Reset()
        {
            _sequenceNumberManager?.ResetSequenceNumber();
        }
    }
    public static class SequenceNumberExtensions
    {
        /// <summary>
        /// The method is generic over T so a chained call keeps the concrete request type instead
        /// of widening it to RequestBase. It sets the number on the same instance and returns that
        /// instance.
        /// </summary>
        public static T WithSequenceNumber<T>(this T request, uint sequenceNumber) where T : RequestBase
        {
            request.SequenceNumber = sequenceNumber;
            return request;
        }
    }
}
