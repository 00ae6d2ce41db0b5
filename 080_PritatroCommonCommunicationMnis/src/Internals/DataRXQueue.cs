/*
 * Buffers the payloads received from one radio endpoint in a thread-safe first-in, first-out
 * queue. The endpoint's address text and port are recorded at construction. Payload pairs a
 * declared length with its bytes.
 */
using System.Collections.Concurrent;
using System.Net;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    public class DataRXQueue
    {
        public string RadioAddress { get; }
        public int RadioPort { get; }
        public int DataQueueCount => DataQueue.Count;
        private ConcurrentQueue<Payload> DataQueue { get; }

        public DataRXQueue(IPEndPoint radioEndpoint)
        {
            RadioAddress = radioEndpoint.Address.ToString();
            RadioPort = radioEndpoint.Port;
            DataQueue = new ConcurrentQueue<Payload>();
        }

        public void EnqueueData(Payload dataPayload)
        {
            DataQueue.Enqueue(dataPayload);
        }

        public Payload GetData()
        {
            // On an empty queue TryDequeue leaves data at its default, so the caller gets a
            // Payload with length 0 and a null PayloadBuffer instead of an exception.
            DataQueue.TryDequeue(out var data);

            return data;
        }
    }

    public struct Payload
    {
        public ushort PayloadLength { get; set; }
        public byte[] PayloadBuffer { get; set; }

        public Payload(ushort length, byte[] buffer)
        {
            PayloadLength = length;
            PayloadBuffer = buffer;
        }
    }
}
