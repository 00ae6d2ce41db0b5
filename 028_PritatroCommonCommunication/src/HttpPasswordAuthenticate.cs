/*
 * Posts a password as a plain UTF-8 body and reads a DeviceInventory back. The reply is parsed
 * either from a raw buffer via DecodeReplyMessage or from an HttpResponseMessage via
 * HandleResponse.
 */
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication
{
    public class HttpPasswordAuthenticate : HttpTelteraMessageBase
    {
        private readonly string _password;

        public DeviceInventory ResponseData { get; set; }

        public HttpPasswordAuthenticate(string password)
            : base(HttpMethod.Post, "password")
        {
            _password = password;
            // _password must already be set, because CreateRequestContent reads it.
            var reqContent = CreateRequestContent();
            RequestMessage.Content = reqContent;

            // Clearing first leaves application/json as the only accepted type.
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public override void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            base.DecodeReplyMessage(replyBuffer, offset, length);

            // Reads the inherited _myReplyBuffer, not the replyBuffer argument, with the given
            // offset and length.
            var responsestr = Encoding.UTF8.GetString(_myReplyBuffer, offset, length);
            ResponseData = JSONHelper.Parse<DeviceInventory>(responsestr);
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            var task = response.Content.ReadAsStringAsync();
            var responsestr = task.Result;
            ResponseData = JSONHelper.Parse<DeviceInventory>(responsestr);
        }

        protected sealed override HttpContent CreateRequestContent()
        {
            // The password goes out as-is, not wrapped in JSON, with the StringContent default of
            // text/plain and charset utf-8.
            return new StringContent(_password, Encoding.UTF8);
        }
    }
}
