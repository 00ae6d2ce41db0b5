/*
 * Uploads a firmware image to deviceFirmware as an octet-stream body built in the constructor,
 * with a three-hour read timeout. A missing file throws CommonException with FileNotExistError
 * before anything is sent.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
 

namespace Pritatro.Common.Communication
{
    public class HttpUpdateFirmware : HttpTelteraMessageBase
    {
        private readonly string _fwFullName;

        /// <summary>
        /// StreamContent takes over the stream and disposes it when the content itself is disposed.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public HttpUpdateFirmware(string fwFullName) : base(HttpMethod.Post, "deviceFirmware")
        {
            ReadTimeout = 10800000; // 3 hours
            // Must be set before CreateRequestContent runs on the next line, because that method
            // reads it.
            _fwFullName = fwFullName;

            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            if (!File.Exists(_fwFullName))
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _fwFullName + " does not exist");
            }

            // Unlike the other uploads, FileShare.ReadWrite lets other processes keep both reading
            // and writing the image while it is open.
            var stream = new FileStream(_fwFullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") }
            };

            return content;
        }
    }
}
