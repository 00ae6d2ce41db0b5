/*
 * Posts a provisioning package file to packageFile and reads back a FileCollection. The
 * constructor sets a one-hour read timeout, opens the file as an octet-stream body and may ask the
 * server to close the connection. HandleResponse parses the JSON reply, treating an empty body as
 * no data.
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
    public class HttpPackageProvisioning : HttpTelteraMessageBase
    {
        private readonly string _provisioningPackageFullName;
        public FileCollection ResponseData { get; set; }

        /// <summary>
        /// StreamContent takes ownership of the opened stream and disposes it with the content.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public HttpPackageProvisioning(string provisioningPackageFullName, bool? needReboot = null) :
            base(HttpMethod.Post, "packageFile")
        {
            // 3600000 is one hour, in the milliseconds used by HttpUpdateFirmware's timeout.
            ReadTimeout = 3600000;
            _provisioningPackageFullName = provisioningPackageFullName;

            RequestMessage.Content = CreateRequestContent();

            // needReboot is nullable: only true adds Connection: close, while null and false both
            // leave the header unset.
            if (needReboot == true)
            {
                RequestMessage.Headers.ConnectionClose = true;
            }
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            var fileInfo = new FileInfo(_provisioningPackageFullName);

            if (!fileInfo.Exists)
            {
                throw new CommonException(CommonErrorCode.FileNotExistError, _provisioningPackageFullName + " not exist");
            }

            var stream = new FileStream(_provisioningPackageFullName, FileMode.Open, FileAccess.Read, FileShare.Read);

            var content = new StreamContent(stream)
            {
                Headers = { ContentType = new MediaTypeHeaderValue("application/octet-stream") }
            };

            return content;
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            var task = response.Content.ReadAsStringAsync();
            var responsestr = task.Result;

            // A null or empty body yields a null ResponseData without calling the parser; any
            // other text, even "{}", is parsed.
            ResponseData = string.IsNullOrEmpty(responsestr)
                ? null
                : JSONHelper.Parse<FileCollection>(responsestr);
        }
    }
}
