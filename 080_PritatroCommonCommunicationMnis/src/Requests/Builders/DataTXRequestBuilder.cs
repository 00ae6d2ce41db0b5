/*
 * Fills one DataTXRequest through chained calls. Build returns that same instance every time, so a
 * second Build call hands out the object already built.
 */
using System.Net;

namespace Pritatro.Common.Communication.Mnis.Requests.Builders
{
    internal class DataTXRequestBuilder
    {
        private readonly DataTXRequest _request = new DataTXRequest();

        public DataTXRequestBuilder WithPayload(byte[] payload)
        {
            _request.Payload = payload;
            // The length is cut to 16 bits, so a payload of 65536 bytes records 0. A null payload
            // throws here.
            _request.PayloadLength = (ushort)payload.Length;
            return this;
        }

        /// <summary>
        /// Takes an IPv4 endpoint; the address goes on the wire big-endian.
        /// </summary>
        public DataTXRequestBuilder WithDestinationAddress(IPEndPoint radioEndpoint)
        {
            byte[] address = radioEndpoint.Address.GetAddressBytes();
            _request.DestinationAddress = (uint)(address[0] << 24 | address[1] << 16 | address[2] << 8 | address[3]);
            _request.DestinationPort = (ushort)radioEndpoint.Port;
            return this;
        }

        public DataTXRequestBuilder WithSequenceNumber(uint sequenceNumber)
        {
            _request.SequenceNumber = sequenceNumber;
            return this;
        }

        public DataTXRequest Build()
        {
            return _request;
        }
    }
}
