/*
 * Uploads a manifest file to fileCollection as application/xml and parses the JSON reply into a
 * FileCollection. The body is opened in the constructor, with a 30-minute read timeout, so a
 * missing manifest throws CommonException with FileNotExistError up front. HandleResponse waits
 * until the reply text is fully read.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using CommonException = Pritatro.Common.LegacyCustomException.LegacyCommonException;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
namespace Pritatro.Common.Communication
{
    public class HttpUploadFileCollection : HttpTelteraMessageBase
    {
        private readonly string _manifestFileName;

        public FileCollection ResponseData { get; set; }

        /// <summary>
        /// StreamContent disposes the manifest stream when the content is disposed.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public HttpUploadFileCollection(string manifestFileName) : base(HttpMethod.Post, "fileCollection")
        {
            // 1800000 is half an hour in the milliseconds that HttpUpdateFirmware's timeout uses.
            ReadTimeout = 1800000;
            _manifestFileName = manifestFileName;
            RequestMessage.Content = CreateRequestContent();
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            if (!File.Exists(_manifestFileName))
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _manifestFileName + " not exist");
            }

            var stream = new FileStream(_manifestFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // Unlike the other uploads, the manifest is labelled application/xml rather than
            // octet-stream.
            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/xml") }
            };

            return content;
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);
            var task = response.Content.ReadAsStringAsync();
            string responsestr = task.Result;

            // Unlike HttpPackageProvisioning, an empty reply is passed to the parser instead of
            // being mapped to null.
            ResponseData = JSONHelper.Parse<FileCollection>(responsestr);
        }
    }
}
