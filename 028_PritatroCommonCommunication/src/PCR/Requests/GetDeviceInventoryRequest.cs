/*
 * Fetches the device inventory with a GET to "deviceInventory" and turns the JSON body into a
 * DeviceInventoryResponse. Base response handling runs first. The body is then read synchronously,
 * and any read or parse failure becomes a CommonCommunicationException with the inventory-failure
 * code.
 */
using Pritatro.Common.Communication.PCR.Responses;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using CommonCommunicationError;

namespace Pritatro.Common.Communication.PCR.Requests
{
    public class GetDeviceInventoryRequest : HttpPcrMessageBase
    {
        public DeviceInventoryResponse ResponseData { get; set; }

        public GetDeviceInventoryRequest()
                : base(System.Net.Http.HttpMethod.Get, "deviceInventory")
        {
            // The Accept header is cleared before JSON is added, so this is the only media type
            // requested.
            RequestMessage.Headers.Accept.Clear();
            RequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public override void HandleResponse(HttpResponseMessage response)
        {
            base.HandleResponse(response);

            try
            {
                // .Result blocks until the whole body has been read as a string.
                var jsonResult = response.Content.ReadAsStringAsync().Result;
                ResponseData = JsonConvert.DeserializeObject<DeviceInventoryResponse>(jsonResult);
            }
            catch (Exception e)
            {
                // A missing Required.Always field inside DeviceInventory also lands here as a
                // serialization error. Only the message text is carried into the new exception.
                throw new CommonCommunicationException(CommonCommunicationErrorCode.HTTP_SERVICE_DEVICE_INVENTORY_REQUEST_FAILURE, e.Message);
            }
        }
    }
}
