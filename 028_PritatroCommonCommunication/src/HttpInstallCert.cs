/*
 * Uploads a CA certificate file to certificate/installCACert/{name} as an octet-stream body built
 * in the constructor. A missing file therefore throws CommonException with FileNotExistError
 * before any request is sent.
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
    public class HttpInstallCert : HttpTelteraMessageBase
    {
        private readonly string _certFullName;

        /// <summary>
        /// Ownership of the stream passes to StreamContent, which disposes it together with the
        /// content.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]

        public HttpInstallCert(string certFullName, string name) :
            base(HttpMethod.Post, "certificate/installCACert/" + name)
        {
            _certFullName = certFullName;

            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            var fileInfo = new FileInfo(_certFullName);

            if (!fileInfo.Exists)
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _certFullName + " not exist");
            }

            // The three-argument FileStream constructor defaults to FileShare.Read, the same
            // sharing the other uploads ask for explicitly.
            var stream = new FileStream(_certFullName, FileMode.Open, FileAccess.Read);

            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") }
            };

            return content;
        }
    }
}
