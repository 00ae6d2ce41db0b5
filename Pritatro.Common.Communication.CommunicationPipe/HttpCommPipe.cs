using System;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace Pritatro.Common.Communication.CommunicationPipe
{
    /// <summary>
    /// An HTTP connection to a device's web service at RootUrl. It carries whole requests
    /// (RequestData); it has no byte stream.
    /// </summary>
    public class HttpCommPipe : ICommunicationPipe, IDisposable
    {
        private HttpClient _client;

        public HttpCommPipe(Uri rootUrl)
        {
            RootUrl = rootUrl;
        }

        public Uri RootUrl { get; }

        public bool IsOpen => _client != null;

        public int ReceiveTimeout { get; set; }

        public bool OpenPort(int timeout)
        {
            if (_client == null)
            {
                _client = new HttpClient { BaseAddress = RootUrl, Timeout = Timeout.InfiniteTimeSpan };
            }

            return true;
        }

        public void ClosePort()
        {
            _client?.Dispose();
            _client = null;
        }

        /// <summary>
        /// Sends the request (a relative URI is taken from RootUrl) and waits at most timeout
        /// milliseconds for the response.
        /// </summary>
        public HttpResponseMessage RequestData(HttpRequestMessage request, int timeout)
        {
            OpenPort(timeout);
            using (var cancel = new CancellationTokenSource(timeout > 0 ? timeout : Timeout.Infinite))
            {
                try
                {
                    return _client.SendAsync(request, cancel.Token).GetAwaiter().GetResult();
                }
                catch (OperationCanceledException ex) when (cancel.IsCancellationRequested)
                {
                    throw new TimeoutException($"No response from {RootUrl} within {timeout} ms", ex);
                }
            }
        }

        public int SendData(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException("An HTTP pipe carries requests: use RequestData.");
        }

        public byte[] ReceiveData()
        {
            throw new NotSupportedException("An HTTP pipe carries requests: use RequestData.");
        }

        public Stream GetStream()
        {
            return null;
        }

        public void Dispose()
        {
            ClosePort();
        }
    }
}
