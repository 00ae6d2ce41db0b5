/*
 * Uploads a license file to licenseInventory as application/octet-stream. The file is opened in
 * the constructor, so a missing file throws CommonException with FileNotExistError before sending.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication
{
    public class HttpUpdateLicense : HttpTelteraMessageBase
    {
        private readonly string _licFullName;

        /// <summary>
        /// Repeats the inherited value of 4, so changing the base value would no longer affect
        /// license updates.
        /// </summary>
        public override int SendAttemptCount => 4;

        /// <summary>
        /// StreamContent owns the opened stream and disposes it along with the content.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]

        public HttpUpdateLicense(string licFullName) :
            base(HttpMethod.Post, "licenseInventory")
        {
            _licFullName = licFullName;

            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            if (!File.Exists(_licFullName))
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _licFullName + " not exist");
            }

            // FileShare.Read lets other readers open the file while it streams.
            var stream = new FileStream(_licFullName, FileMode.Open, FileAccess.Read, FileShare.Read);

            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") }
            };

            return content;
        }
    }
}
