/*
 * Sends a job descriptor string as a JSON POST to "job" and parses the reply, a list of files,
 * into PostJobDescriptorResponse. The body is built in the constructor from the stored descriptor.
 * A 406 and a 409 are handled here before the shared PCR mapping. Every 406 path throws, and the
 * exception code is chosen from the Reason in the reply. Read or parse failures on a successful
 * reply are wrapped with the post-job-descriptor failure code.
 */
using CommonCommunicationError;
using Pritatro.Common.Communication.PCR.Responses;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication.PCR.Requests
{
    public class PostJobDescriptorRequest : HttpPcrMessageBase
    {
        public PostJobDescriptorResponse ResponseData { get; set; }

        private readonly string _jobDescriptor;

        public PostJobDescriptorRequest(string jobDescriptor)
		        : base(System.Net.Http.HttpMethod.Post, "job")
        {
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            _jobDescriptor = jobDescriptor;
            // Content must be created after _jobDescriptor is assigned, because
            // CreateRequestContent reads that field.
            RequestMessage.Content = CreateRequestContent();
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            try
            {
                var jsonResult = response.Content.ReadAsStringAsync().Result;
                // Files is Required.Always and each entry needs FileName and Url, so an incomplete
                // reply throws here and is wrapped below.
                ResponseData = JsonConvert.DeserializeObject<PostJobDescriptorResponse>(jsonResult);
            }
            catch (Exception e)
            {
                throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_POST_JOB_DESCRIPTOR_REQUEST_FAILURE, e.Message);
            }
        }

        protected override HttpContent CreateRequestContent()
        {
            return new StringContent(_jobDescriptor, Encoding.UTF8, "application/json")
            {
                Headers = { ContentLength = Encoding.UTF8.GetByteCount(_jobDescriptor) }
            };
        }

        protected override void HandleResponseStatusCode(HttpResponseMessage response)
        {
            // Statuses other than 406 and 409 fall to the base class, which does nothing on
            // success.
            switch (response.StatusCode)
            {
                case HttpStatusCode.NotAcceptable:
                    HandleNotAcceptableResponse(response);
                    break;
                case HttpStatusCode.Conflict:
                    HandleConflictResponse(response);
                    break;
                default:
                    base.HandleResponseStatusCode(response);
                    break;
            }
        }

        private void HandleConflictResponse(HttpResponseMessage response)
        {
            var message = "Device needs to time out a job request after a period with no communication and not completing the job";
            throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_JOB_CONFLICT, message);
        }

        private void HandleNotAcceptableResponse(HttpResponseMessage response)
        {
            var statusMessage = $"Unexpected HTTP response status code: {(int)response.StatusCode}";
            // A null Content passes null to TryDeserializeJson. Whenever the result is null, the
            // final throw below gets the bare status message.
            var notAcceptableResponse = JSONHelper.TryDeserializeJson<NotAcceptableResponse>(response.Content?.ReadAsStringAsync().Result);
            if (notAcceptableResponse != null)
            {
                statusMessage =
                    $"Unexpected HTTP response status code: {(int)response.StatusCode} with reason: {notAcceptableResponse.Reason} and status: {notAcceptableResponse.StatusInfo}";

                // "JobDescriptorError" and "RadioIsInhibited" get their own codes. Any other
                // Reason, including null, gets the generic not-acceptable code.
                switch (notAcceptableResponse.Reason)
                {
                    case "JobDescriptorError":
                        throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_JOB_NOT_ACCEPTABLE_JOB_DESCRIPTOR, statusMessage);
                    case "RadioIsInhibited":
                        throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_RADIO_IS_INHIBITED, statusMessage);
                    default :
                        throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_NOT_ACCEPTABLE, statusMessage);
                }
            }

            // This is reached only when the 406 body could not be read as a NotAcceptableResponse.
            throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_UNEXPECTED_STATUS_REASON, statusMessage);
        }
    }
}
