/*
 * Serves one JSON reply from a local one-shot HTTP device, reads the device info through an
 * HttpCommPipe and HttpMessageExecutor, and checks both the requested path and the parsed fields.
 */
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.CommunicationPipe;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 029's TELTERA sequence manager reads a device through its HTTP message executor and an
    /// HttpCommPipe from a listener on 127.0.0.1.
    /// </summary>
    public class TelteraSequenceTests
    {
        [Fact]
        public void ReadDeviceInfoAsksTheDeviceInventory()
        {
            // Answers the single request with status 200 and this body; Path keeps the request
            // path for the assertion below.
            using (var inventory = new HttpDeviceMessageTests.OneShotDevice(200, "{\"deviceInventory\":{\"imei\":\"356938035643809\",\"serialNumber\":\"TT1234\"}}"))
            {
                DeviceInfo device;
                // Pipe and executor are disposed before the asserts, so the result is kept in the
                // outer variable.
                using (var pipe = new HttpCommPipe(inventory.Root))
                using (var executor = new HttpMessageExecutor(pipe))
                {
                    device = new TELTERASequenceManager(executor).ReadDeviceInfo();
                }

                Assert.Equal("/deviceInventory", inventory.Path);
                Assert.Equal("TT1234", device.SerialNumber);
                Assert.Equal("356938035643809", device.IMEI);
                // Family and RadioState are not in the JSON, so the manager sets them itself.
                Assert.Equal(ProductFamily.TELTERA, device.Family);
                Assert.Equal(RadioState.Closed, device.RadioState);
            }
        }
    }
}
