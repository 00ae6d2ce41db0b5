using System;
using System.Net;
using System.Net.Http;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// A request to a device's HTTP service, at a path relative to the root the HTTP pipe holds.
    /// The executor sends RequestMessage (a fresh CloneRequest on each retry) and hands the
    /// response to HandleResponse.
    /// </summary>
    public abstract class HttpMessageBase : BaseMessage
    {
        private readonly string _relativePath;

        protected HttpMessageBase(HttpMethod method, string relativePath)
        {
            _relativePath = relativePath;
            RequestMessage = new HttpRequestMessage(method, new Uri(relativePath, UriKind.Relative));
        }

        /// <summary>
        /// The request last sent (or to send).
        /// </summary>
        public HttpRequestMessage RequestMessage { get; private set; }

        public HttpResponseMessage ResponseMessage { get; private set; }

        /// <summary>
        /// Status code of the response handled last.
        /// </summary>
        public HttpStatusCode ResultCode { get; private set; }

        /// <summary>
        /// How often the executor sends the request before it gives up (at least 1).
        /// </summary>
        public virtual int SendAttemptCount => 1;

        /// <summary>
        /// Milliseconds the executor waits before the next attempt.
        /// </summary>
        public virtual int RetryDelay => 0;

        /// <summary>
        /// The request's body; null for a request without one.
        /// </summary>
        protected virtual HttpContent CreateRequestContent()
        {
            return null;
        }

        /// <summary>
        /// Keeps the response and its status, then checks the status (HandleResponseStatusCode).
        /// </summary>
        public virtual void HandleResponse(HttpResponseMessage response)
        {
            ResponseMessage = response;
            ResultCode = response.StatusCode;
            HandleResponseStatusCode(response);
        }

        /// <summary>
        /// No status throws here: callers read ResultCode.
        /// </summary>
        protected virtual void HandleResponseStatusCode(HttpResponseMessage response)
        {
        }

        /// <summary>
        /// A request is sent once only: this makes a new one with the same method, path, headers
        /// and a new body, which becomes RequestMessage.
        /// </summary>
        public HttpRequestMessage CloneRequest()
        {
            HttpRequestMessage clone = new HttpRequestMessage(RequestMessage.Method, new Uri(_relativePath, UriKind.Relative));
            foreach (var header in RequestMessage.Headers)
            {
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (RequestMessage.Content != null)
            {
                clone.Content = CreateRequestContent();
            }
            RequestMessage = clone;
            return clone;
        }
    }
}
