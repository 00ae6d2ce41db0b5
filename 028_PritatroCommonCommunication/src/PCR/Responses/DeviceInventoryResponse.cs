/*
 * Wraps the device inventory under a DeviceInventory key. The key is not required, so if it is
 * absent the property stays null.
 */
using Pritatro.Common.Communication.PCR.Models;

namespace Pritatro.Common.Communication.PCR.Responses
{
    public class DeviceInventoryResponse
    {
        public PCRDeviceInventory DeviceInventory { get; set; }
    }
}
