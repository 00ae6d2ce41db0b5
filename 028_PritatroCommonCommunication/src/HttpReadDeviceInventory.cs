/*
 * Reads the device inventory as JSON into ResponseData. It accepts a raw reply buffer through
 * DecodeReplyMessage or an HttpResponseMessage through HandleResponse.
 */
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;

namespace Pritatro.Common.Communication
{
    public class HttpReadDeviceInventory : HttpTelteraMessageBase
    {
        public DeviceInventory ResponseData { get; set; }

        public HttpReadDeviceInventory() : base(HttpMethod.Get, "deviceInventory")
        {
            RequestMessage.Headers.Accept.Clear();
            // Clearing first makes application/json the only type the request accepts.
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public override void DecodeReplyMessage(byte[] replyBuffer, int offset, int length)
        {
            base.DecodeReplyMessage(replyBuffer, offset, length);

            // Decodes the inherited _myReplyBuffer, not the replyBuffer argument, using the given
            // offset and length after the base call.
            var responsestr = Encoding.UTF8.GetString(_myReplyBuffer, offset, length);
            ResponseData = JSONHelper.Parse<DeviceInventory>(responsestr);
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            var task = response.Content.ReadAsStringAsync();
            // Waits for the full body before parsing it.
            var responsestr = task.Result;
            ResponseData = JSONHelper.Parse<DeviceInventory>(responsestr);
        }
    }
}
