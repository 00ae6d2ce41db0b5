/*
 * Sets the shared behaviour for PCR requests: the retry settings and the mapping from failing HTTP
 * statuses to CommonCommunicationException codes. Subclasses override HandleResponseStatusCode to
 * catch specific statuses first and pass the rest here. Success statuses return quietly. A 400
 * builds its message from the body. A 500 and any other failing status throw with fixed codes
 * after logging.
 */
using CommonCommunicationError;
using Pritatro.Common.Communication.PCR.Responses;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.PCR.Requests
{
    public class HttpPcrMessageBase : HttpMessageBase
    {
        /// <summary>
        /// These retry settings are inherited by derived requests: four send attempts and a
        /// RetryDelay of 4000.
        /// </summary>
        public override int SendAttemptCount => 4;
        public override int RetryDelay => 4000;

        public HttpPcrMessageBase(System.Net.Http.HttpMethod method, string relativePath)
                : base(method, relativePath)
        { }

        protected override void HandleResponseStatusCode(HttpResponseMessage response)
        {
            // Only non-success statuses are mapped; a 2xx returns without effect.
            if (!response.IsSuccessStatusCode)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadRequest:
                        HandleBadRequestResponse(response);
                        break;
                    case HttpStatusCode.InternalServerError:
                        HandleUnexpectedStatusCode(response, CommonCommunicationErrorCode.HTTP_SERVICE_INTERNAL_SERVER_ERROR);
                        break;
                    default:
                        HandleUnexpectedStatusCode(response, CommonCommunicationErrorCode.HTTP_SERVICE_UNEXPECTED_STATUS_CODE);
                        break;
                }
            }
        }

        private void HandleUnexpectedStatusCode(HttpResponseMessage response, CommonCommunicationErrorCode errorCode)
        {
            // For example, a 503 reaching this method gives "Unexpected HTTP response status code:
            // 503".
            var statusMessage = $"Unexpected HTTP response status code: {(int)response.StatusCode}";
            TraceLogger.Instance.WriteError(statusMessage);
            throw new CommonCommunicationException(errorCode, statusMessage);
        }

        private void HandleBadRequestResponse(HttpResponseMessage response)
        {
            // A null Content gives a null string, which then passes through the same fallback
            // chain below.
            var jsonResult = response.Content?.ReadAsStringAsync().Result;
            var errorResponse = JSONHelper.TryDeserializeJson<ErrorResponse>(jsonResult);

            string statusMessage;
            // The message uses the richest detail on hand: the parsed ErrorResponse, else the raw
            // body text, else the bare status code.
            if (errorResponse != null)
            {
                statusMessage =
                    $"Unexpected HTTP response status code: {(int)response.StatusCode} with message: {errorResponse.Message} and errors: {AppendErrors(errorResponse.Errors)}";
            }
            else if (!string.IsNullOrEmpty(jsonResult))
            {
                statusMessage =
                    $"Unexpected HTTP response status code: {(int)response.StatusCode} with message: {jsonResult}";
            }
            else
            {
                statusMessage = $"Unexpected HTTP response status code: {(int)response.StatusCode}";
            }

            TraceLogger.Instance.WriteError(statusMessage);
            throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_BAD_REQUEST, statusMessage);
        }

        /// <summary>
        /// A null list yields an empty string. ["a", "b"] yields "a, b".
        /// </summary>
        private string AppendErrors(IEnumerable<string> errors)
        {
            if (errors != null)
            {
                return string.Join(", ", errors);
            }

            return string.Empty;
        }
    }
}
