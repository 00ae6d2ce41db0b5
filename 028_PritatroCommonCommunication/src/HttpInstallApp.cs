/*
 * Uploads an app file to appInventory/{name}. The constructor stores the local path and builds the
 * body at once, so a missing file throws from the constructor. Otherwise the file stays open,
 * streamed as application/octet-stream, until the content is disposed.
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
    public class HttpInstallApp : HttpTelteraMessageBase
    {
        private readonly string _appFullName;

        /// <summary>
        /// The stream is handed to StreamContent, which disposes it when the content is disposed,
        /// so it is not disposed here.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]

        public HttpInstallApp(string appFullName, string name) : 
            base(HttpMethod.Post, "appInventory/" + name)
        {
            _appFullName = appFullName;

            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            var fileInfo = new FileInfo(_appFullName);

            if (!fileInfo.Exists)
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _appFullName + " not exist");
            }

            // FileShare.Read lets other processes read the file while it is being sent, but not
            // write to it.
            var stream = new FileStream(_appFullName, FileMode.Open, FileAccess.Read, FileShare.Read);

            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") }
            };

            return content;
        }
    }
}
