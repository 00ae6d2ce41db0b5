/*
 * Fetches a file collection as raw bytes. The constructor picks the path, with or without a file
 * name, and asks only for application/octet-stream. HandleResponse then stores the whole body in
 * ResponseData.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication
{
    public class HttpDownloadFileCollection : HttpTelteraMessageBase
    {
        public byte[] ResponseData { get; set; }

        public HttpDownloadFileCollection() : base(HttpMethod.Get, "fileCollection")
        {
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
        }
        /// <summary>
        /// Appends fileName as-is, so "a.zip" gives fileCollection/a.zip. Only this form raises
        /// ReadTimeout, to 1800000: half an hour, given the milliseconds used by
        /// HttpUpdateFirmware.
        /// </summary>
        public HttpDownloadFileCollection(string fileName) : base(HttpMethod.Get, "fileCollection/" + fileName)
        {
            ReadTimeout = 1800000;
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            // Waits on the read, so the full body is in memory before ResponseData is set.
            var task = response.Content.ReadAsByteArrayAsync();
            ResponseData = task.Result;
        }
    }
}
