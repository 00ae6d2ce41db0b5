/*
 * Downloads a file from a relative path and hands the body to the caller as a stream, asking for
 * zip content. It overrides status handling. A 404 throws a not-found error. A 503 does not throw;
 * it records an optional retry delay in RetryAfter, and HandleResponse still reads the body. Every
 * other status falls through to the shared PCR status mapping.
 */
using CommonCommunicationError;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication.PCR.Requests
{
    public class GetFileRequest : HttpPcrMessageBase
    {
        public Stream ResponseData { get; set; }
        /// <summary>
        /// Only a 503 response sets this; it stays null for other statuses or when no usable retry
        /// value is found.
        /// </summary>
        public TimeSpan? RetryAfter { get; set; }

        public GetFileRequest(string relativePath)
               : base(System.Net.Http.HttpMethod.Get, relativePath)
        {
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/zip"));
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);
            // A null Content yields a null ResponseData. The stream is not disposed here, so
            // whoever reads ResponseData is left with it open.
            ResponseData = response.Content?.ReadAsStreamAsync().Result;
        }

        protected override void HandleResponseStatusCode(HttpResponseMessage response)
        {
            // The 404 branch throws. The 503 branch returns normally, so the caller must check
            // RetryAfter rather than catch an exception.
            switch (response.StatusCode)
            {
                case HttpStatusCode.NotFound:
                    HandleNotFoundResponse(response);
                    break;
                case HttpStatusCode.ServiceUnavailable:
                    HandleServiceUnavailableResponse(response);
                    break;
                default:
                    base.HandleResponseStatusCode(response);
                    break;
            }
        }

        private void HandleNotFoundResponse(HttpResponseMessage response)
        {
            var message = "File requested does not exist";
            throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERIVCE_RESOURCE_NOT_FOUND, message);
        }

        private void HandleServiceUnavailableResponse(HttpResponseMessage response)
        {
            TimeSpan? retryAfter = null;
            // The typed header is tried first. "Retry-After: 120" gives a Delta of 2 minutes. A
            // date-form value leaves Delta null, and then the fallback below is not tried.
            if (response.Headers.RetryAfter != null)
            {
                retryAfter = response.Headers.RetryAfter.Delta;
            }
            else
            {
                // The fallback looks up the header named by
                // HttpResponseHeader.RetryAfter.ToString(). Its first value counts only if it
                // parses as whole seconds, so "30" gives 30 seconds.
                var retryHeader = HttpResponseHeader.RetryAfter.ToString();
                if (response.Headers.Contains(retryHeader) && int.TryParse(response.Headers.GetValues(retryHeader).First(), out var seconds))
                {
                    retryAfter = TimeSpan.FromSeconds(seconds);
                }
            }

            RetryAfter = retryAfter;
        }
    }
}
