/*
 * Uploads a file to the device as an application/octet-stream POST body. The content comes either
 * from a byte array or from a file on disk. The body is built inside each constructor, so a
 * missing file throws a GeneralException while the request is being created, before anything is
 * sent. The status override drops the shared PCR mapping: any non-success status throws one
 * post-file failure code.
 */
using GeneralError;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.PCR.Responses;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.PCR.Requests
{
    public class PostFileRequest : HttpPcrMessageBase
    {
        /// <summary>
        /// This is the StreamContent buffer size, 16384 bytes (16 KB).
        /// </summary>
        private const int BufferSize = 16384;

        // Write only provided to HttpClient, no data is returned from post file request
        private readonly byte[] _fileContent;
        /// <summary>
        /// Each constructor sets only one of _fileContent or _filePath. CreateStream checks the
        /// byte array first.
        /// </summary>
        private readonly string _filePath;

        public PostFileRequest(string relativePath, byte[] fileContent)
                : base(System.Net.Http.HttpMethod.Post, relativePath)
        {
            _fileContent = fileContent;
            RequestMessage.Content = CreateRequestContent();
        }

        public PostFileRequest(string relativePath, string filePath, int? timeout = null)
               : base(System.Net.Http.HttpMethod.Post, relativePath)
        {
            _filePath = filePath;
            if (timeout != null)
            {
                // Applies only when a timeout is given; otherwise ReadTimeout keeps its inherited
                // value.
                ReadTimeout = (int)timeout;
            }

            RequestMessage.Content = CreateRequestContent();
        }

        protected override HttpContent CreateRequestContent()
        {
            var stream = CreateStream();
            // ContentLength is taken from stream.Length, so the full size is declared before the
            // upload starts.
            return new StreamContent(stream, BufferSize)
            {
                Headers =
                {
                    ContentType = new MediaTypeHeaderValue("application/octet-stream"),
                    ContentLength = stream.Length
                }
            };
        }

        private Stream CreateStream()
        {
            Stream stream = null;

            if (_fileContent != null)
            {
                stream = new MemoryStream(_fileContent);
            }
            else if (_filePath != null)
            {
                if (!File.Exists(_filePath))
                {
                    throw new GeneralException(GeneralErrorCode.FILE_NOT_FOUND, _filePath + " not exist");
                }

                // FileShare.Read lets other readers open the file while it is being uploaded.
                // StreamContent disposes this stream when the content itself is disposed.
                stream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }

            return stream;
        }

        // no response data need to be checked.
        protected override void HandleResponseStatusCode(HttpResponseMessage response)
        {
            // This replaces the base mapping, so a 400 or a 500 gets the same post-file failure
            // code as any other error status.
            if (!response.IsSuccessStatusCode)
            {
                HandleUnexpectedStatusCode(response);
            }
        }

        private void HandleUnexpectedStatusCode(HttpResponseMessage response)
        {
            // For example, a 500 produces "Failed to post file to device: Unexpected HTTP response
            // status code: 500".
            var statusMessage = $"Failed to post file to device: Unexpected HTTP response status code: {(int)response.StatusCode}";
            TraceLogger.Instance.WriteError(statusMessage);
            throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_POST_FILE_REQUEST_FAILURE, statusMessage);
        }
    }
}
